/*
 * Holds one thread's ids, priorities, state, wait reason and context-switch count, and moves them
 * to and from a binary stream. Serialize and Deserialize use the same order: Int32, UInt64, Int32,
 * Int32, the two enums as Int32, then UInt32, giving a fixed 32 bytes per thread.
 */
using System.Diagnostics;
using System.IO;

namespace  GALVETIX.Health.Transport.Network.Messages.Subscriptions.HealthData
{
    public class ThreadInfo
    {
        public int _processId;
        public ulong _threadId;
        public int _basePriority;
        public int _currentPriority;
        public ThreadState _threadState;
        public ThreadWaitReason _threadWaitReason;

        public uint ContextSwitches;
        
        public ThreadInfo(Model.ThreadInfo m)
        {
            _processId = m._processId;
            _threadId = m._threadId;
            _basePriority = m._basePriority;
            _currentPriority = m._currentPriority;
            _threadState = m._threadState;
            _threadWaitReason = m._threadWaitReason;
            ContextSwitches = m.ContextSwitches;

        }
        
        public ThreadInfo(BinaryReader br)
        {
            Deserialize(br);
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(_processId);
            bw.Write(_threadId);
            bw.Write(_basePriority);
            bw.Write(_currentPriority);
            // Enums go over the wire as their Int32 values, so both sides must agree on the
            // System.Diagnostics numbering.
            bw.Write((int)_threadState);
            bw.Write((int)_threadWaitReason);
            bw.Write(ContextSwitches);

        }
        public void Deserialize(BinaryReader br)
        {
            _processId = br.ReadInt32();
            _threadId = br.ReadUInt64();
            _basePriority = br.ReadInt32();
            _currentPriority = br.ReadInt32();
            // Casting an Int32 to an enum does not check that the value is defined, so unknown
            // numbers pass through unchanged.
            _threadState = (ThreadState)br.ReadInt32();
            _threadWaitReason = (ThreadWaitReason)br.ReadInt32();
            ContextSwitches = br.ReadUInt32();
        }
    }
}
