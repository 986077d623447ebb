/*
 * Wraps a HealthServerConfig so that it can be stored and compared as a configuration of the
 * Health type. XML writes it under a Server element and reads it back according to the stored
 * version. The binary form hands the stream straight to the server object, and Equals compares
 * that object after the base check.
 */
using System;
using System.IO;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Health.Config;
using GALVETIX.Health.Utility.Serialization;
using GALVETIX.Watch.Objects.Config.Base;


namespace GALVETIX.Watch.Objects.Config.Health
{
    /// <summary>
    /// Конфигурация Health
    /// </summary>
    public class ConfigHealth : ConfigBase
    {
        /// <summary>
        /// Тип конфигурационного файла
        /// </summary>
        public override ConfigType Type => ConfigType.Health;

        /// <summary>
        /// Получение версии конфигурации для сериализации
        /// </summary>
        /// <returns></returns>
        public override Version GetVersion()
        {
            // Only 1.1 is ever reported, which is the layout that DeserializeV1_1 reads.
            switch (Type)
            {
                default:
                    return new Version(1, 1);
            }
        }

        public HealthServerConfig ServerConfig = new HealthServerConfig();

        public ConfigHealth()
        { }

        /// <summary>
        /// Does not chain to the parameterless constructor, but the field initializer has already
        /// created ServerConfig before DeserializeXml runs.
        /// </summary>
        public ConfigHealth(string xml)
        {
            DeserializeXml(xml);
        }

        public override void OnSerialize(XmlNode node)
        {
            Xml_Helper.AddValue(node, "Server", ServerConfig, (config, s) => config.SerializeXml(s));
        }

        public override void OnDeserialize(XmlNode node, Version version)
        {
            // Major-0 data is ignored, and the default server settings stay.
            if (version.Major == 0)
                return;

            if (version.Major == 1)
            {
                switch (version.Minor)
                {
                    case 0:
                        // Both casts require node to be an XmlElement; any other node type throws
                        // InvalidCastException.
                        DeserializeV1((XmlElement)node); break;
                    case 1:
                        DeserializeV1_1((XmlElement)node); break;
                    default:
                        // An unknown minor, or any major other than 0 or 1 below, throws
                        // InvalidOperationException without a message.
                        throw new InvalidOperationException();
                }

                return;
            }

            throw new InvalidOperationException();
        }

        /// <summary>
        /// Fills the existing ServerConfig in place and leaves it unchanged when no Server element
        /// is found.
        /// </summary>
        private void DeserializeV1(XmlElement node)
        {
            var server = Xml_Helper.FindElement(node, "Server");
            if (server != null)
                ServerConfig.Deserialize(server);
        }

        private void DeserializeV1_1(XmlElement node)
        {
            // Replaces ServerConfig with a new object, built either from the Server element or by
            // the parameterless factory.
            ServerConfig = Xml_Helper.GetObject(node, "Server", element => new HealthServerConfig(element), () => new HealthServerConfig());
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            ServerConfig.Serialize(writer);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            ServerConfig.Deserialize(reader);
        }

        public override bool Equals(object obj)
        {
            if (!base.Equals(obj))
                return false;
            var config = obj as ConfigHealth;
            if (config == null)
                return false;
            // The static object.Equals handles a null ServerConfig on either side before it calls
            // the instance Equals.
            return Equals(ServerConfig, config.ServerConfig);
        }
    }
}
