/*
 * Base for monitored configs that adds a name, host, port, monitoring level and a Used flag on top
 * of ConfigBaseWithLLC. Each field is appended after the base class's fields in both the XML and
 * binary forms. When an element is missing, the XML reader keeps the current value for Host, Port,
 * ML and Used. IsEnabled is mapped onto Used, so the header's enabled flag and Used always hold
 * the same value.
 */
using System;
using System.IO;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Status;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Commands;

namespace GALVETIX.Watch.Objects.Config.Base
{
    public abstract class ConfigBaseWatch : ConfigBaseWithLLC
    {
        public string Name;

        /// <summary>
        /// The header writes IsEnbl and this class writes Used, so the flag is stored twice. When
        /// reading XML, Used is read after IsEnbl and a present Used element wins: IsEnbl=true with
        /// Used=false ends up disabled.
        /// </summary>
        public override bool IsEnabled
        {
            get => Used;
            set => Used = value;
        }

        public bool Used { get; set; } = true;


        public MonitoringLevel MonitoringLevel { get; set; }

        public string Hostname;

        public int Port;


        protected ConfigBaseWatch() { }

        protected ConfigBaseWatch(Guid id, string name,
            string hostname, int port, MonitoringLevel monitoringLevel,
            double? latitude, double? longitude, string color,
            DateTimeEx created
            )
            : base(id, latitude, longitude, color, created)
        {
            Name = name;
            MonitoringLevel = monitoringLevel;

            Hostname = hostname;
            Port = port;
        }


        protected ConfigBaseWatch(XmlElement node) : base(node) { }




        public override void OnSerialize(System.Xml.XmlNode node)
        {
            base.OnSerialize(node);

            Xml_Helper.AddValue(node, "Name", Name);
            Xml_Helper.AddValue(node, "Used", Used);

            Xml_Helper.AddValue(node, "ML", (int)MonitoringLevel);

            Xml_Helper.AddValue(node, "Host", Hostname);
            Xml_Helper.AddValue(node, "Port", Port);
        }

        public override void OnSerialize2(XmlDocument doc, XmlNode node)
        {
            base.OnSerialize2(doc, node);

            Xml_Helper2.AddValue(doc, node, "Name", Name);
            Xml_Helper2.AddValue(doc, node, "Used", Used);

            Xml_Helper2.AddValue(doc, node, "ML", (int)MonitoringLevel);

            Xml_Helper2.AddValue(doc, node, "Host", Hostname);
            Xml_Helper2.AddValue(doc, node, "Port", Port);
        }

        public override void OnDeserialize(System.Xml.XmlNode node, Version version)
        {
            base.OnDeserialize(node, version);

            Name = Xml_Helper.GetValueStr(node, "Name");
            // Defaulting to the current Used keeps the value read from IsEnbl when there is no
            // Used element.
            Used = Xml_Helper.GetSimpleValueBool(node, "Used", Used);

            MonitoringLevel = (MonitoringLevel)Xml_Helper.GetSimpleValueInt(node, "ML", (int)MonitoringLevel);

            Hostname = Xml_Helper.GetValueStr(node, "Host", Hostname);
            Port = Xml_Helper.GetSimpleValueInt(node, "Port", Port);
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            base.OnSerialize(writer);

            writer.ExWrite(Name);
            writer.Write(Used);

            writer.Write((int)MonitoringLevel);

            writer.ExWrite(Hostname);
            writer.Write(Port);
        }

        /// <summary>
        /// Must read in exactly the order OnSerialize(BinaryWriter) writes: base fields, Name,
        /// Used, ML, Host, Port.
        /// </summary>
        protected override void OnDeserialize(BinaryReader reader)
        {
            base.OnDeserialize(reader);

            Name = reader.ExReadString();
            Used = reader.ReadBoolean();

            MonitoringLevel = (MonitoringLevel)reader.ReadInt32();

            Hostname = reader.ExReadString();
            Port = reader.ReadInt32();
        }

        /// <summary>
        /// Adds this class's five fields to the base comparison; Name and Hostname compare as
        /// strings by value.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!base.Equals(obj)) return false;
            if (obj is not ConfigBaseWatch configBaseWatch) return false;
            if (Name != configBaseWatch.Name) return false;
            if (Used != configBaseWatch.Used) return false;
            if (MonitoringLevel != configBaseWatch.MonitoringLevel) return false;
            if (Hostname != configBaseWatch.Hostname) return false;
            if (Port != configBaseWatch.Port) return false;

            return true;
        }
    }
}
