/*
 * Identifies one call by channel, sequence number, source and target, with value equality over all
 * four parts and a hash code cached on first use. Derived keys are built by copying an existing
 * key and then replacing one or more parts. Copying goes through an in-memory serialize and
 * deserialize round trip rather than assigning fields, so the binary layout written by Serialize
 * is the one both Deserialize and the reader constructor consume.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using GALVETIX.Shared.Common;

namespace GALVETIX.Watch.Objects
{
   /// <summary>
   /// Unique identificator of RETR call
   /// </summary>
   public class RetrCallKey : IEquatable<RetrCallKey>, ISerializableObject
   {
      /// <summary>
      /// Filled on the first GetHashCode call and reused afterwards, so the four key parts must not
      /// change once the hash has been taken.
      /// </summary>
      private int? m_cachedHashCode;
      public ChannelKey ChannelKey { get; private set; }
      public ulong SequenceNumber { get; private set; }
      public uint SourceId { get; private set; }
      public uint TargetId { get; private set; }
      /// <summary>
      /// Packs the slot into bits 32 and up, the site from bit 24, and the low 24 bits of the peer
      /// id; for slot 1, site 2 and peer 0x123456 this gives 0x102123456. Reading Slot.Value throws
      /// when the slot is null.
      /// </summary>
      public ulong Id => ((ulong)ChannelKey.Slot.Value << 32) | ((ulong)ChannelKey.SiteId << 24) | ChannelKey.PeerId & 0x00FFFFFF;
      public RetrCallKey(BinaryReader reader)
      {
         Deserialize(reader);
      }

      public RetrCallKey(Guid systemId, uint siteId, uint peerId, byte slotId, ulong seqNum, uint source, uint target)
      {
         ChannelKey = new ChannelKey(systemId, siteId, peerId, slotId);
         SequenceNumber = seqNum;
         SourceId = source;
         TargetId = target;
      }
      /// <summary>
      /// The shorter overloads fill slot, sequence number, source and target with zero.
      /// </summary>
      public RetrCallKey(Guid systemId, uint siteId, uint peerId)
         : this(systemId, siteId, peerId, 0, 0, 0, 0)
      { }
      public RetrCallKey(Guid systemId, uint siteId, uint peerId, byte slotId)
         : this(systemId, siteId, peerId, slotId, 0, 0, 0)
      { }
      public RetrCallKey(RetrCallKey source)
      {
         // Copies by round-tripping the source through Serialize and Deserialize.
         CopyFrom(source);
      }

      /// <summary>
      /// Empty value
      /// </summary>
      public static RetrCallKey Empty
      {
         // A new instance is returned on each read, so keys compare equal to Empty by value, not
         // by reference.
         get { return new RetrCallKey(Guid.Empty, 0, 0, 0, 0, 0, 0); }
      }

      /// <summary>
      /// Copy method
      /// </summary>
      /// <returns></returns>
      public RetrCallKey Copy()
      {
         return new RetrCallKey(this);
      }

      public static RetrCallKey From(RetrCallKey source, byte newSlotId)
      {
         return new RetrCallKey(source.ChannelKey.Guid, source.ChannelKey.SiteId, source.ChannelKey.PeerId, newSlotId, source.SequenceNumber, source.SourceId, source.TargetId);
      }

      public static RetrCallKey From(RetrCallKey source, ulong newSequenceNumber)
      {
         // The object initializer replaces one part after the copy; it runs inside the class, so
         // the private setters are reachable.
         return new RetrCallKey(source) {SequenceNumber = newSequenceNumber};
      }

      public static RetrCallKey FromSourceId(RetrCallKey source, uint newSourceId)
      {
         return new RetrCallKey(source) {SourceId = newSourceId};
      }

      public static RetrCallKey FromTargetId(RetrCallKey source, uint newTargetId)
      {
         return new RetrCallKey(source) {TargetId = newTargetId};
      }

      public static RetrCallKey FromSourceIdTargetId(RetrCallKey source, uint newSourceId, uint newTargetId)
      {
         return new RetrCallKey(source) {SourceId = newSourceId, TargetId = newTargetId};
      }
      public static RetrCallKey From(RetrCallKey source, Guid newId)
      {
         // Throws when the source slot is null, because Slot.Value is read before the cast to
         // byte.
         return new RetrCallKey(newId, source.ChannelKey.SiteId, source.ChannelKey.PeerId, (byte)source.ChannelKey.Slot.Value,
            source.SequenceNumber, source.SourceId, source.TargetId);
      }
      public static RetrCallKey From(RetrCallKey source, uint newSiteId, uint newPeerId, byte newSlotId)
      {
         return new RetrCallKey(source.ChannelKey.Guid, newSiteId, newPeerId, newSlotId,
            source.SequenceNumber, source.SourceId, source.TargetId);
      }
      public string ToStringShort()
      {
         return string.Format($"Channel:{ChannelKey} SN:{SequenceNumber} Source:{SourceId} Target:{TargetId}");
      }
      public override string ToString()
      {
         return ToStringShort();
      }

      public void Serialize(BinaryWriter writer)
      {
         // This order is the binary layout that Deserialize reads back.
         ChannelKey.Serialize(writer);
         writer.Write(SequenceNumber);
         writer.Write(SourceId);
         writer.Write(TargetId);
      }

      public void Deserialize(BinaryReader reader)
      {
         ChannelKey = new ChannelKey(reader);
         SequenceNumber = reader.ReadUInt64();
         SourceId = reader.ReadUInt32();
         TargetId = reader.ReadUInt32();
      }

      public void CopyFrom(RetrCallKey source)
      {
         // Only keys of exactly the same runtime type are copied; a derived type on either side
         // throws InvalidCastException.
         if (source.GetType() != this.GetType())
            throw new InvalidCastException();
         // Writing to memory and reading back gives this key a newly read ChannelKey instance
         // rather than sharing the source's object.
         using (var memoryStream = new MemoryStream())
         using (var writer = new BinaryWriter(memoryStream))
         {
            source.Serialize(writer);
            memoryStream.Position = 0;
            using (var reader = new BinaryReader(memoryStream))
               Deserialize(reader);
         }
      }

      #region IEquatable<RetrCallKey> Members

      public bool Equals(RetrCallKey other)
      {
         // Null never equals a key, and the reference check is a shortcut before all four parts
         // are compared.
         if (other == null)
            return false;

         if (ReferenceEquals(this, other))
            return true;

         return 
            ChannelKey.Equals(other.ChannelKey) &&
            SequenceNumber == other.SequenceNumber &&
            SourceId == other.SourceId &&
            TargetId == other.TargetId;
      }
      public override bool Equals(object obj)
      {
         if (obj == null)
            return false;

         if (ReferenceEquals(this, obj))
            return true;

         // An exact type match is required, so a key of a derived type never equals a base-type
         // key here.
         if (obj.GetType() != GetType())
            return false;

         return Equals((RetrCallKey) obj);
      }

      public override int GetHashCode()
      {
         if (m_cachedHashCode == null)
         {
            // Combines the four parts with the multiply-by-397 and XOR pattern; unchecked lets the
            // multiplication wrap instead of throwing on overflow.
            m_cachedHashCode = ChannelKey.GetHashCode();
            unchecked
            {
               m_cachedHashCode = (m_cachedHashCode * 397) ^ SequenceNumber.GetHashCode();
               m_cachedHashCode = (m_cachedHashCode * 397) ^ (int)SourceId;
               m_cachedHashCode = (m_cachedHashCode * 397) ^ (int)TargetId;
            }
         }
         return (int)m_cachedHashCode;
      }
      #endregion
   }
}
