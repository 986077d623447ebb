/*
 * Wraps a StationIOConfig as a config object, delegating both the XML and binary content to it
 * after the shared header.
 */
using System;
using System.IO;
using System.Xml;
using GALVETIX.Shared.Status;
using GALVETIX.Time;

namespace GALVETIX.Watch.Objects.Config.Base
{
    public class ConfigStationIO : ConfigBase
    {
        public StationIOConfig Config { get; set; } = new StationIOConfig();
        public override ConfigType Type => ConfigType.StationIo;

        #region Ctroe

        /// <summary>
        /// Goes through the base reader constructor; the Config initializer has already run by
        /// then, so the data is read into a live instance.
        /// </summary>
        public ConfigStationIO(BinaryReader reader) : base(reader)
        {
        }

        public ConfigStationIO()
        {
        }
        #endregion

        public override Version GetVersion()
        {
            // Written into the XML header; OnDeserialize accepts only major versions 0 and 1.
            return new Version(1, 0);
        }

        public override void OnSerialize(System.Xml.XmlNode node)
        {
            // The cast assumes the node is an element, which is what Serialize and SerializeXml
            // pass.
            Config.Serialize((XmlElement) node);
        }

        public override void OnDeserialize(System.Xml.XmlNode node, Version version)
        {
            // Major 0 covers XML without a Version element, which Deserialize defaults to 0.0; any
            // major above 1 throws InvalidOperationException.
            switch (version.Major)
            {
                case 0:
                case 1:
                    DeserializeV1(node);
                    break;
                    
                default: throw new InvalidOperationException();
            }
        }

        private void DeserializeV1(XmlNode node)
        {
            Config.Deserialize((XmlElement) node);
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            Config.Serialize(writer);
        }
        protected override void OnDeserialize(BinaryReader reader)
        {
            Config.Deserialize(reader);
        }

        public override bool Equals(object obj)
        {
            if (!base.Equals(obj)) return false;

            if (obj is not ConfigStationIO config) return false;
            // Uses static object.Equals, so two null Configs match; otherwise StationIOConfig's
            // own Equals decides.
            if (!Equals(Config, config.Config)) return false;

            return true;
        }
    }
}
