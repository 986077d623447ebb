/*
 * Defines a redundancy configuration request with no payload. From v1.2 on, rendering writes
 * nothing and parsing reads nothing, while the v1.0 and v1.1 methods throw NotImplementedException
 * in both directions.
 */
using System;
using System.IO;

namespace  GALVETIX.Health.Transport.Network.Messages.Config
{
    class RedundancyConfigRequest : HealthMessage
    {
        public override CommandEnum Command => CommandEnum.RedundancyConfigRequest;

        public RedundancyConfigRequest()
        {
        }

        public RedundancyConfigRequest(byte[] commandData): base(commandData)
        {
        }

        protected override void RenderV1_0(BinaryWriter stream)
        {
            throw new NotImplementedException("Redundancy config request not supported in v1.0");
        }
        protected override void RenderV1_1(BinaryWriter bw)
        {
            throw new NotImplementedException("Redundancy config request not supported in v1.1");
        }

        /// <summary>
        /// The request has no fields of its own, so v1.2, v1.3 and v1.4 all write zero bytes here.
        /// </summary>
        protected override void RenderV1_2(BinaryWriter bw)
        {
        }

        protected override void RenderV1_3(BinaryWriter bw)
        {
        }

        protected override void RenderV1_4(BinaryWriter bw)
        {
        }

        protected override void ParseV1_0(BinaryReader stream)
        {
            throw new NotImplementedException("Redundancy config request not supported in v1.1");
        }
        protected override void ParseV1_1(BinaryReader br)
        {
            throw new NotImplementedException("Redundancy config request not supported in v1.1");
        }

        /// <summary>
        /// Reads zero bytes, matching the empty render, so the stream position is unchanged after
        /// parsing.
        /// </summary>
        protected override void ParseV1_2(BinaryReader br)
        {
        }

        protected override void ParseV1_3(BinaryReader br)
        {
        }

        protected override void ParseV1_4(BinaryReader br)
        {
        }
    }
}
