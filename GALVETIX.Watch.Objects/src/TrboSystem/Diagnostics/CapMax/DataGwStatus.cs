/*
 * Extends the shared message with data gateway fields: action, info, optional RSSI, source and
 * destination ports, call type, an optional original role, and an optional nested
 * ConfGroupDataSummary of response counts. ToBinaryProtected and FromBinary handle these in one
 * fixed order after the shared fields, with a presence flag before each optional value. The nested
 * summary writes and reads its own five counts. OnDump ends its line and lets the summary counts
 * start on the next one.
 */
using System;
using System.IO;
using System.Text;
using GALVETIX.Watch.Objects.TrboSystem.Diagnostics.CapMax.Enums;

namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics.CapMax
{
    public class DataGwStatus : AtiaMessage
    {
        public DataGwAction Action { get; set; }

        public DataGwInfo Info { get; set; }

        public Double? RssiDbm { get; set; }

        public Int32 SrcPort { get; set; }

        public Int32 DstPort { get; set; }

        public CallType CallType { get; set; }

        public RoleInfo? OrigRoleInfo { get; set; }

        /// <summary>
        /// Holds five Int32 counts, written and read as 20 bytes in the order SuCount, AckCount,
        /// NackCount, SarqCount, NoResponseCount.
        /// </summary>
        public class ConfGroupDataSummary
        {
            public Int32 SuCount { get; set; }

            public Int32 AckCount { get; set; }

            public Int32 NackCount { get; set; }

            public Int32 SarqCount { get; set; }

            public Int32 NoResponseCount { get; set; }

            public ConfGroupDataSummary()
            {
            }

            /// <summary>
            /// Builds a summary straight from the stream by reading the five counts at the reader's
            /// current position.
            /// </summary>
            public ConfGroupDataSummary(BinaryReader reader)
            {
                FromBinary(reader);
            }

            /// <summary>
            /// Appends the counts with no indent, each padded to three characters, so a count of
            /// four or more digits widens its column.
            /// </summary>
            public void OnDump(StringBuilder sb, Int32 level)
            {
                sb.Append("SuCount " + SuCount.ToString().PadRight(3));
                sb.Append("AckCount " + AckCount.ToString().PadRight(3));
                sb.Append("NackCount " + NackCount.ToString().PadRight(3));
                sb.Append("SarqCount " + SarqCount.ToString().PadRight(3));
                sb.Append("NoResponseCount " + NoResponseCount.ToString().PadRight(3));
            }

            public void ToBinary(BinaryWriter writer)
            {
                writer.Write(SuCount);
                writer.Write(AckCount);
                writer.Write(NackCount);
                writer.Write(SarqCount);
                writer.Write(NoResponseCount);
            }

            public void FromBinary(BinaryReader reader)
            {
                SuCount = reader.ReadInt32();
                AckCount = reader.ReadInt32();
                NackCount = reader.ReadInt32();
                SarqCount = reader.ReadInt32();
                NoResponseCount = reader.ReadInt32();
            }
        }

        public ConfGroupDataSummary GroupDataSummary { get; set; }

        protected override void OnDump(StringBuilder sb, Int32 level = 0)
        {
            sb.Append(Offset(level) + "Action " + Action.ToString().PadRight(24));
            sb.Append("Info " + Info.ToString().PadRight(37));
            sb.Append("Rssi " + (RssiDbm.HasValue ? RssiDbm.Value.ToString() : "").PadRight(10));
            sb.Append("SrsPort " + SrcPort.ToString().PadRight(6));
            sb.Append("DstPort " + DstPort.ToString().PadRight(6));
            sb.Append("CallType " + CallType.ToString().PadRight(29));
            // AppendLine ends the line here, so the summary counts, when present, start on a new
            // line.
            sb.AppendLine("OrigRoleInfo " + (OrigRoleInfo.HasValue ? OrigRoleInfo.Value.ToString() : "").PadRight(27));
            GroupDataSummary?.OnDump(sb, level + 1);
        }

        protected override void ToBinaryProtected(BinaryWriter writer)
        {
            writer.Write((Int32)Action);
            writer.Write((Int32)Info);
            writer.Write(RssiDbm.HasValue);
            if (RssiDbm.HasValue)
            {
                writer.Write(RssiDbm.Value);
            }
            writer.Write(SrcPort);
            writer.Write(DstPort);
            writer.Write((Int32)CallType);
            // OrigRoleInfo and GroupDataSummary each get a presence flag first; a null summary is
            // written as the flag alone.
            writer.Write(OrigRoleInfo.HasValue);
            if (OrigRoleInfo.HasValue)
            {
                writer.Write((Int32)OrigRoleInfo.Value);
            }
            writer.Write(GroupDataSummary != null);
            GroupDataSummary?.ToBinary(writer);
        }

        protected override void FromBinary(BinaryReader reader)
        {
            Action = (DataGwAction)reader.ReadInt32();
            Info = (DataGwInfo)reader.ReadInt32();
            if (reader.ReadBoolean())
            {
                RssiDbm = reader.ReadDouble();
            }
            SrcPort = reader.ReadInt32();
            DstPort = reader.ReadInt32();
            CallType = (CallType)reader.ReadInt32();
            if (reader.ReadBoolean())
            {
                OrigRoleInfo = (RoleInfo)reader.ReadInt32();
            }
            // The summary is read only when its flag is true; otherwise GroupDataSummary stays
            // null, matching a null summary on the writing side.
            if (reader.ReadBoolean())
            {
                GroupDataSummary = new ConfGroupDataSummary(reader);
            }
        }
    }
}
