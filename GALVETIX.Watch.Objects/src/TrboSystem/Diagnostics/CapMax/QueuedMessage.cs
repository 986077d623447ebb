/*
 * Extends TcStatus with the timing, protocol and aliases of a queued message. It is written and
 * read as the TcStatus data followed by its own fields. It can be built from explicit values, from
 * the stream through the internal constructor used by AtiaMessage.FromBinary, or as a copy of
 * another QueuedMessage. Duration is computed from Start and Finish rather than stored.
 */
using System;
using System.IO;
using System.Text;
using GALVETIX.Localization;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.NotifyMessages;

namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics.CapMax
{
    public class QueuedMessage : TcStatus
    {
        public DateTimeEx Start { get; set; }

        public DateTimeEx? Finish { get; set; }

        /// <summary>
        /// Null while Finish has no value; otherwise Finish minus Start, e.g. a start of 10:00:00
        /// and a finish of 10:00:30 give 30 seconds.
        /// </summary>
        public TimeSpan? Duration => Finish - Start;

        public NotifyClass Protocol { get; set; }

        public NotifySubClass ProtocolSubType { get; set; }

        public String SourceAlias { get; set; }

        public String TargetAlias { get; set; }

        /// <summary>
        /// Takes no arguments so that AtiaMessage.FromBinary can create an instance and then fill
        /// it from the stream.
        /// </summary>
        internal QueuedMessage()
        {
        }

        /// <summary>
        /// OrigSiteId and CallType are inherited from TcStatus; every field not passed here keeps
        /// its default.
        /// </summary>
        public QueuedMessage(WatchKey wid, Guid appId, Int32 origSiteId, Enums.CallType callType,
                             NotifyClass protocol, NotifySubClass protocolSubType,
                             DateTimeEx start, DateTimeEx? finish,
                             Int32? src, Int32? tgt)
        {
            this.Wid = wid;
            ApplicationId = appId;
            OrigSiteId = origSiteId;
            CallType = callType;
            Protocol = protocol;
            ProtocolSubType = protocolSubType;
            Start = start;
            Finish = finish;
            Src = src;
            Tgt = tgt;
        }

        /// <summary>
        /// Update(src) binds to the QueuedMessage overload, so both inherited fields and the fields
        /// declared here are copied.
        /// </summary>
        public QueuedMessage(QueuedMessage src)
        {
            Update(src);
        }

        protected override void OnDump(StringBuilder sb, Int32 level = 0)
        {
            // TcStatus's dump text comes first, and these labels and values are appended after it
            // with no padding.
            base.OnDump(sb, level);
            sb.Append(String.Format("Wid {0}", Wid));
            sb.Append(String.Format("Start {0:G}", Start));
            sb.Append(String.Format("Finish {0:G}", Finish));
            sb.Append(String.Format("Duration {0:G}", Duration));
            sb.Append(String.Format("Notify {0}", Protocol));
            sb.Append(String.Format("SubNotify {0}", ProtocolSubType));
            sb.Append("SourceAlias " + SourceAlias);
            sb.Append("TargetAlias " + TargetAlias);
        }

        protected override void ToBinaryProtected(BinaryWriter writer)
        {
            base.ToBinaryProtected(writer);

            Start.Serialize(writer);
            writer.Write(Finish.HasValue);
            if (Finish.HasValue)
            {
                Finish.Value.Serialize(writer);
            }
            writer.Write((Int32)Protocol);
            writer.Write((Int32)ProtocolSubType);
            // SystemAlias was already written with the shared fields; it is written again here
            // only when it is not empty or whitespace, and on reading this second copy overwrites
            // the first, so a whitespace-only alias survives through the shared copy alone.
            writer.Write(!string.IsNullOrWhiteSpace(SystemAlias));
            if (!string.IsNullOrWhiteSpace(SystemAlias))
            {
                writer.Write(SystemAlias);
            }
            // An empty or whitespace-only alias is written as absent, so it comes back as null.
            writer.Write(!string.IsNullOrWhiteSpace(SourceAlias));
            if (!string.IsNullOrWhiteSpace(SourceAlias))
            {
                writer.Write(SourceAlias);
            }
            writer.Write(!string.IsNullOrWhiteSpace(TargetAlias));
            if (!string.IsNullOrWhiteSpace(TargetAlias))
            {
                writer.Write(TargetAlias);
            }
        }

        protected override void FromBinary(BinaryReader reader)
        {
            // The base reader runs first, matching ToBinaryProtected, which writes the TcStatus
            // fields before these.
            base.FromBinary(reader);

            Start = DateTimeEx.Deserialize(reader);
            if (reader.ReadBoolean())
            {
                Finish = DateTimeEx.Deserialize(reader);
            }
            Protocol = (NotifyClass)reader.ReadInt32();
            ProtocolSubType = (NotifySubClass)reader.ReadInt32();
            if (reader.ReadBoolean())
            {
                SystemAlias = reader.ReadString();
            }
            if (reader.ReadBoolean())
            {
                SourceAlias = reader.ReadString();
            }
            if (reader.ReadBoolean())
            {
                TargetAlias = reader.ReadString();
            }
        }

        public void Update(QueuedMessage src)
        {
            // Inherited fields are copied through base.Update before the fields declared here.
            base.Update(src);
            Start = src.Start;
            Finish = src.Finish;
            Protocol = src.Protocol;
            ProtocolSubType = src.ProtocolSubType;
            SourceAlias = src.SourceAlias;
            TargetAlias = src.TargetAlias;
        }
    }
}
