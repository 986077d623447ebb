/*
 * Holds one data-type entry (an enabled flag, a protocol and a port) and persists it either as XML
 * child values or as a fixed binary record, through the ConfigBase serialization hooks. Only XML
 * version 1 can be read, and Equals adds the three fields to the base comparison.
 */
using GALVETIX.Common.Helpers;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Properties;
using System;
using System.IO;
using System.Xml;

namespace GALVETIX.Watch.Objects.Config
{
    public class ConfigDataTypeItem : ConfigBase
    {
        public override ConfigType Type => ConfigType.DataTypeItem;

        public override Version GetVersion() { return new Version(1, 0); }

        public bool Enabled { get; set; }
        public DataTypeProtocol Protocol { get; set; } = DataTypeProtocol.Unset;
        public int Port { get; set; }

        public ConfigDataTypeItem( ) { }
        public ConfigDataTypeItem(bool enabled, DataTypeProtocol protocol, int port)
        {
            Enabled = enabled;
            Protocol = protocol;
            Port = port;
        }

        public override void OnSerialize(XmlNode node)
        {
            // The flag is stored under the XML name "Used", not "Enabled", and OnDeserialize reads
            // that same name, so both must change together or existing files lose the flag.
            Xml_Helper.AddValue(node, "Used", Enabled);
            Xml_Helper.AddValue(node, nameof(Protocol), Protocol);
            Xml_Helper.AddValue(node, nameof(Port), Port);
        }

        /// <summary>
        /// Missing values fall back as follows: the flag to false, the protocol to Unset, and the
        /// port to its current value, which is 0 on a freshly constructed item.
        /// </summary>
        public override void OnDeserialize(XmlNode node, Version version)
        {
            if (version.Major == 1)
            {
                Enabled = Xml_Helper.GetSimpleValueBool(node, "Used", false);
                Protocol = Xml_Helper.GetValueEnum(node, nameof(Protocol), DataTypeProtocol.Unset);
                Port = Xml_Helper.GetSimpleValueInt(node, nameof(Port), Port);
            }
            else
            {
                // Any major version other than 1 stops loading with an ArgumentException instead
                // of guessing at a layout.
                throw new ArgumentException(string.Format(Resources.exc_unknownConfFile, "GetType"));
            }
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            // Fields carry no names or lengths, so OnDeserialize must read them in exactly this
            // order: bool, protocol as int, port as int.
            writer.Write(Enabled);
            writer.Write((int)Protocol);
            writer.Write(Port);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            Enabled = reader.ReadBoolean();
            // The integer is cast back without a range check, so an unknown number becomes an enum
            // value with no named member.
            Protocol = (DataTypeProtocol)reader.ReadInt32();
            Port = reader.ReadInt32();
        }

        public override bool Equals(object obj)
        {
            if (!base.Equals(obj))
                return false;

            if (!(obj is ConfigDataTypeItem config))
                return false;

            if (Enabled != config.Enabled)
                return false;
            if (Protocol != config.Protocol)
                return false;
            if (Port != config.Port)
                return false;

            return true;
        }

    }


}
