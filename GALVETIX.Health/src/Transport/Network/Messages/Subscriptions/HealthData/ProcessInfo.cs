/*
 * Holds per-process memory, priority and scheduling counters together with the process's threads,
 * built either from the model or from a binary stream. Serialize and Deserialize mirror each other
 * field by field: two Int32 ids, nine Int64 memory counters, an Int32 priority, the name string,
 * an Int64 private working set, two UInt32 counters, and an Int32-counted list of ThreadInfo
 * records.
 */
using System.Collections.Generic;
using System.IO;

namespace  GALVETIX.Health.Transport.Network.Messages.Subscriptions.HealthData
{
    public class ProcessInfo
    {
        public int ProcessId { get; internal set; }

        public int SessionId { get; internal set; }

        public long PoolPagedBytes { get; internal set; }

        public long PoolNonPagedBytes { get; internal set; }

        public long VirtualBytes { get; internal set; }

        public long VirtualBytesPeak { get; internal set; }

        public long WorkingSetPeak { get; internal set; }

        public long WorkingSet { get; internal set; }

        public long PageFileBytesPeak { get; internal set; }

        public long PageFileBytes { get; internal set; }

        public long PrivateBytes { get; internal set; }

        public int BasePriority { get; internal set; }

        public string ProcessName { get; internal set; }

        public long WorkingSetPrivateSize { get; internal set; }

        /// <summary>
        /// Converts bytes to megabytes with one decimal place; for example, 1,572,864 bytes gives
        /// 1.5 and 10,485,760 gives 10.0.
        /// </summary>
        public double WorkingSetPrivateSizeMb => System.Math.Round(WorkingSetPrivateSize/1024d/1024d, 1);

        public uint ContextSwitches { get; set; }

        public List<ThreadInfo> ThreadInfoList { get; set; } = new List<ThreadInfo>();
        /// <summary>
        /// Kept apart from ThreadInfoList.Count: both are written separately and nothing here keeps
        /// them equal.
        /// </summary>
        public uint NumberOfThreads { get; set; }

        /// <summary>
        /// Copies scalars from the model and builds a new ThreadInfo for each model thread, so the
        /// thread list is not shared with the model.
        /// </summary>
        public ProcessInfo(GALVETIX.Health.Model.ProcessInfo m)
        {
            ProcessId = m.ProcessId;
            SessionId = m.SessionId;
            PoolPagedBytes = m.PoolPagedBytes;
            PoolNonPagedBytes = m.PoolNonPagedBytes;
            VirtualBytes = m.VirtualBytes;
            VirtualBytesPeak = m.VirtualBytesPeak;
            WorkingSetPeak = m.WorkingSetPeak;
            WorkingSet = m.WorkingSet;
            PageFileBytesPeak = m.PageFileBytesPeak;
            PageFileBytes = m.PageFileBytes;
            PrivateBytes = m.PrivateBytes;
            BasePriority = m.BasePriority;
            ProcessName = m.ProcessName;
            WorkingSetPrivateSize = m.WorkingSetPrivateSize;
            ContextSwitches = m.ContextSwitches;
            NumberOfThreads = m.NumberOfThreads;
            ThreadInfoList = new List<ThreadInfo>(m.ThreadInfoList.Count);

            foreach (var thi in m.ThreadInfoList)
            {
                ThreadInfoList.Add(new ThreadInfo(thi));
            }
        }

        public ProcessInfo(BinaryReader br)
        {
            Deserialize(br);
        }

        /// <summary>
        /// The fixed part is 104 bytes (8 + 72 + 4 + 8 + 4 + 4 + 4 for the count), plus the
        /// length-prefixed name and 32 bytes per thread; Deserialize must read the same sequence.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(ProcessId);
            bw.Write(SessionId);
            bw.Write(PoolPagedBytes);
            bw.Write(PoolNonPagedBytes);
            bw.Write(VirtualBytes);
            bw.Write(VirtualBytesPeak);
            bw.Write(WorkingSetPeak);
            bw.Write(WorkingSet);
            bw.Write(PageFileBytesPeak);
            bw.Write(PageFileBytes);
            bw.Write(PrivateBytes);
            bw.Write(BasePriority);
            // ProcessName has no presence flag, so it must be non-null when serializing, because
            // BinaryWriter.Write(string) throws on null.
            bw.Write(ProcessName);
            bw.Write(WorkingSetPrivateSize);
            bw.Write(ContextSwitches);
            bw.Write(NumberOfThreads);

            bw.Write(ThreadInfoList.Count);

            foreach (var th in ThreadInfoList)
            {
                th.Serialize(bw);
            }
        }
        public void Deserialize(BinaryReader br)
        {
            ProcessId = br.ReadInt32();
            SessionId = br.ReadInt32();
            PoolPagedBytes = br.ReadInt64();
            PoolNonPagedBytes = br.ReadInt64();
            VirtualBytes = br.ReadInt64();
            VirtualBytesPeak = br.ReadInt64();
            WorkingSetPeak = br.ReadInt64();
            WorkingSet = br.ReadInt64();
            PageFileBytesPeak = br.ReadInt64();
            PageFileBytes = br.ReadInt64();
            PrivateBytes = br.ReadInt64();
            BasePriority = br.ReadInt32();
            ProcessName = br.ReadString();
            WorkingSetPrivateSize = br.ReadInt64();
            ContextSwitches = br.ReadUInt32();
            NumberOfThreads = br.ReadUInt32();
            // A negative thread count is rejected with InvalidDataException. Zero leaves an empty
            // list, and the list is replaced rather than appended to.
            var length = br.ReadInt32();
            if (length < 0)
            {
                throw new InvalidDataException("Invalid ThreadInfoList count");
            }

            ThreadInfoList = new List<ThreadInfo>();

            for (var i = 0; i < length; i++)
            {
                ThreadInfoList.Add(new ThreadInfo(br));
            }

        }
    }
}
