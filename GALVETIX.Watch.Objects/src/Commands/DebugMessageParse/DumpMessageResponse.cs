/*
 * Carries dump text in a response, with ErrorText written before MessageDump and both read back in
 * the same order.
 */
using GALVETIX.Shared.Network;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.DebugMessageParse
{
    public class DumpMessageResponse : ResponseBase
    {
        public string MessageDump { get; set; }

        protected override void OnSerialize(BinaryWriter writer)
        {
            // ReSharper disable once LocalizableElement
            writer.Write(ErrorText);
            // BinaryWriter.Write(string) throws on null, so ErrorText and MessageDump must both be
            // set before serializing.
            writer.Write(MessageDump);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            // ReSharper disable once LocalizableElement
            ErrorText = reader.ReadString();
            MessageDump = reader.ReadString();
        }
    }
}
