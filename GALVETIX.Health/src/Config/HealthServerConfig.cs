/*
 * Holds the health server's listening and self-report settings and writes them two ways: as named
 * XML values through HealthXml_Helper under the version from GetVersion, and as a binary block.
 * Serialize and Deserialize must keep the same field order, and a new field has to be added to
 * both, to both XML methods and to Equals.
 */
using System;
using System.IO;
using System.Xml;
using GALVETIX.Health.Utility.Serialization;

namespace GALVETIX.Health.Config
{
    /// <summary>
    /// How the health server listens and what it reports about itself: its port, the number of
    /// clients, its names, and whether it checks its database (with a command timeout in seconds).
    /// </summary>
    public class HealthServerConfig : BaseConfigItem, ISerializeBin
    {
        public bool Enabled = true;
        public int Port = Constants.C_DEFAULT_HEALTH_PORT;
        public int MaxClients = Constants.C_DEFAULT_HEALTH_CLIENTS_COUNT;
        public bool EncryptData = true;
        /// <summary>
        /// The names start empty rather than null; a null set later is still written to the binary
        /// block as an empty string.
        /// </summary>
        public string Name = "";
        public string AppName = "";
        public string InstanceName = "";
        public bool CheckSql;
        /// <summary>
        /// The SQL command timeout in seconds, 30 on a new object.
        /// </summary>
        public int SqlCmdTimeout = 30;

        public HealthServerConfig() { }

        public HealthServerConfig(XmlElement node)
        {
            // An XmlElement selects an inherited Deserialize overload, not the BinaryReader one
            // below.
            Deserialize(node);
        }

        public override Version GetVersion()
        {
            return new Version(1, 0);
        }

        /// <summary>
        /// Each value is stored under the name of its field, and OnDeserialize reads the same names
        /// back; renaming one on a single side breaks the pairing.
        /// </summary>
        public override void OnSerialize(XmlNode node)
        {
            HealthXml_Helper.AddValue(node, "Enabled", Enabled);
            HealthXml_Helper.AddValue(node, "Port", Port);
            HealthXml_Helper.AddValue(node, "MaxClients", MaxClients);
            HealthXml_Helper.AddValue(node, "EncryptData", EncryptData);
            HealthXml_Helper.AddValue(node, "Name", Name);
            HealthXml_Helper.AddValue(node, "AppName", AppName);
            HealthXml_Helper.AddValue(node, "InstanceName", InstanceName);
            HealthXml_Helper.AddValue(node, "CheckSql", CheckSql);
            HealthXml_Helper.AddValue(node, "SqlCmdTimeout", SqlCmdTimeout);
        }

        public override void OnDeserialize(XmlNode node, Version version)
        {
            Enabled = HealthXml_Helper.GetSimpleValueBool(node, "Enabled", Enabled);
            Port = HealthXml_Helper.GetSimpleValueInt(node, "Port", Port);
            MaxClients = HealthXml_Helper.GetSimpleValueInt(node, "MaxClients", MaxClients);
            EncryptData = HealthXml_Helper.GetSimpleValueBool(node, "EncryptData", EncryptData);
            Name = HealthXml_Helper.GetValueStr(node, "Name", Name);
            AppName = HealthXml_Helper.GetValueStr(node, "AppName", AppName);
            InstanceName = HealthXml_Helper.GetValueStr(node, "InstanceName", InstanceName);
            CheckSql = HealthXml_Helper.GetSimpleValueBool(node, "CheckSql", CheckSql);
            SqlCmdTimeout = HealthXml_Helper.GetSimpleValueInt(node, "SqlCmdTimeout", SqlCmdTimeout);
        }

        /// <summary>
        /// Binary layout: the version string, then the fields in declaration order.
        /// </summary>
        public void Serialize(BinaryWriter w)
        {
            w.Write(GetVersion().ToString());
            w.Write(Enabled);
            w.Write(Port);
            w.Write(MaxClients);
            w.Write(EncryptData);
            w.Write(Name ?? string.Empty);
            w.Write(AppName ?? string.Empty);
            w.Write(InstanceName ?? string.Empty);
            w.Write(CheckSql);
            w.Write(SqlCmdTimeout);
        }

        public void Deserialize(BinaryReader r)
        {
            // Reads follow the write order of Serialize exactly, with Int32 for the port, client
            // count and timeout; one read out of place shifts every later value. The version is
            // parsed, but the layout does not vary with it.
            var version = new Version(r.ReadString());
            Enabled = r.ReadBoolean();
            Port = r.ReadInt32();
            MaxClients = r.ReadInt32();
            EncryptData = r.ReadBoolean();
            Name = r.ReadString();
            AppName = r.ReadString();
            InstanceName = r.ReadString();
            CheckSql = r.ReadBoolean();
            SqlCmdTimeout = r.ReadInt32();
        }

        public override bool Equals(object obj)
        {
            // Strings are compared with ==, which is ordinal and case-sensitive.
            return obj is HealthServerConfig other &&
                   Enabled == other.Enabled &&
                   Port == other.Port &&
                   MaxClients == other.MaxClients &&
                   EncryptData == other.EncryptData &&
                   Name == other.Name &&
                   AppName == other.AppName &&
                   InstanceName == other.InstanceName &&
                   CheckSql == other.CheckSql &&
                   SqlCmdTimeout == other.SqlCmdTimeout;
        }

        public override int GetHashCode()
        {
            // Name and Port are both compared by Equals, so equal objects hash alike; with a null
            // name the hash is just the port.
            return ((Name?.GetHashCode() ?? 0) * 397) ^ Port;
        }
    }
}
