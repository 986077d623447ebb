/*
 * Defines the SLA for one priority: a reaction span, a close span and a caption, kept as a
 * ConfigBase entry that can be written to XML nodes and binary streams. Each DefaultP property
 * builds a new instance on every read, so changing one returned object does not affect later
 * reads. Equals requires the base comparison to pass and then compares every field;
 * IncidentRecord.Sla relies on this to skip notifications for equal values.
 */
using System;
using GALVETIX.Common.Helpers;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.IM
{
    public class SlaRecord : ConfigBase
    {
        #region Properties

        public int Id
        {
            get => m_id;
            set => m_id = value;
        }

        public IncidentPriority Priority
        {
            get => m_priority;
            set => m_priority = value;
        }

        public TimeSpan ReactionTime
        {
            get => m_reactionTime;
            set => m_reactionTime = value;
        }

        public TimeSpan CloseTime
        {
            get => m_closeTime;
            set => m_closeTime = value;
        }

        public string Caption
        {
            get => m_caption;
            set => m_caption = value;
        }

        /// <summary>
        /// Upper-cased on every read; Caption must not be null here, since ToUpper is called on it.
        /// </summary>
        public string CaptionStr => m_caption.ToUpper();

        #endregion
        public override ConfigType Type => ConfigType.SlaRecord;
        public override Version GetVersion() => new Version(1, 0);

        /// <summary>
        /// Preset table with id 0: Critical 1 h / 4 h, High 4 h / 8 h, Moderate 8 h / 24 h, Low 24
        /// h / 72 h, with captions from localized resources. Example: with P0's spans, an incident
        /// created at 09:00 has its reaction deadline at 10:00 and its close deadline at 13:00.
        /// </summary>
        public static SlaRecord DefaultP0 => new SlaRecord(0, IncidentPriority.Critical, TimeSpan.FromHours(1), TimeSpan.FromHours(4), Resources.txtSlaCritical);
        public static SlaRecord DefaultP1 => new SlaRecord(0, IncidentPriority.High, TimeSpan.FromHours(4), TimeSpan.FromHours(8), Resources.txtSlaSecurityOrHardware);
        public static SlaRecord DefaultP2 => new SlaRecord(0, IncidentPriority.Moderate, TimeSpan.FromHours(8), TimeSpan.FromHours(24), Resources.txtSlaPartialFailure);
        public static SlaRecord DefaultP3 => new SlaRecord(0, IncidentPriority.Low, TimeSpan.FromHours(24), TimeSpan.FromHours(72), Resources.txtSlaNonCriticalProblems);

        #region Data

        private int m_id;

        private IncidentPriority m_priority;

        /// <summary> Время инцидента с момента создания </summary>
        private TimeSpan m_reactionTime;
        /// <summary> Время инцидента с момента создания </summary>
        private TimeSpan m_closeTime;

        private string m_caption;

        #endregion

        #region Constructor

        public SlaRecord() { }

        public SlaRecord(int id, IncidentPriority priority, TimeSpan reactionTime, TimeSpan closeTime, string caption)
        {
            Id = id;
            Priority = priority;
            ReactionTime = reactionTime;
            CloseTime = closeTime;
            Caption = caption;
        }

        public SlaRecord(System.IO.BinaryReader reader) : base(reader) { }

        #endregion

        #region XML Write/Read

        /// <summary>
        /// Element names written here must match those read in OnDeserialize; the id element name
        /// comes from the base's NameId.
        /// </summary>
        public override void OnSerialize(System.Xml.XmlNode node)
        {
            Xml_Helper.AddValue(node, NameId, Id);
            Xml_Helper.AddValue(node, "Caption", Caption);
            Xml_Helper.AddValue(node, "Priority", Priority);
            Xml_Helper.AddValue(node, "Reaction", ReactionTime);
            Xml_Helper.AddValue(node, "Close", CloseTime);
        }

        /// <summary>
        /// A missing element keeps the current value, with one exception: Priority falls back to
        /// Critical instead of its current value.
        /// </summary>
        public override void OnDeserialize(System.Xml.XmlNode node, Version version)
        {
            Id = node.GetSimpleValueInt(NameId, Id);
            Caption = node.GetValueStr("Caption", Caption);
            Priority = node.GetValueEnum("Priority", IncidentPriority.Critical);
            ReactionTime = node.GetSimpleValueTimeSpan("Reaction", ReactionTime);
            CloseTime = node.GetSimpleValueTimeSpan("Close", CloseTime);
        }

        #endregion

        #region Binary Write/Read

        /// <summary>
        /// Order: id, caption, priority, reaction ticks, close ticks. OnDeserialize below must read
        /// the same order, and the caption uses the matching ExWrite/ExReadString pair.
        /// </summary>
        protected override void OnSerialize(System.IO.BinaryWriter writer)
        {
            writer.Write(m_id);
            writer.ExWrite(m_caption);
            writer.Write((int)m_priority);
            writer.Write(m_reactionTime.Ticks);
            writer.Write(m_closeTime.Ticks);
        }

        protected override void OnDeserialize(System.IO.BinaryReader reader)
        {
            m_id = reader.ReadInt32();
            m_caption = reader.ExReadString();
            m_priority = (IncidentPriority)reader.ReadInt32();
            m_reactionTime = new TimeSpan(reader.ReadInt64());
            m_closeTime = new TimeSpan(reader.ReadInt64());
        }

        #endregion
        /// <summary>
        /// The base comparison must pass first. After that, the object must be an SlaRecord and
        /// every field must match, including Caption compared by string value.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!base.Equals(obj)) return false;

            if (!(obj is SlaRecord record)) return false;
            if (Id != record.Id) return false;
            if (Caption != record.Caption) return false;
            
            if (Priority != record.Priority) return false;
            if (ReactionTime != record.ReactionTime) return false;
            if (CloseTime != record.CloseTime) return false;
            return true;
        }
    }
}
