/*
 * Response with two flags, IsChanged then ConfirmationRequested, written and read in that order as
 * one byte each, plus a Dump override that prints them as text.
 */
using GALVETIX.Shared.Network;
using System.IO;
using System.Text;

namespace GALVETIX.Watch.Objects.Commands.Server
{
    public class CheckCanApplyConfigResponse : ResponseBase
    {
        public bool ConfirmationRequested { get; set; }
        public bool IsChanged { get; set; }

        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(IsChanged);
            writer.Write(ConfirmationRequested);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            IsChanged = reader.ReadBoolean();
            ConfirmationRequested = reader.ReadBoolean();
        }

        /// <summary>
        /// Prints ConfirmationRequested first, the reverse of the wire order, one "Name: value"
        /// line each, such as "IsChanged: True".
        /// </summary>
        public override string Dump()
        {
            var result = new StringBuilder();
            result.AppendLine(nameof(ConfirmationRequested) + $": {ConfirmationRequested}");
            result.AppendLine(nameof(IsChanged) + $": {IsChanged}");
            return result.ToString();
        }
    }
}
