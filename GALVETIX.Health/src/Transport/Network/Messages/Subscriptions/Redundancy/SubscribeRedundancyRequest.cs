/*
 * Asks to start or stop receiving redundancy events, carrying a single Unsubscribe flag. The body
 * exists from protocol 1.2 and is the same one byte for 1.2, 1.3 and 1.4, so a rendered message is
 * nine bytes including the version header. Versions 1.0 and 1.1 throw NotImplementedException.
 */
using System;
using System.IO;
using System.Text;

namespace GALVETIX.Health.Transport.Network.Messages.Subscriptions.Redundancy
{
    public class SubscribeRedundancyRequest : HealthMessage
    {
        /// <summary>
        /// The parameterless constructor leaves this false, so a default-built request renders the
        /// byte 0.
        /// </summary>
        public bool Unsubscribe;

        public override CommandEnum Command => CommandEnum.SubscribeRedundancy;

        public SubscribeRedundancyRequest() { }

        public SubscribeRedundancyRequest(byte[] data) : base(data) { }

        protected override void RenderV1_0(BinaryWriter bw)
        {
            throw new NotImplementedException("Redundancy request not supported in v1.0");
        }

        protected override void RenderV1_1(BinaryWriter bw)
        {
            throw new NotImplementedException("Redundancy request not supported in v1.1");
        }

        protected override void RenderV1_2(BinaryWriter bw)
        {
            bw.Write(Unsubscribe);
        }

        protected override void RenderV1_3(BinaryWriter bw)
        {
            RenderV1_2(bw);
        }

        protected override void RenderV1_4(BinaryWriter bw)
        {
            RenderV1_3(bw);
        }

        protected override void ParseV1_0(BinaryReader br)
        {
            throw new NotImplementedException("Redundancy request not supported in v1.0");
        }

        protected override void ParseV1_1(BinaryReader br)
        {
            throw new NotImplementedException("Redundancy request not supported in v1.1");
        }

        /// <summary>
        /// A 1.2 or later header followed by no body byte throws EndOfStreamException here.
        /// </summary>
        protected override void ParseV1_2(BinaryReader br)
        {
            Unsubscribe = br.ReadBoolean();
        }

        protected override void ParseV1_3(BinaryReader br)
        {
            ParseV1_2(br);
        }

        protected override void ParseV1_4(BinaryReader br)
        {
            ParseV1_3(br);
        }

        /// <summary>
        /// Prints after the base lines, at the indent that Dump has already raised by one.
        /// </summary>
        protected override void OnDump(StringBuilder sb, int indent = 0)
        {
            base.OnDump(sb, indent);

            var strIndent = GetIndent(indent);
            sb.AppendLine($"{strIndent}Unsubscribe: {Unsubscribe}");
        }
    }
}
