/*
 * Describes a CapMax diagnostics status for a call: its type, action and info, the originating
 * site, an optional RSSI, the participating sites, the talkgroup subscriptions, the radio type and
 * the talkgroup details. It plugs into AtiaMessage through overrides for text dumps and binary
 * writing and reading. The two nested classes each have their own dump, binary and copy methods,
 * which the outer methods call once per element. ToBinaryProtected and FromBinary must mirror each
 * other exactly: Int32 for enums and ids, a presence flag before each optional value, and an Int32
 * count before each list.
 */
using System.Collections.Generic;
using System.Text;
using System.IO;

using GALVETIX.Watch.Objects.TrboSystem.Diagnostics.CapMax.Enums;

namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics.CapMax
{
    public class TcStatus : AtiaMessage
    {
        public TcStatus() {}

        public class ParticipatingSite
        {
            /// <summary>
            /// Reads one site at the reader's current position and advances the reader past it.
            /// </summary>
            public ParticipatingSite(BinaryReader reader)
            {
                FromBinary(reader);
            }

            public ParticipatingSite() {}

            public ParticipatingSite(ParticipatingSite src)
            {
                Update(src);
            }

            public int Site { get; set; }
            public SiteType SiteType { get; set; }
            public byte? RepeaterId { get; set; }
            public byte? Slot { get; set; }

            public void OnDump(StringBuilder sb)
            {
                sb.Append("{" + "Site " + Site.ToString().PadRight(4));
                sb.Append("SiteType " + SiteType.ToString().PadRight(14));
                // A null RepeaterId or Slot prints as padding only, which keeps the columns
                // aligned.
                sb.Append("RepeaterId " + (RepeaterId.HasValue ? RepeaterId.Value.ToString() : "").PadRight(3));
                sb.Append("Slot " + (Slot.HasValue ? Slot.Value.ToString() : "").PadRight(6) + "}");
            }

            /// <summary>
            /// Writes Site and SiteType as Int32, then for RepeaterId and for Slot a bool flag
            /// followed by one byte when the flag is set.
            /// </summary>
            public void ToBinary(BinaryWriter writer)
            {
                writer.Write(Site);
                writer.Write((int) SiteType);
                writer.Write(RepeaterId.HasValue);
                if (RepeaterId.HasValue)
                    writer.Write(RepeaterId.Value);
                writer.Write(Slot.HasValue);
                if (Slot.HasValue)
                    writer.Write(Slot.Value);
            }

            public void FromBinary(BinaryReader reader)
            {
                Site = reader.ReadInt32();
                SiteType = (SiteType) reader.ReadInt32();
                // A false flag leaves the property untouched, and for a new instance that means
                // null.
                if (reader.ReadBoolean())
                    RepeaterId = reader.ReadByte();
                if (reader.ReadBoolean())
                    Slot = reader.ReadByte();
            }

            /// <summary>
            /// Every member is a value type, so the copy is independent of the source.
            /// </summary>
            public void Update(ParticipatingSite src)
            {
                Site = src.Site;
                SiteType = src.SiteType;
                RepeaterId = src.RepeaterId;
                Slot = src.Slot;
            }
        }

        public CallType CallType { get; set; }
        public Action Action { get; set; }
        public Info Info { get; set; }
        public int OrigSiteId { get; set; }
        public double? RssiDbm { get; set; }

        public List<ParticipatingSite> ParticipatingSites { get; set; } = new List<ParticipatingSite>();

        public class TGSubscription
        {
            public TGSubscription() {}

            public TGSubscription(BinaryReader reader)
            {
                FromBinary(reader);
            }

            public TGSubscription(TGSubscription src)
            {
                Update(src);
            }

            public int Talkgroup { get; set; }
            public Info SubscriptionInfo { get; set; }

            public void OnDump(StringBuilder sb)
            {
                sb.Append("{" + "Talkgroup " + Talkgroup.ToString().PadRight(4));
                sb.Append("Info " + SubscriptionInfo.ToString().PadRight(34) + "}");
            }

            public void ToBinary(BinaryWriter writer)
            {
                writer.Write(Talkgroup);
                // Info is written as its Int32 value and cast back on reading without any range
                // check, so unknown numbers survive a round trip as unnamed enum values.
                writer.Write((int) SubscriptionInfo);
            }

            public void FromBinary(BinaryReader reader)
            {
                Talkgroup = reader.ReadInt32();
                SubscriptionInfo = (Info) reader.ReadInt32();
            }

            public void Update(TGSubscription src)
            {
                Talkgroup = src.Talkgroup;
                SubscriptionInfo = src.SubscriptionInfo;
            }
        }

        public List<TGSubscription> TGSubscriptionList { get; set; } = new List<TGSubscription>();
        public RadioType RadioType { get; set; }
        public string PhoneInfo { get; set; } = "";
        public bool PreemptPriority { get; set; }
        public string TgAlias { get; set; }
        public int TgId { get; set; }

        protected override void OnDump(StringBuilder sb, int level = 0)
        {
            // Fixed-width padding keeps dumped messages in columns. A null PhoneInfo or TgAlias
            // prints as empty quotes.
            sb.Append(Offset(level) + "CallType " + CallType.ToString().PadRight(29));
            sb.Append("Action " + Action.ToString().PadRight(13));
            sb.Append("Info " + Info.ToString().PadRight(34));
            sb.Append("OrigSiteId " + OrigSiteId.ToString().PadRight(4));
            sb.Append("RssiDbm " + (RssiDbm.HasValue ? RssiDbm.Value.ToString() : "").PadRight(14));
            sb.Append("RadioType " + RadioType.ToString().PadRight(14));
            sb.Append("PhoneInfo '" + PhoneInfo + "' ");
            sb.Append("PreemptPriority " + PreemptPriority.ToString().PadRight(6));
            sb.Append("TgAlias '" + TgAlias + "' ");
            sb.Append("TgId " + TgId.ToString().PadRight(6));
            sb.Append("ParticipatingSites: ");
            // Each element appends its own braces, so an empty list leaves only its label.
            foreach (ParticipatingSite el in ParticipatingSites)
                el.OnDump(sb);
            sb.Append("TGSubscription: ");
            foreach (TGSubscription ea in TGSubscriptionList)
                ea.OnDump(sb);
        }

        protected override void ToBinaryProtected(BinaryWriter writer)
        {
            writer.Write((int) CallType);
            writer.Write((int) Action);
            writer.Write((int) Info);
            writer.Write(OrigSiteId);
            // A flag precedes RssiDbm. For example, -87.5 writes true and then an 8-byte double,
            // while null writes only false.
            writer.Write(RssiDbm.HasValue);
            if (RssiDbm.HasValue)
            {
                writer.Write(RssiDbm.Value);
            }
            // The count comes before the elements so that FromBinary knows how many to read.
            writer.Write(ParticipatingSites.Count);
            foreach (ParticipatingSite participatingSite in ParticipatingSites)
                participatingSite.ToBinary(writer);
            writer.Write(TGSubscriptionList.Count);
            foreach (TGSubscription tgSubscription in TGSubscriptionList)
                tgSubscription.ToBinary(writer);
            writer.Write((int) RadioType);
            // The flag separates null from text on the wire. On reading, a false flag leaves
            // PhoneInfo at its initial empty string.
            writer.Write(PhoneInfo != null);
            if (PhoneInfo != null)
            {
                writer.Write(PhoneInfo);
            }
            writer.Write(PreemptPriority);
            writer.Write(TgAlias != null);
            if (TgAlias != null)
            {
                writer.Write(TgAlias);
            }
            writer.Write(TgId);
        }

        /// <summary>
        /// Appends to the existing lists rather than replacing them, so it relies on the empty
        /// lists a new instance starts with. The reads follow the write order exactly.
        /// </summary>
        protected override void FromBinary(BinaryReader reader)
        {
            CallType = (CallType) reader.ReadInt32();
            Action = (Action) reader.ReadInt32();
            Info = (Info) reader.ReadInt32();
            OrigSiteId = reader.ReadInt32();
            if (reader.ReadBoolean())
                RssiDbm = reader.ReadDouble();
            int size = reader.ReadInt32();
            for (int i = 0; i < size; ++i)
                ParticipatingSites.Add(new ParticipatingSite(reader));
            // The size variable is reused for the second list's count.
            size = reader.ReadInt32();
            for (int i = 0; i < size; ++i)
                TGSubscriptionList.Add(new TGSubscription(reader));
            RadioType = (RadioType) reader.ReadInt32();
            if (reader.ReadBoolean())
                PhoneInfo = reader.ReadString();
            PreemptPriority = reader.ReadBoolean();
            if (reader.ReadBoolean())
                TgAlias = reader.ReadString();
            TgId = reader.ReadInt32();
        }

        public void Update(TcStatus src)
        {
            // The base class copies the fields shared by all messages first.
            base.Update(src);
            CallType = src.CallType;
            Action = src.Action;
            Info = src.Info;
            OrigSiteId = src.OrigSiteId;
            RssiDbm = src.RssiDbm;
            // A null source list is copied as null. Otherwise a list of the same capacity is
            // filled with clones, so the copy shares no element with the source.
            if (src.ParticipatingSites == null)
                ParticipatingSites = null;
            else
            {
                ParticipatingSites = new List<ParticipatingSite>(src.ParticipatingSites.Count);
                foreach (ParticipatingSite site in src.ParticipatingSites)
                    ParticipatingSites.Add(new ParticipatingSite(site));
            }
            if (src.TGSubscriptionList == null)
                TGSubscriptionList = null;
            else
            {
                TGSubscriptionList = new List<TGSubscription>(src.TGSubscriptionList.Count);
                foreach (TGSubscription subscription in src.TGSubscriptionList)
                    TGSubscriptionList.Add(new TGSubscription(subscription));
            }
            RadioType = src.RadioType;
            PhoneInfo = src.PhoneInfo;
            PreemptPriority = src.PreemptPriority;
            TgAlias = src.TgAlias;
            TgId = src.TgId;
        }
    }
}
