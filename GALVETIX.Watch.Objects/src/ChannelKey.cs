using System;
using System.IO;
using GALVETIX.Shared.Common;

namespace GALVETIX.Watch.Objects
{
   /// <summary>
   /// Address of a radio channel: the system (or agent) Guid, the site, the peer and the slot.
   /// A key built without a slot names the whole peer.
   /// </summary>
   public struct ChannelKey : IEquatable<ChannelKey>, ISerializableObject
   {
      /// <summary>
      /// The site id a trunk controller always has.
      /// </summary>
      private const uint C_TC_SITE_ID = 250;

      public Guid Guid { get; private set; }
      public uint SiteId { get; private set; }
      public uint PeerId { get; private set; }
      public uint? Slot { get; private set; }

      /// <summary>
      /// True for a message of the trunk controller (site 250) rather than of a repeater channel.
      /// </summary>
      public bool IsTcMessage => SiteId == C_TC_SITE_ID;

      public ChannelKey(Guid guid, uint siteId, uint peerId, uint? slot = null)
      {
         Guid = guid;
         SiteId = siteId;
         PeerId = peerId;
         Slot = slot;
      }

      public ChannelKey(BinaryReader reader) : this()
      {
         Deserialize(reader);
      }

      public void Serialize(BinaryWriter writer)
      {
         writer.Write(Guid.ToByteArray());
         writer.Write(SiteId);
         writer.Write(PeerId);
         writer.Write(Slot.HasValue);
         if (Slot.HasValue)
            writer.Write(Slot.Value);
      }

      public void Deserialize(BinaryReader reader)
      {
         Guid = new Guid(reader.ReadBytes(16));
         SiteId = reader.ReadUInt32();
         PeerId = reader.ReadUInt32();
         Slot = reader.ReadBoolean() ? reader.ReadUInt32() : default(uint?);
      }

      public bool Equals(ChannelKey other)
      {
         return Guid == other.Guid && SiteId == other.SiteId && PeerId == other.PeerId && Slot == other.Slot;
      }

      public override bool Equals(object obj) => obj is ChannelKey other && Equals(other);

      public static bool operator ==(ChannelKey a, ChannelKey b) => a.Equals(b);

      public static bool operator !=(ChannelKey a, ChannelKey b) => !a.Equals(b);

      public override int GetHashCode()
      {
         unchecked
         {
            var hash = Guid.GetHashCode();
            hash = (hash * 397) ^ (int)SiteId;
            hash = (hash * 397) ^ (int)PeerId;
            hash = (hash * 397) ^ Slot.GetHashCode();
            return hash;
         }
      }

      public override string ToString()
      {
         return Slot.HasValue ? $"{Guid}/{SiteId}/{PeerId}/{Slot.Value}" : $"{Guid}/{SiteId}/{PeerId}";
      }
   }
}
