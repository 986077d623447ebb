/*
 * Holds a health client's connection and subscription settings and writes them two ways: as named
 * XML values through HealthXml_Helper under the version from GetVersion, and as a binary block
 * whose field order Serialize and Deserialize must share. Equals compares every field, and
 * GetHashCode mixes the address and port.
 */
using System;
using System.IO;
using System.Xml;
using GALVETIX.Health.Utility.Serialization;

namespace GALVETIX.Health.Config
{
    /// <summary>
    /// Where a health client connects and what it subscribes to. Kept as XML (with a version
    /// stamp) in the system configuration and as a binary block when the configuration is sent.
    /// </summary>
    public class HealthClientConfig : BaseConfigItem, ISerializeBin
    {
        /// <summary>
        /// These initializers are the values of a new object; OnDeserialize passes each field's
        /// current value to the helper as its last argument.
        /// </summary>
        public bool Enabled = true;
        public string Address = "127.0.0.1";
        public int Port = Constants.C_DEFAULT_HEALTH_PORT;
        public bool EncryptData = true;
        public bool SubscribeHealthData = true;
        public TimeSpan IntervalHealthData = TimeSpan.FromSeconds(10);

        public HealthClientConfig() { }

        /// <summary>
        /// An XmlElement selects an inherited Deserialize overload, not the BinaryReader one below.
        /// </summary>
        public HealthClientConfig(XmlElement node)
        {
            Deserialize(node);
        }

        public override Version GetVersion()
        {
            return new Version(1, 0);
        }

        public override void OnSerialize(XmlNode node)
        {
            HealthXml_Helper.AddValue(node, "Enabled", Enabled);
            HealthXml_Helper.AddValue(node, "Address", Address);
            HealthXml_Helper.AddValue(node, "Port", Port);
            HealthXml_Helper.AddValue(node, "EncryptData", EncryptData);
            HealthXml_Helper.AddValue(node, "SubscribeHealthData", SubscribeHealthData);
            HealthXml_Helper.AddValue(node, "IntervalHealthData", IntervalHealthData);
        }

        public override void OnDeserialize(XmlNode node, Version version)
        {
            Enabled = HealthXml_Helper.GetSimpleValueBool(node, "Enabled", Enabled);
            Address = HealthXml_Helper.GetValueStr(node, "Address", Address);
            Port = HealthXml_Helper.GetSimpleValueInt(node, "Port", Port);
            EncryptData = HealthXml_Helper.GetSimpleValueBool(node, "EncryptData", EncryptData);
            SubscribeHealthData = HealthXml_Helper.GetSimpleValueBool(node, "SubscribeHealthData", SubscribeHealthData);
            IntervalHealthData = HealthXml_Helper.GetSimpleValueTimeSpan(node, "IntervalHealthData", IntervalHealthData);
        }

        /// <summary>
        /// Binary layout: the version string, then the fields in declaration order.
        /// </summary>
        public void Serialize(BinaryWriter w)
        {
            w.Write(GetVersion().ToString());
            w.Write(Enabled);
            // A null address is written as an empty string, so it reads back as empty.
            w.Write(Address ?? string.Empty);
            w.Write(Port);
            w.Write(EncryptData);
            w.Write(SubscribeHealthData);
            // The interval goes out as its tick count; the 10 second default is 100,000,000 ticks.
            w.Write(IntervalHealthData.Ticks);
        }

        public void Deserialize(BinaryReader r)
        {
            // Reads must follow the write order of Serialize exactly: one out of place shifts
            // every later value. The version string is parsed, but the layout does not change with
            // it.
            var version = new Version(r.ReadString());
            Enabled = r.ReadBoolean();
            Address = r.ReadString();
            Port = r.ReadInt32();
            EncryptData = r.ReadBoolean();
            SubscribeHealthData = r.ReadBoolean();
            IntervalHealthData = TimeSpan.FromTicks(r.ReadInt64());
        }

        public override bool Equals(object obj)
        {
            return obj is HealthClientConfig other &&
                   Enabled == other.Enabled &&
                   Address == other.Address &&
                   Port == other.Port &&
                   EncryptData == other.EncryptData &&
                   SubscribeHealthData == other.SubscribeHealthData &&
                   IntervalHealthData == other.IntervalHealthData;
        }

        public override int GetHashCode()
        {
            // Only fields that Equals also compares are mixed in, so equal objects hash alike; a
            // null address counts as 0, giving just the port.
            return ((Address?.GetHashCode() ?? 0) * 397) ^ Port;
        }
    }
}
