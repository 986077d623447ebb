/*
 * Defines two binary-serializable records for RCM call control notifications. CcnRawMessage holds
 * a raw snapshot of a call key, the call state of each of two slots and a timestamp, with text
 * forms for logging. CcnRepeatSession tracks one repeat session from its start until Complete
 * supplies a finish time, using DateTimeEx.MinValue as the marker for a session that has not
 * finished. Its times can be floored to SQL Server precision before being stored.
 */
namespace GALVETIX.Watch.Objects.TrboSystem.Messages
{
    using System;
    using System.IO;
    using System.Text;
    using GALVETIX.Shared.Common;
    using GALVETIX.Time;
    using GALVETIX.Watch.Objects.EngineMirroredObjects.Rcm;
    using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;

    namespace Rcm.CallControlNotification
    {
        /// <summary>
        /// Capture the pure objects being generated from RCM.  NO
        /// processing or consideration is included.  These can be
        /// raw data logged for analysis purposes, transmitted over
        /// service connections, or processed by watch as required by 
        /// whatever agent is going to utilize the data.
        /// </summary>
        public class CcnRawMessage : ISerializableObject
        {
            #region Properties
            public RetrCallKey Key { get; private set; }
            public RCMCallStates Slot1_callState { get; private set; }
            public RCMCallStates Slot2_callState { get; private set; }
            public DateTimeEx TimeStamp { get; private set; }
            #endregion Properties

            #region Construction
            public CcnRawMessage(RetrCallKey key, RCMCallStates slot1_callState, RCMCallStates slot2_callState, DateTimeEx ts)
            {
                Key = key;
                Slot1_callState = slot1_callState;
                Slot2_callState = slot2_callState;
                TimeStamp = ts;
            }
            #endregion Construction

            #region Overrides
            public override string ToString()
            {
                StringBuilder result = new StringBuilder();
                result.Append(Key.ToStringShort());
                // Produces one line such as "<key> [0]:<state> [1]:<state> <ISO time>" ending in a
                // newline, with slot 1 shown as [0] and slot 2 as [1].
                result.Append($" [0]:{Slot1_callState.ToString()} [1]:{Slot2_callState.ToString()}");
                result.AppendLine(" " + TimeStamp.ToString("o"));
                return result.ToString();
            }
            public String Dump
            {
                get
                {
                    StringBuilder result = new StringBuilder();
                    result.AppendLine(Key.ToStringShort());
                    result.AppendLine("Slot1: " + Slot1_callState.ToString());
                    result.AppendLine("Slot2: " + Slot2_callState.ToString());
                    result.AppendLine("Time: " + TimeStamp.ToString("o"));
                    return result.ToString();
                }
            }
            #endregion Overrides

            #region ISerializable Members
            /// <summary>
            /// Each slot state is narrowed to a byte and then written as a full Int32, so the
            /// stream holds the key, two 4-byte slot values, then the timestamp. Deserialize reads
            /// them back in the same order and keeps only the low byte of each Int32.
            /// </summary>
            public void Serialize(BinaryWriter writer)
            {
                Key.Serialize(writer);
                writer.Write((Int32)(Byte)this.Slot1_callState);
                writer.Write((Int32)(Byte)this.Slot2_callState);
                TimeStamp.Serialize(writer);
            }
            public void Deserialize(BinaryReader reader)
            {
                Key = new RetrCallKey(reader);
                Slot1_callState = (RCMCallStates)((Byte)reader.ReadInt32());
                Slot2_callState = (RCMCallStates)((Byte)reader.ReadInt32());
                TimeStamp = DateTimeEx.Deserialize(reader, false);
            }
            #endregion ISerializable Members
        }

        public class CcnRepeatSession : ISerializableObject
        {
            #region Constructor
            /// <summary>
            /// A null finish leaves m_finish at DateTimeEx.MinValue, so the session starts out not
            /// completed; a supplied finish marks it completed at once unless that value is itself
            /// MinValue.
            /// </summary>
            public CcnRepeatSession(WatchKey wid, RetrCallKey key, DateTimeEx start, DateTimeEx? finish)
            {
                m_wid = wid;
                m_key = key;
                m_start = start;
                if (finish.HasValue)
                {
                    m_finish = finish.Value;
                }
            }
            public CcnRepeatSession(BinaryReader reader)
            {
                this.Deserialize(reader);
            }
            #endregion Constructor

            #region Methods
            /// <summary>
            /// Complete the session.  This means that the RepeatSessionProcessor
            /// has observed that no more data is pending in the map which uses the
            /// sessionid as its unique key, and this session object was in the map.
            /// </summary>
            /// <param name="finish"></param>
            public void Complete(DateTimeEx finish)
            {
                // Any value other than DateTimeEx.MinValue makes IsCompleted true; passing
                // MinValue leaves the session open.
                this.m_finish = finish;
            }
            public void TruncateFractionalMilliseconds()
            {
                // Call the shared extension method to truncate the  start/finish times
                m_start = m_start.FloorToSqlServerPrecision();
                m_finish = m_finish.FloorToSqlServerPrecision();
            }
            #endregion Methods

            #region Fields
            WatchKey m_wid;
            RetrCallKey m_key;
            DateTimeEx m_start;             // Time of this RePeat Session 
            /// <summary>
            /// DateTimeEx.MinValue here is the sentinel that IsCompleted, ToString and Dump read to
            /// mean the session has no finish yet.
            /// </summary>
            DateTimeEx m_finish = DateTimeEx.MinValue;             // Time of this RePeat Session 
            #endregion

            #region Properties
            public WatchKey Wid { get => m_wid; set => m_wid = value; }
            public RetrCallKey Key => m_key;
            public Boolean IsCompleted => m_finish != DateTimeEx.MinValue;
            public DateTimeEx Start => m_start;
            public DateTimeEx Finish => m_finish;
            public Boolean State { get; set; }  // True ==> available at the last check
            #endregion Properties

            #region Static Methods
            /// <summary>
            /// Passes source.Finish as a nullable that always has a value, so a copy of an open
            /// session receives MinValue and stays open, and a completed one keeps its finish time.
            /// State is not passed to the constructor and starts false on the copy.
            /// </summary>
            public static CcnRepeatSession CopyFrom(CcnRepeatSession source)
            {
                return new CcnRepeatSession(source.Wid, source.Key, source.Start, source.Finish);
            }
            #endregion Static Methods

            #region Overrides
            public override string ToString()
            {
                StringBuilder result = new StringBuilder();
                result.Append(m_key.ToStringShort() + " ");
                result.Append($"Start:{m_start.ToString("o")}");
                // The finish time is shown only once the session is completed.
                if (IsCompleted)
                    result.Append($"Finish:{m_finish.ToString("o")}");
                result.Append(" " + State.ToString());
                return result.ToString();
            }
            public String Dump
            {
                get
                {
                    StringBuilder result = new StringBuilder();
                    result.AppendLine(m_key.ToStringShort());
                    result.AppendLine("Start: " + m_start.ToString("o"));
                    if (IsCompleted)
                        result.AppendLine("Finished:" + m_finish.ToString("o"));
                    else
                        result.AppendLine("Finished: not yet");

                    return result.ToString();
                }
            }
            #endregion Overrides

            #region IBinarySerializable & ISerializable Members
            /// <summary>
            /// Writes the key, start, finish and the State flag as one byte. Wid is not in the
            /// stream, so an instance built by the reader constructor has m_wid at its field
            /// default until Wid is assigned.
            /// </summary>
            public void Serialize(BinaryWriter writer)
            {
                m_key.Serialize(writer);
                m_start.Serialize(writer);
                m_finish.Serialize(writer);
                writer.Write(State);
            }
            public void Deserialize(BinaryReader reader)
            {
                m_key = new RetrCallKey(reader);
                m_start = DateTimeEx.Deserialize(reader, false);
                m_finish = DateTimeEx.Deserialize(reader, false);
                State = reader.ReadBoolean();
            }
            #endregion IBinarySerializable & ISerializable Members
        }
    }
}
