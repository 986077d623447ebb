/*
 * Adds a call's type, action, info and an optional RSSI reading in dBm to the shared message,
 * writing and reading these after the shared fields in one fixed order.
 */
using System;
using System.IO;
using System.Text;
using GALVETIX.Watch.Objects.TrboSystem.Diagnostics.CapMax.Enums;

namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics.CapMax
{
    public class CallStatus : AtiaMessage
    {
        public CallType CallType { get; set; }

        public Enums.Action Action { get; set; }

        public Info Info { get; set; }

        public Double? RssiDbm { get; set; }

        /// <summary>
        /// Pads each value to a fixed width so that dumped call lines align in columns.
        /// </summary>
        protected override void OnDump(StringBuilder sb, Int32 level = 0)
        {
            sb.Append(Offset(level) + "CallType " + CallType.ToString().PadRight(29));
            sb.Append("Action " + Action.ToString().PadRight(13));
            sb.Append("Info " + Info.ToString().PadRight(34));
            sb.Append("Rssi " + (RssiDbm.HasValue ? RssiDbm.Value.ToString() : "").PadRight(10));
        }

        /// <summary>
        /// Writes the three enums as Int32 values, then a presence flag, then a Double for RssiDbm
        /// only when it has a value; FromBinary reads them back in the same order.
        /// </summary>
        protected override void ToBinaryProtected(BinaryWriter writer)
        {
            writer.Write((Int32)CallType);
            writer.Write((Int32)Action);
            writer.Write((Int32)Info);
            writer.Write(RssiDbm.HasValue);
            if (RssiDbm.HasValue)
            {
                writer.Write(RssiDbm.Value);
            }
        }

        protected override void FromBinary(BinaryReader reader)
        {
            CallType = (CallType)reader.ReadInt32();
            Action = (Enums.Action)reader.ReadInt32();
            Info = (Info)reader.ReadInt32();
            if (reader.ReadBoolean())
            {
                RssiDbm = reader.ReadDouble();
            }
        }
    }
}
