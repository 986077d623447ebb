/*
 * A round-trip test command: the request carries a message and a tick count, and the response
 * returns a message, a table of Int32 values keyed by DateTimeEx, and a send time. The table goes
 * on the wire as an Int32 count followed by each key in DateTimeEx form and its value, and the
 * private helpers write and rebuild it in that layout.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Time;
using System;
using System.Collections.Generic;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.AuthServer
{
    public class TestRequest : RequestBase
    {
        public string Message { get; set; }
        /// <summary>
        /// Not set by either constructor, so it is sent as zero unless assigned.
        /// </summary>
        public long Ticks { get; set; }

        public override CommandEnum Command
        {
            get { return CommandEnum.AUTH_TEST; }
        }

        public TestRequest()
        {

        }

        public TestRequest(string message)
        {
            Message = message;
        }

        /// <summary>
        /// Wraps the message in single quotes, for example 'ping'; a null message gives ''.
        /// </summary>
        public override string Dump()
        {
            return "'" + Message + "'";
        }

        public override void Deserialize(BinaryReader reader)
        {
            Message = reader.ReadString();
            Ticks = reader.ReadInt64();
        }

        public override void Serialize(BinaryWriter writer)
        {
            writer.Write(Message);
            writer.Write(Ticks);
        }
    }

    public class TestResponse : ResponseBase
    {
        public string Message { get; set; }
        /// <summary>
        /// Starts empty, so a response built without entries writes a count of zero.
        /// </summary>
        private Dictionary<DateTimeEx, int> m_busyChannels = new Dictionary<DateTimeEx, int>();
        public Dictionary<DateTimeEx, int> BusyChannels { get { return m_busyChannels; } set { m_busyChannels = value; } }

        private DateTimeEx m_sendTime;
        public DateTimeEx SendTime
        {
            get
            {
                return m_sendTime;
            }
            set
            {
                m_sendTime = value;
            }
        }

        public override string Dump()
        {
            return "'" + Message + "'";
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            Message = reader.ReadString();
            m_busyChannels = DeSerializeDictionary(reader);
            m_sendTime = DateTimeEx.Deserialize(reader);
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(Message);
            SerializeDictionary(BusyChannels, writer);
            m_sendTime.Serialize(writer);
        }

        private void SerializeDictionary(Dictionary<DateTimeEx, int> dict, BinaryWriter writer)
        {
            writer.Write(dict.Count);
            foreach (KeyValuePair<DateTimeEx, int> de in dict)
            {
                // For a table of two entries this writes 2, then key, value, key, value.
                de.Key.Serialize(writer);
                writer.Write(de.Value);
            }
        }

        private Dictionary<DateTimeEx, int> DeSerializeDictionary(BinaryReader reader)
        {
            Dictionary<DateTimeEx, int> dict = new Dictionary<DateTimeEx, int>();
            int count = reader.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DateTimeEx time = DateTimeEx.Deserialize(reader);
                int val = reader.ReadInt32();
                // Add throws on a key already present by DateTimeEx equality, so a stream that
                // repeats a key fails instead of overwriting.
                dict.Add(time, val);
            }

            return dict;
        }
    }
}
