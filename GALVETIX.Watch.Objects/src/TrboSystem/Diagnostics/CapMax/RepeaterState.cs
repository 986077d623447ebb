/*
 * Adds a single State value to the shared message, stored as an Int32 after the shared fields and
 * appended to the dump line padded to 35 characters.
 */
using System;
using System.IO;
using System.Text;
using GALVETIX.Watch.Objects.TrboSystem.Diagnostics.CapMax.Enums;

namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics.CapMax
{
    public class RepeaterState : AtiaMessage
    {
        public State State { get; set; }

        protected override void OnDump(StringBuilder sb, Int32 level = 0)
        {
            sb.Append(Offset(level) + "State " + State.ToString().PadRight(35));
        }

        protected override void ToBinaryProtected(BinaryWriter writer)
        {
            // FromBinary reads back exactly this one Int32.
            writer.Write((Int32)State);
        }

        protected override void FromBinary(BinaryReader reader)
        {
            State = (State)reader.ReadInt32();
        }
    }
}
