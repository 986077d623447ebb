namespace GALVETIX.Watch.Objects.TrboSystem.Messages
{
    using System;
    using System.IO;
    using System.Text;
    using GALVETIX.Shared.Common;
    using GALVETIX.Time;
    using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
    // This message contains all information to indicate the state of connection with a peer for particular call.

    public class PeerConnectionControlMessage : ISerializableObject
    {
        #region Properties
        /// <summary>
        /// No version number is written for this message, so any change to the field layout breaks
        /// readers built on the old one.
        /// </summary>
        public WatchKey Wid { get; private set; }
        public RetrCallKey Key { get; private set; }
        public PeerConnectionState State { get; private set; }
        public DateTimeEx TimeStamp { get; private set; }
        #endregion Properties

        #region Construction
        public PeerConnectionControlMessage(WatchKey wid, RetrCallKey key, PeerConnectionState state, DateTimeEx ts)
        {
            Wid = wid;
            Key = key;
            State = state;
            TimeStamp = ts;
        }
        public PeerConnectionControlMessage(BinaryReader reader)
        {
            Deserialize(reader);
        }
        /// <summary>
        /// Parameterless constructor leaves every property unset until Deserialize or the setters
        /// fill them.
        /// </summary>
        public PeerConnectionControlMessage() { }
        #endregion Construction

        #region Methods
        /// <summary>
        /// Truncate the incoming time value to match values that
        /// come from the sqlserver database.  This is critical when
        /// performing CommitChanges to the data store.  The time value
        /// that is calculated in the EngineHelper is destined to be 
        /// CALCULATED then WRITTEN to disk.  So the receiving process
        /// will have NO KNOWLEDGE of the what the original time is that
        /// gets written to disk.  It must be performed here.
        /// </summary>
        public void TruncateFractionalMilliseconds()
        {
            // Call the shared extension method to truncate the time
            this.TimeStamp = this.TimeStamp.FloorToSqlServerPrecision();
        }
        #endregion Methods

        #region Overrides
        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            result.Append(Wid.ToString());
            result.Append(Key.ToStringShort());
            result.Append($" State:{State.ToString()}");
            result.AppendLine(" " + TimeStamp.ToString("o"));
            return result.ToString();
        }
        public String Dump
        {
            get
            {
                StringBuilder result = new StringBuilder();
                result.Append(Wid.ToString());
                result.AppendLine(Key.ToStringShort());
                result.AppendLine("State: " + State.ToString());
                result.AppendLine("Time: " + TimeStamp.ToString("o"));
                return result.ToString();
            }
        }
        #endregion Overrides
        #region ISerializable Members

        public void Serialize(BinaryWriter writer)
        {
            Wid.Serialize(writer);
            Key.Serialize(writer);
            // State is cut down to one byte, so PeerConnectionState values must fit in 0 to 255 to
            // survive the round trip.
            writer.Write((Byte)State);
            TimeStamp.Serialize(writer);
        }
        public void Deserialize(BinaryReader reader)
        {
            Wid = WatchKey.FromBinary(reader);
            Key = new RetrCallKey(reader);
            State = (PeerConnectionState)reader.ReadByte();
            // The timestamp is read last because Serialize writes it last; the order is the only
            // framing.
            TimeStamp = DateTimeEx.Deserialize(reader, false);
        }

        #endregion ISerializable Members

    }
}
