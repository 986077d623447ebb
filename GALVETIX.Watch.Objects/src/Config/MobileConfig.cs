/*
 * Holds the mobile monitor settings: a usage flag, the list of controller configs, an expire
 * interval, maximum call time, private hang time, transmit timeout and update batch size. Every
 * field is stored in both an XML form, where only major version 1 is accepted, and a binary form
 * whose writer and reader must keep the same order. The TxTimeout setter raises any nonzero value
 * below 15 seconds to 15 seconds. Binary loading goes through that setter, but XML loading assigns
 * the field directly and skips the floor. MergeRuntime hands both controller lists to
 * StationInfoCommon to copy runtime state.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Config.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using GALVETIX.Shared.Status;
using GALVETIX.Common.Helpers;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Shared.Config;
using GALVETIX.Common.Interfaces;

namespace GALVETIX.Watch.Objects.Config
{
    public class MobileConfig : ConfigBase
    {
        private bool m_used = true;
        private List<ControllerConfig> m_controllers = new List<ControllerConfig>();
        private int m_expireInterval = 3600;
        private TimeSpan m_maxCallTime = TimeSpan.FromMinutes(10);
        private int m_hangTimePrivate = 4000;
        private TimeSpan m_txTimeout = TimeSpan.FromSeconds(60);

        /// <summary>
        /// Максимальное количество объектов, обновляемых в одном сообщении, отправляемом в мобильном мониторе
        /// </summary>
        public int MobileUpdateItemCount { get; set; } = 10;

        public override ConfigType Type => ConfigType.MobileConfig;

        public bool Used { get => m_used; set => m_used = value; }
        /// <summary>
        /// Returns the live list, so callers can change it in place. Both load paths replace the
        /// list instance, so a reference taken earlier stops reflecting the config.
        /// </summary>
        public List<ControllerConfig> Controllers => m_controllers;
        public int ExpireInterval { get => m_expireInterval; set => m_expireInterval = value; }
        public TimeSpan MaxCallTime { get => m_maxCallTime; set => m_maxCallTime = value; }
        public int HangTimePrivate { get => m_hangTimePrivate; set => m_hangTimePrivate = value; }
        public TimeSpan TxTimeout
        {
            get =>  m_txTimeout;
            set 
            { 
                // For example, 5 s becomes 15 s and -10 s also becomes 15 s, while zero is kept as
                // zero and 20 s is kept as 20 s.
                if(!value.Equals(TimeSpan.Zero) && value.TotalSeconds < 15)
                    m_txTimeout = TimeSpan.FromSeconds(15);
                else
                    m_txTimeout = value; 
            }
        }


        public MobileConfig() { }

        /// <summary>
        /// Chains to the parameterless constructor so the field defaults are set before the XML
        /// overwrites the elements it contains.
        /// </summary>
        public MobileConfig(string xml) : this()
        {
            DeserializeXml(xml);
        }

        /// <summary>
        /// Копирует в текущий инстанс времянки из source
        /// </summary>
        /// <param name="source"></param>
        public void MergeRuntime(MobileConfig source)
        {
            // Works on the controller lists directly; a null source throws NullReferenceException
            // when its field is read.
            StationInfoCommon.MergeRuntime(m_controllers, source.m_controllers);
        }

        public override Version GetVersion()
        {
            return new Version(1, 0);
        }

        public override void OnSerialize(XmlNode node)
        {
            Xml_Helper.AddValue(node, "Used", m_used);
            Xml_Helper.AddListOfObjects(node, "Controllers", m_controllers);
            Xml_Helper.AddValue(node, "ExpireInterval", m_expireInterval);
            Xml_Helper.AddValue(node, "MaxCallTime", m_maxCallTime);
            Xml_Helper.AddValue(node, "HangTimePrivate", m_hangTimePrivate);
            Xml_Helper.AddValue(node, "TXTimeout", m_txTimeout);
            Xml_Helper.AddValue(node, "MobileUpdateItemCount", this.MobileUpdateItemCount);
        }

        /// <summary>
        /// Only major version 1 is read; any other major throws ArgumentException.
        /// </summary>
        public override void OnDeserialize(XmlNode node, Version version)
        {
            switch (version.Major)
            {
                case 1:
                    LoadV1(node);
                    break;
                default:
                    throw new ArgumentException(String.Format(Properties.Resources.exc_unknownConfFile, "GetType"));
            }
        }

        private void LoadV1(XmlNode node)
        {
            m_used = Xml_Helper.GetSimpleValueBool(node, "Used", m_used);
            // The loaded controllers are copied into a new list, replacing the previous one rather
            // than merging with it.
            m_controllers = new List<ControllerConfig>(
                Xml_Helper.GetListXmlObjects<ControllerConfig>(node, "Controllers"));
            m_expireInterval = Xml_Helper.GetSimpleValueInt(node, "ExpireInterval", m_expireInterval);
            m_maxCallTime = Xml_Helper.GetSimpleValueTimeSpan(node, "MaxCallTime", m_maxCallTime);
            m_hangTimePrivate = Xml_Helper.GetSimpleValueInt(node, "HangTimePrivate", m_hangTimePrivate);
            // The field is assigned directly, so a nonzero timeout under 15 seconds read from XML
            // is kept without the 15-second floor.
            m_txTimeout = Xml_Helper.GetSimpleValueTimeSpan(node, "TXTimeout", m_txTimeout);
            this.MobileUpdateItemCount = Xml_Helper.GetSimpleValueInt(node, "MobileUpdateItemCount", MobileUpdateItemCount);
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(Used);
            // Cast throws at run time if any controller does not implement ISerializableObject.
            writer.ExWrite(Controllers?.Cast<ISerializableObject>().ToList());
            writer.Write(ExpireInterval);
            writer.ExWrite(MaxCallTime);
            writer.Write(HangTimePrivate);
            writer.ExWrite(TxTimeout);
            writer.Write(MobileUpdateItemCount);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            Used = reader.ReadBoolean();
            // Assigned to the field, replacing the list instance like the XML path does.
            m_controllers = reader.ExReadList<ControllerConfig>();
            ExpireInterval = reader.ReadInt32();
            MaxCallTime = reader.ExReadTimeSpan();
            HangTimePrivate = reader.ReadInt32();
            // Goes through the TxTimeout setter, so a short stored timeout is raised to 15 seconds
            // here, unlike the XML path.
            TxTimeout = reader.ExReadTimeSpan();
            MobileUpdateItemCount = reader.ReadInt32();
        }

        public override bool Equals(object obj)
        {
            if (!base.Equals(obj))
                return false;

            var mobile = obj as MobileConfig;
            if (mobile == null)
                return false;

            if (Used != mobile.Used)
                return false;

            // Controllers are compared with the base helper EqualsList; all scalar fields,
            // including MobileUpdateItemCount, are compared after that.
            if (!EqualsList(Controllers, mobile.Controllers))
                return false;

            if(ExpireInterval != mobile.ExpireInterval)
                return false;

            if(MaxCallTime != mobile.MaxCallTime)
                return false;

            if(HangTimePrivate != mobile.HangTimePrivate)
                return false;

            if(TxTimeout != mobile.TxTimeout)
                return false;

            if(MobileUpdateItemCount != mobile.MobileUpdateItemCount)
                return false;

            return true;
        }
    }
}
