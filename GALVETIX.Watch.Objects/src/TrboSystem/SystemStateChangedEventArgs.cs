using System;
using System.IO;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Rest.Data.Parts;

namespace GALVETIX.Watch.Objects.TrboSystem
{
    /// <summary>
    /// Presents data, which MobileAppServer sends to mobile phone(s).
    /// </summary>
    public class SystemStateChangedEventArgs : EventArgs, ISerializableObject
    {
        /// <summary>
        /// System Id,to which this zone belongs.
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// Element config
        /// </summary>
        public StateInfo StateInfo { get; set; }

        /// <summary>
        /// .ctor
        /// </summary>
        public SystemStateChangedEventArgs(Guid Id, StateInfo StateInfo)
        {
            this.Id = Id;
            this.StateInfo = StateInfo;
        }

        /// <summary>
        /// .ctor
        /// From serialized object
        /// </summary>
        public SystemStateChangedEventArgs(BinaryReader reader)
        {
            Deserialize(reader);
        }

        /// <summary>
        /// Serialize to BinaryWriter
        /// </summary>
        /// <param name="writer"></param>
        public void Serialize(BinaryWriter writer)
        {
            writer.Write(Id.ToByteArray());
            if (StateInfo == null)
            {
                // The flag is inverted compared with PeerMapDto: here true means "no state
                // follows".
                writer.Write(true);
                return;
            }

            writer.Write(false);
            StateInfo.Serialize(writer);
        }
        /// <summary>
        /// Deserialize from BinaryReader
        /// </summary>
        /// <param name="reader"></param>
        public void Deserialize(BinaryReader reader)
        {
            this.Id = new Guid(reader.ReadBytes(16));

            // Reads the same inverted flag, so a true value leaves StateInfo null and stops
            // reading.
            if (reader.ReadBoolean())
            {
                StateInfo = null;
                return;
            }

            StateInfo = new StateInfo();
            StateInfo.Deserialize(reader);
        }
    }
}
