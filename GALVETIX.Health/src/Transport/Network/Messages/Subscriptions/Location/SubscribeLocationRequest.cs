/*
 * Asks to subscribe to location data for one system id, or to unsubscribe when Unsubscribe is set;
 * supported from protocol v1.1. The payload is 17 bytes: one Unsubscribe byte, then the 16 Guid
 * bytes. v1.2 to v1.4 delegate to v1.1, and v1.0 throws in both directions.
 */
using System;
using System.IO;

namespace  GALVETIX.Health.Transport.Network.Messages.Subscriptions.Location
{
    public class SubscribeLocationRequest : HealthMessage
    {
        public override CommandEnum Command => CommandEnum.SubscribeLocationRequest;
        
        public bool Unsubscribe;

        public Guid SystemId;


        public SubscribeLocationRequest(byte[] data): base(data)
        {
        }

        /// <summary>
        /// Unsubscribe keeps its default false, so this builds a subscribe request unless the
        /// caller sets the field afterwards.
        /// </summary>
        public SubscribeLocationRequest(Guid systemId)
        {
            SystemId = systemId;
        }

        protected override void RenderV1_0(BinaryWriter bw)
        {
            throw new NotImplementedException("Location request not supported in v1.0");
        }

        protected override void RenderV1_1(BinaryWriter bw)
        {
            bw.Write(Unsubscribe);  //1

            bw.Write(SystemId.ToByteArray());  //16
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
        protected override void ParseV1_0(BinaryReader br)
        {
            throw new NotImplementedException("Location request not supported in v1.0");
        }

        protected override void ParseV1_1(BinaryReader br)
        {
            Unsubscribe = br.ReadBoolean();

            // ReadBytes returns fewer than 16 bytes on a short stream, in which case the Guid
            // constructor throws ArgumentException.
            SystemId = new Guid(br.ReadBytes(16));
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

        protected override void OnDump(System.Text.StringBuilder sb, int indent = 0)
        {
            base.OnDump(sb, indent);

            var ind = GetIndent(indent);

            // Appends the two payload fields after whatever the base dump writes, at the indent
            // from GetIndent.
            sb.AppendLine($"{ind}Unsubscribe: {Unsubscribe}");
            sb.AppendLine($"{ind}SystemId: {SystemId}");
        }
    }
}
