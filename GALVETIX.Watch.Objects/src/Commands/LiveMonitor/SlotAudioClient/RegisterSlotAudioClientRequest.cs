/*
 * Request command carrying a client's local endpoint and protocol, a system Guid, optional site,
 * peer and slot ids, and a list of WatchKey items. Serialize writes the address as text, the port,
 * the protocol as one byte, the Guid as 16 bytes, each optional id behind a presence flag, then
 * the key count and each key; Deserialize reads the same order back.
 */
using GALVETIX.Shared.Network;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace GALVETIX.Watch.Objects.Commands.LiveMonitor.SlotAudioClient
{
    public class RegisterSlotAudioClientRequest : RequestBase
    {
        /// <summary>
        /// Deserialize appends to this list, so keys already present remain; a new instance starts
        /// with it empty.
        /// </summary>
        public List<WatchKey> Keys { get; set; } = new List<WatchKey>();

        public IPEndPoint LocalEP { get; set; }
        public ProtocolType Protocol { get; set; }
        public Guid SystemId { get; set; }
        public uint? SiteId { get; set; }
        public uint? PeerId { get; set; }
        public byte? SlotId { get; set; }

        public override CommandEnum Command => CommandEnum.RegisterSlotAudioClientRequest;

        public override void Serialize(BinaryWriter writer)
        {
            // The address travels as text and is rebuilt with IPAddress.Parse, which accepts both
            // IPv4 and IPv6 forms.
            writer.Write(LocalEP.Address.ToString());
            writer.Write(LocalEP.Port);
            // Cast to a byte here and back on read, so only ProtocolType values that fit in a byte
            // survive the round trip.
            writer.Write((byte)Protocol);
            writer.Write(SystemId.ToByteArray());
            writer.Write(SiteId.HasValue);
            if (SiteId.HasValue)
            {
                writer.Write(SiteId.Value);
            }
            writer.Write(PeerId.HasValue);
            if (PeerId.HasValue)
            {
                writer.Write(PeerId.Value);
            }
            writer.Write(SlotId.HasValue);
            if (SlotId.HasValue)
            {
                writer.Write(SlotId.Value);
            }

            writer.Write(Keys.Count);
            foreach (WatchKey key in Keys)
            {
                key.Serialize(writer);
            }
        }

        public override void Deserialize(BinaryReader reader)
        {
            IPAddress ipAddress = IPAddress.Parse(reader.ReadString());
            int port = reader.ReadInt32();
            LocalEP = new IPEndPoint(ipAddress, port);
            Protocol = (ProtocolType)reader.ReadByte();
            SystemId = new Guid(reader.ReadBytes(16));
            // A false flag leaves the id null on a new instance; SlotId then takes one byte, while
            // SiteId and PeerId take four each.
            if (reader.ReadBoolean())
            {
                SiteId = reader.ReadUInt32();
            }
            if (reader.ReadBoolean())
            {
                PeerId = reader.ReadUInt32();
            }
            if (reader.ReadBoolean())
            {
                SlotId = reader.ReadByte();
            }

            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                Keys.Add(WatchKey.FromBinary(reader));
            }
        }
    }
}
