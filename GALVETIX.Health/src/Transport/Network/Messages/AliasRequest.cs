/*
 * Defines the body of an alias request, which carries no payload. From protocol 1.3 on it renders
 * and parses zero body bytes, so the whole message is just the eight-byte version header written
 * by HealthMessage. Versions 1.0 through 1.2 throw NotImplementedException.
 */
using System;
using System.IO;

namespace GALVETIX.Health.Transport.Network.Messages
{
    class AliasRequest : HealthMessage
    {
        public override CommandEnum Command => CommandEnum.AliasRequest;

        public AliasRequest() { }

        public AliasRequest(byte[] commandData) : base(commandData) { }

        /// <summary>
        /// The exception propagates out of HealthMessage.Render, so no byte array is returned for
        /// any target from 1.0 to 1.2.
        /// </summary>
        protected override void RenderV1_0(BinaryWriter bw)
        {
            throw new NotImplementedException("Alias request not supported in v1.0");
        }

        protected override void RenderV1_1(BinaryWriter bw)
        {
            throw new NotImplementedException("Alias request not supported in v1.1");
        }

        protected override void RenderV1_2(BinaryWriter bw)
        {
            throw new NotImplementedException("Alias request not supported in v1.2");
        }

        protected override void RenderV1_3(BinaryWriter bw)
        {
            // no data
        }

        protected override void RenderV1_4(BinaryWriter bw)
        {
            // no data
        }

        /// <summary>
        /// A 1.0 to 1.2 header makes parsing fail here, so the byte[] constructor throws and no
        /// object is produced.
        /// </summary>
        protected override void ParseV1_0(BinaryReader br)
        {
            throw new NotImplementedException("Alias request not supported in v1.0");
        }

        protected override void ParseV1_1(BinaryReader br)
        {
            throw new NotImplementedException("Alias request not supported in v1.1");
        }

        protected override void ParseV1_2(BinaryReader br)
        {
            throw new NotImplementedException("Alias request not supported in v1.2");
        }

        protected override void ParseV1_3(BinaryReader br)
        {
            // no data
        }

        protected override void ParseV1_4(BinaryReader br)
        {
            // no data
        }
    }
}
