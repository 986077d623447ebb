/*
 * Carries one diagnostic command aimed at a repeater, identified by a Guid, site and peer,
 * together with the channel, transmit power level, operating state and command type it applies to.
 * It writes itself to, or rebuilds itself from, a binary stream in a fixed field order.
 */
namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics
{
    using System;
    using System.IO;
    using GALVETIX.Shared.Common;
    using GALVETIX.Watch.Objects.EngineMirroredObjects;

    public class RdacCommandEventArgs : EventArgs, ISerializableObject
    {
        #region Properties
        public RepeaterOperationStates State { get; private set; }
        public TransmitPowerLevelValues PWRLevel { get; private set; }
        public UInt16 Channel { get; private set; }
        public Guid Guid { get; private set; }
        public UInt32 SiteId { get; private set; }
        public UInt32 PeerId { get; private set; }
        public RdacCommandType CommandType { get; private set; }  // To distinguish which button is pressed in RadioDiagnosticsPanelEx.cs
        #endregion Properties

        #region Construction
        public RdacCommandEventArgs(Guid guid, UInt32 siteId, UInt32 peerId, UInt16 channel, TransmitPowerLevelValues pwrlevel, RepeaterOperationStates state, RdacCommandType type)
        {
            this.Guid = guid;
            this.SiteId = siteId;
            this.PeerId = peerId;
            this.Channel = channel;
            this.PWRLevel = pwrlevel;
            this.State = state;
            this.CommandType = type;   // To distinguish which button is pressed in RadioDiagnosticsPanelEx.cs
        }
        public RdacCommandEventArgs(BinaryReader reader)
        {
            this.Deserialize(reader);
        }
        #endregion Construction

        #region ISerializable Members

        /// <summary>
        /// Layout: State and PWRLevel each as an Int32 holding only their low 16 bits, Channel as 2
        /// bytes, the Guid as 16 bytes, SiteId and PeerId as 4 bytes each and CommandType as an
        /// Int32, 38 bytes in all. Deserialize must read in exactly this order.
        /// </summary>
        public void Serialize(BinaryWriter writer)
        {
            writer.Write((Int32)(UInt16)State);
            writer.Write((Int32)(UInt16)PWRLevel);
            writer.Write(Channel);
            writer.Write(Guid.ToByteArray());
            writer.Write(SiteId);
            writer.Write(PeerId);
            writer.Write((Int32)this.CommandType);
        }
        public void Deserialize(BinaryReader reader)
        {
            State = (RepeaterOperationStates)(UInt16)reader.ReadInt32();
            PWRLevel = (TransmitPowerLevelValues)(UInt16)reader.ReadInt32();
            Channel = reader.ReadUInt16();
            // ReadBytes returns fewer than 16 bytes at the end of the stream, in which case the
            // Guid constructor throws.
            Guid = new Guid(reader.ReadBytes(16));
            SiteId = reader.ReadUInt32();
            PeerId = reader.ReadUInt32();
            this.CommandType = (RdacCommandType)reader.ReadInt32();
        }
        #endregion ISerializable Members
    }
}
