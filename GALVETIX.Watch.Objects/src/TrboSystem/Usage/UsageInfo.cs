/*
 * Records one transmission's usage on a site, peer and slot: the source and target IDs, whether
 * the target is a group, when it started and its usage status. It can be copied, printed as a
 * multi-line summary, and written to or read from a binary stream prefixed by a version number.
 */
namespace GALVETIX.Watch.Objects.TrboSystem.Usage
{
    using System;
    using System.IO;
    using System.Text;
    using GALVETIX.Shared.Common;
    using GALVETIX.Time;

    public class UsageInfo : ISerializableObject
    {
        const Int32 N_VERSION = 1;
        #region Properties
        public UInt32 SiteId { get; private set; }  // 1 - configured
        public UInt32 PeerId { get; private set; }  // 2 - configured
        public Byte Slot { get; private set; }  // 3 - configured
        public UInt32 Target { get; private set; }  // 4 - Target
        public UInt32 Source { get; private set; }  // 5 - configured
        public Boolean IsGroup { get; private set; }  // 6 - (0-Individual 1-Group)
        public DateTimeEx Start { get; private set; }  // 7 - Start of transmission
        public UsageStatus LoadType { get; private set; }  // 8 - UsageStatus
        #endregion Properties

        #region Construction
        public UsageInfo(UInt32 siteId,
                         UInt32 peerId,
                         Byte slot,
                         UInt32 Target,
                         UInt32 Source,
                         Boolean isGroup,
                         DateTimeEx Start,
                         UsageStatus loadType)
        {
            this.SiteId = siteId;
            this.PeerId = peerId;
            this.Slot = slot;
            this.Target = Target;
            this.Source = Source;
            this.IsGroup = isGroup;
            this.Start = Start;
            this.LoadType = loadType;
        }
        /// <summary>
        /// Copies every property; the assignments run in a different order from the constructor,
        /// but all eight are taken over.
        /// </summary>
        public UsageInfo(UsageInfo source)
        {
            this.SiteId = source.SiteId;
            this.PeerId = source.PeerId;
            this.Target = source.Target;
            this.Source = source.Source;
            this.IsGroup = source.IsGroup;
            this.Start = source.Start;
            this.Slot = source.Slot;
            this.LoadType = source.LoadType;
        }
        public UsageInfo(BinaryReader reader)
        {
            this.Deserialize(reader);
        }
        #endregion Construction

        #region Overrides
        /// <summary>
        /// Writes six lines, for example "Site: 5 Peer: 12" then "Source[100] -&gt;Target[200] ",
        /// followed by the group flag, start time, slot and load type, each with a trailing space.
        /// </summary>
        public override String ToString()
        {
            StringBuilder result = new StringBuilder();
            result.AppendLine(String.Format("Site: {0} Peer: {1}", this.SiteId, this.PeerId));
            result.AppendLine(String.Format("Source[{0}] ->Target[{1}] ", this.Source, this.Target));
            result.AppendLine("Is target a group? " + this.IsGroup.ToString() + " ");
            result.AppendLine("Start: " + this.Start.ToString() + " ");
            result.AppendLine("Slot: " + this.Slot.ToString() + " ");
            result.AppendLine("LoadType: " + this.LoadType.ToString() + " ");

            return result.ToString();
        }
        #endregion Overrides

        #region ISerializable Members

        /// <summary>
        /// After an Int32 version, the layout follows the numbering in the property comments:
        /// SiteId and PeerId as 4 bytes, Slot as 1 byte, Target and Source as 4 bytes, IsGroup as 1
        /// byte, Start in DateTimeEx's own format, and LoadType as an Int32. Deserialize must read
        /// the same sequence.
        /// </summary>
        public void Serialize(BinaryWriter writer)
        {
            writer.Write(N_VERSION);
            writer.Write(SiteId);
            writer.Write(PeerId);
            writer.Write(Slot);
            writer.Write(Target);
            writer.Write(Source);
            writer.Write(IsGroup);
            this.Start.Serialize(writer);
            writer.Write((Int32)LoadType);
        }
        public void Deserialize(BinaryReader reader)
        {
            // Consumes the 4-byte version so the reader is positioned at SiteId.
            Int32 deserializedVersion = reader.ReadInt32();
            SiteId = reader.ReadUInt32();
            PeerId = reader.ReadUInt32();
            Slot = reader.ReadByte();
            Target = reader.ReadUInt32();
            Source = reader.ReadUInt32();
            IsGroup = reader.ReadBoolean();
            Start = DateTimeEx.Deserialize(reader, false);
            LoadType = (UsageStatus)reader.ReadInt32();
        }

        #endregion ISerializable Members
    }
}
