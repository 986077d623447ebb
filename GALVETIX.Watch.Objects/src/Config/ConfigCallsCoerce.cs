using GALVETIX.Watch.Objects.Config.Base;
using System;
using System.IO;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.Config
{
    /// <summary>
    /// коерсия вызовов
    /// </summary>
    public sealed class ConfigCallsCoerce : ConfigBase
    {
        public override ConfigType Type
        {
            get { return ConfigType.CallsCoerce; }
        }
        /// <summary>
        /// версия
        /// </summary>
        /// <returns></returns>
        public override Version GetVersion()
        {
            // The major number picks the branch in OnDeserialize; raising it needs a matching case
            // there, or the files written by this version stop loading.
            return new Version(1, 0);
        }
        #region Public

        /// <summary>
        /// При превышении этого интервала вызов буде считаться пропущенным
        /// </summary>
        int m_totIntervalMs = 10 * 60 * 1000; // время по умолчанию в 10 мин

        public int TotIntervalMs
        {
            get
            {
                int ret = m_totIntervalMs;
                // Values below 600000 ms (10 minutes) are raised to 600000 on read, so the default
                // is also the floor; e.g. a stored 120000 reads back as 600000.
                if (m_totIntervalMs < 600000)
                    ret = 600000;
                return ret;
            }
            // The raw value is kept as set, so serialization, which goes through the getter,
            // writes the clamped value and a round trip never preserves anything under 600000.
            set { m_totIntervalMs = value; }
        }
        /// <summary>
        /// Режим отладки коерсии вызовов
        /// </summary>
        public bool DebugCalls { get; set; } = false;

        /// <summary>
        /// Допуск в интервале, 
        /// при котором вызов будет считаться начавшимся в реалтайм. 
        /// Подходит для случая когда происходит сверка вызовов в реалтайм и DirectSoftPlus 
        /// должна начинать отсчет с момента подтверждения вызова из DS. 
        /// В случае со скайпом это позволяет избавится от ложных пропущенных вызовов
        /// </summary>
        public int CallsNowToleranceInMs { get; set; } = 1000;
        #endregion
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public ConfigCallsCoerce()
        {
        }
        /// <summary>
        /// Конструктор на основе xml
        /// </summary>
        /// <param name="node">нода, которая содержит строку xml</param>
        public ConfigCallsCoerce(XmlElement node)
        {
            Deserialize(node);
        }
        /// <summary>
        /// Конструктор на основе xml-строки
        /// </summary>
        /// <param name="xml">xml-строка</param>
        public ConfigCallsCoerce(string xml)
        {
            DeserializeXml(xml);
        }
        public override void OnSerialize(XmlNode node)
        {
            node.AddValue("TotInterval", TotIntervalMs);
            node.AddValue("DebugCalls", DebugCalls);
            node.AddValue("CallsNowToleranceInMs", CallsNowToleranceInMs);
        }
        public override void OnDeserialize(XmlNode node, Version version)
        {
            switch (version.Major)
            {
                // Version 0 files used the element name "TOTinterval" and carried no debug or
                // tolerance values, so those keep their defaults.
                case 0:
                    // The current value is passed as the fallback, so a missing element leaves the
                    // 10-minute default in place.
                    TotIntervalMs = node.GetSimpleValueInt("TOTinterval", TotIntervalMs);
                    break;
                case 1:
                    TotIntervalMs = node.GetSimpleValueInt("TotInterval", TotIntervalMs);
                    DebugCalls = node.GetSimpleValueBool("DebugCalls", DebugCalls);
                    CallsNowToleranceInMs = node.GetSimpleValueInt("CallsNowToleranceInMs", CallsNowToleranceInMs);

                    break;
                default:
                    // Any major version other than 0 or 1 is rejected rather than loaded
                    // partially.
                    throw new ArgumentException(string.Format(Resources.exc_unknownConfFile, "GetType"));
            }
        }
        #region Binary serialization
        /// <summary>
        /// The binary layout is positional: the field order here must match OnDeserialize exactly,
        /// and adding a field breaks streams written before.
        /// </summary>
        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(TotIntervalMs);
            writer.Write(DebugCalls);
            writer.Write(CallsNowToleranceInMs);
        }
        protected override void OnDeserialize(BinaryReader reader)
        {
            TotIntervalMs = reader.ReadInt32();
            DebugCalls = reader.ReadBoolean();
            CallsNowToleranceInMs = reader.ReadInt32();
        }
        #endregion

        /// <summary>
        /// Comparison uses the clamped interval, so two configs holding 0 and 600000 count as
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!base.Equals(obj))
                return false;
            ConfigCallsCoerce config = obj as ConfigCallsCoerce;
            if (config == null)
                return false;
            if (TotIntervalMs != config.TotIntervalMs)
                return false;
            if (DebugCalls != config.DebugCalls)
                return false;
            if (CallsNowToleranceInMs != config.CallsNowToleranceInMs)
                return false;
            return true;
        }
    }
}
