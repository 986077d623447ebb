/*
 * Carries RDAC state, property and licence status for one system, site and peer, and writes it to
 * or reads it from a binary stream. The stream has no field tags, so Serialize and Deserialize
 * must keep the same field order.
 */
using System;
using System.IO;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.EngineMirroredObjects;

namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics
{
	public class RdacMessage : ISerializableObject
    {
        public Guid SystemID { get; private set; }
        public uint PeerID { get; private set; }
        public byte SiteID { get; private set; }
        public RDACState RdacState { get; private set; }
        public RDACProperty RDACProp { get; private set; }

        public bool LicensedStatus { get; private set; }

        public RdacMessage(Guid systemID, byte siteId, uint peerId, RDACState rstate, RDACProperty property,
            bool licensedStatus)
        {
            SystemID = systemID;
            SiteID = siteId;
            PeerID = peerId;
            RdacState = rstate;
            RDACProp = property;
            LicensedStatus = licensedStatus;
        }

        public RdacMessage(BinaryReader reader)
        {
            Deserialize(reader);
        }

        /// <summary>
        /// Layout: 16 Guid bytes, 1 site byte, 4 peer bytes, a 1-byte presence flag followed by the
        /// state only when present, then a 4-byte property and a 1-byte licence flag; without state
        /// that totals 16+1+4+1+4+1 = 27 bytes.
        /// </summary>
        public void Serialize(BinaryWriter writer)
        {
            writer.Write(SystemID.ToByteArray(), 0, 16);
            writer.Write(SiteID);
            writer.Write(PeerID);
            writer.Write(RdacState != null);
            if (RdacState != null) RdacState.Serialize(writer);
            writer.Write((int) RDACProp);
            writer.Write(LicensedStatus);
        }

        public void Deserialize(BinaryReader reader)
        {
            SystemID = new Guid(reader.ReadBytes(16));
            SiteID = reader.ReadByte();
            PeerID = reader.ReadUInt32();
            // When the flag is false, RdacState keeps its earlier value, which is null for an
            // object made by the reader constructor.
            if (reader.ReadBoolean())
                RdacState = new RDACState(reader);
            RDACProp = (RDACProperty) reader.ReadInt32();
            LicensedStatus = reader.ReadBoolean();
        }
    }
}
