/*
 * Reports a server-side error as an optional text message, with the same body at every protocol
 * version from 1.0 to 1.4. Each higher-version hook delegates to the one below, ending in the 1.0
 * layout: a presence flag followed, when set, by a length-prefixed string.
 */
using System.IO;
using System.Text;

namespace GALVETIX.Health.Transport.Network.Messages
{
    public class ServerError : HealthMessage
    {
        public string Message;

        public override CommandEnum Command => CommandEnum.ServerError;

        public ServerError(string message)
        {
            Message = message;
        }
        public ServerError(byte[] commandData) : base(commandData) { }


        /// <summary>
        /// Example: a Message of "ok" gives a four-byte body of flag 1, length byte 2 and two UTF-8
        /// bytes. A null Message gives the single byte 0.
        /// </summary>
        protected override void RenderV1_0(BinaryWriter bw)
        {
            bw.Write(Message != null);
            if (Message != null)
            {
                bw.Write(Message);
            }
        }

        protected override void RenderV1_1(BinaryWriter bw)
        {
            RenderV1_0(bw);
        }

        protected override void RenderV1_2(BinaryWriter bw)
        {
            RenderV1_1(bw);
        }

        protected override void RenderV1_3(BinaryWriter bw)
        {
            RenderV1_2(bw);
        }

        protected override void RenderV1_4(BinaryWriter bw)
        {
            RenderV1_3(bw);
        }

        /// <summary>
        /// A false flag leaves Message null, so null round-trips as distinct from an empty string.
        /// </summary>
        protected override void ParseV1_0(BinaryReader br)
        {
            if (br.ReadBoolean())
            {
                Message = br.ReadString();
            }
        }

        protected override void ParseV1_1(BinaryReader br)
        {
            ParseV1_0(br);
        }

        protected override void ParseV1_2(BinaryReader br)
        {
            ParseV1_1(br);
        }

        protected override void ParseV1_3(BinaryReader br)
        {
            ParseV1_2(br);
        }

        protected override void ParseV1_4(BinaryReader br)
        {
            ParseV1_3(br);
        }
        protected override void OnDump(StringBuilder sb, int indent = 0)
        {
            base.OnDump(sb, indent);

            var strIndent = GetIndent(indent);
            sb.AppendLine($"{strIndent}Message: {Message}");
        }
    }
}
