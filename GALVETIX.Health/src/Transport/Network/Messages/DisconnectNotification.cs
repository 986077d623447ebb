/*
 * Signals a disconnect with no payload. Every version's render and parse hook is empty, so a
 * rendered message is only the eight-byte version header, and any version from 1.0 to 1.4 is
 * accepted.
 */
using System.IO;

namespace GALVETIX.Health.Transport.Network.Messages
{
    public class DisconnectNotification : HealthMessage
    {
        public override CommandEnum Command => CommandEnum.DisconnectNotification;

        protected override void RenderV1_0(BinaryWriter stream) { }

        protected override void RenderV1_1(BinaryWriter bw) { }

        protected override void RenderV1_2(BinaryWriter bw) { }

        protected override void RenderV1_3(BinaryWriter bw) { }

        protected override void RenderV1_4(BinaryWriter bw) { }

        protected override void ParseV1_0(BinaryReader stream) { }

        protected override void ParseV1_1(BinaryReader br) { }

        protected override void ParseV1_2(BinaryReader br) { }

        protected override void ParseV1_3(BinaryReader br) { }

        protected override void ParseV1_4(BinaryReader br) { }

    }
}
