/*
 * Shared body for subscription requests that carry a reporting period and an unsubscribe flag;
 * subclasses supply the command code. Every version from 1.0 to 1.4 chains down to the 1.0 layout,
 * so the body is always nine bytes. These are the period as a double of total milliseconds, then
 * one boolean byte.
 */
using System;
using System.IO;
using System.Text;

namespace GALVETIX.Health.Transport.Network.Messages.Subscriptions
{
    public abstract class BasePeriodicSubscribeRequest : HealthMessage
    {
        public TimeSpan Period;
        public bool Unsubscribe;

        protected BasePeriodicSubscribeRequest() { }

        protected BasePeriodicSubscribeRequest(byte[] data) : base(data) { }

        internal BasePeriodicSubscribeRequest(TimeSpan period, bool unsubscribe = false)
        {
            Period = period;
            Unsubscribe = unsubscribe;
        }

        /// <summary>
        /// Example: a period of 1.5 seconds is written as the double 1500.0. TotalMilliseconds
        /// keeps fractions, so sub-millisecond parts are sent as well.
        /// </summary>
        protected override void RenderV1_0(BinaryWriter bw)
        {
            bw.Write(Period.TotalMilliseconds);
            bw.Write(Unsubscribe);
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
        /// Mirrors the order of RenderV1_0, reading the eight-byte double first and then the flag
        /// byte. A shorter body throws EndOfStreamException.
        /// </summary>
        protected override void ParseV1_0(BinaryReader br)
        {
            Period = TimeSpan.FromMilliseconds(br.ReadDouble());
            Unsubscribe = br.ReadBoolean();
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
            sb.AppendLine($"{strIndent}Period: {Period}");
            sb.AppendLine($"{strIndent}Unsubscribe: {Unsubscribe}");
        }
    }
}
