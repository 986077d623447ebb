/*
 * Describes a presence-notifier setup: whether it is used, which PnMode it runs in, and a list of
 * endpoints, each a hostname, remote port, local port and WatchKey id. It can be built empty, from
 * an XML element, or from a ConfigCapMaxTc, and is written and read both as XML and in a binary
 * form. XML writes each endpoint as its own small document through a callback, and the reader
 * accepts only version 1.0 and rebuilds the list from those entries. The binary path writes the
 * base fields first, then its own fields in a fixed order that the reader mirrors.
 */
using GALVETIX.Common.Helpers;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Linq;
using GALVETIX.Common.Interfaces;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.Config.PresenceNotifier
{
    public class ConfigPresenceNotifier : ConfigBaseWithGuidF
    {
        #region Config Elements

        /// <summary>
        /// These initial values also act as the defaults when XML reading finds no Used or Mode
        /// element.
        /// </summary>
        public bool Used = true;
        public PnMode Mode = PnMode.MGW;

        /// <summary>
        /// The tuple field names exist only in code; the XML form uses its own element names and
        /// the binary form relies on write order.
        /// </summary>
        public List<(string hostname,
                     int portRemote,
                     int portLocal,
                     WatchKey id)> Endpoints = new List<(string hostname,
                                                                 int portRemote,
                                                                 int portLocal,
                                                                 WatchKey id)>();

        #endregion

        #region Config methods

        public override ConfigType Type => ConfigType.PresenceNotifier;
        public override Version GetVersion() => new Version(1, 0);
        public override Guid Guid { get; set; }

        #endregion

        #region constructors

        public ConfigPresenceNotifier() : base() { }

        /// <summary>
        /// Field initializers run before Deserialize, so absent XML elements leave Used true and
        /// Mode MGW.
        /// </summary>
        public ConfigPresenceNotifier(XmlElement node) : this()
        {
            Deserialize(node);
        }
        /// <summary>
        /// Builds a single MGW endpoint from the CapMax host and port, with local port 0 and the
        /// source config's id.
        /// </summary>
        public ConfigPresenceNotifier(ConfigCapMaxTc cfg) : this()
        {
            Mode = PnMode.MGW;
            Endpoints.Add((cfg.HostName, cfg.Port, 0, cfg.Id));
        }

        #endregion

        #region Serialization

        public override void OnSerialize(XmlNode node)
        {
            Xml_Helper.AddValue(node, nameof(Used), Used);
            Xml_Helper.AddValue(node, nameof(Mode), Mode);
            // Each endpoint becomes a separate XmlDocument whose root is named by s and holds
            // Hostname, PortRemote, PortLocal and the id under NameId; the callback returns it as
            // serialized text.
            Xml_Helper.AddListOfObjects(node, nameof(Endpoints), Endpoints, (s, item) => 
            {
                var xmlDoc = new XmlDocument();
                var config = xmlDoc.CreateElement(s);
                xmlDoc.AppendChild(config);
                Xml_Helper.AddValue(config, "Hostname", item.hostname);
                Xml_Helper.AddValue(config, "PortRemote", item.portRemote);
                Xml_Helper.AddValue(config, "PortLocal", item.portLocal);
                Xml_Helper.AddValue(config, NameId, item.id);
                return xmlDoc.SerializeXml();
            });
        }
        public override void OnDeserialize(XmlNode node, Version version)
        {
            // Versions are dispatched in two steps, major here and minor in OnDeserializeV1, so a
            // 1.1 file still throws.
            if (version.Major == 1)
            {  
                OnDeserializeV1(node, version.Minor);
                return;
            }

            throw new ArgumentException(string.Format(Resources.exc_unknownConfFile, nameof(GetType)));
        }

        private void OnDeserializeV1(XmlNode node, int versionMinor)
        {
            if (versionMinor == 0)
            {
                OnDeserializeV1_0(node);
                return;
            }

            throw new ArgumentException(string.Format(Resources.exc_unknownConfFile, nameof(GetType)));
        }

        private void OnDeserializeV1_0(XmlNode node)
        {
            Used = Xml_Helper.GetSimpleValueBool(node, nameof(Used), Used);
            Mode = Xml_Helper.GetValueEnum(node, nameof(Mode), Mode);
            // The endpoint list is replaced, not merged; each entry string is parsed back into a
            // document and read from its root element.
            Endpoints = Xml_Helper.GetValuesObjectList(node, nameof(Endpoints), xml =>
            {
                var xmlNode = Xml_Helper.LoadXmlDocum(xml).FirstChild; ;
                var hostname = Xml_Helper.GetValueStr(xmlNode, "Hostname");
                // Missing ports fall back to 3000 remote and 0 local, and a missing id to
                // WatchKey.Null.
                var portRemote = Xml_Helper.GetSimpleValueInt(xmlNode, "PortRemote", 3000);
                var portLocal = Xml_Helper.GetSimpleValueInt(xmlNode, "PortLocal", 0);
                var id = Xml_Helper.GetXmlObjectOrDefault(xmlNode, NameId, () => WatchKey.Null);
                return (hostname, portRemote, portLocal, id);
            }).ToList();
        } 
        #endregion

        #region Binary Serialize

        protected override void OnSerialize(BinaryWriter writer)
        {
            // Base fields go first, and the rest must follow in the order the reader expects:
            // Used, Mode as an int, the endpoint count, then hostname, remote port, local port and
            // id for each endpoint.
            base.OnSerialize(writer);

            writer.Write(Used);
            // Mode is stored by its numeric value (Deprecated 0, DDMS 1, MGW 2), so reordering the
            // enum would change how stored data is read back.
            writer.Write((int)Mode);
            // Items are written only when ExWriteCount returns true, and the reader loops only
            // when ExReadCount does, which keeps both sides in step.
            if (writer.ExWriteCount(Endpoints?.Count))
            {
                foreach (var item in Endpoints)
                {
                    writer.ExWrite(item.hostname);
                    writer.Write(item.portRemote);
                    writer.Write(item.portLocal);
                    item.id.Serialize(writer);
                }
            }
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            base.OnDeserialize(reader);

            Used = reader.ReadBoolean();
            Mode = (PnMode)reader.ReadInt32();
            // When ExReadCount returns false, Endpoints keeps its current contents rather than
            // being cleared.
            if (reader.ExReadCount(out var count))
            {
                Endpoints = new List<(string hostname, int portRemote, int portLocal, WatchKey id)>(count);
                for (int i = 0; i < count; i++)
                {
                    var hostname = reader.ExReadString();
                    var portRemote = reader.ReadInt32();
                    var portLocal = reader.ReadInt32();
                    var keyReplicatorId = new WatchKey();
                    keyReplicatorId.Deserialize(reader);
                    Endpoints.Add((hostname, portRemote, portLocal, keyReplicatorId));
                }
            }
        }

        #endregion

        #region enum

        public enum PnMode
        {
            Deprecated,
            DDMS,
            MGW
        }

        #endregion

        #region Equitable

        public override bool Equals(object obj)
        {
            if (!base.Equals(obj))
                return false;

            if (!(obj is ConfigPresenceNotifier c2))
                return false;
            if (Used != c2.Used)
                return false;
            if (Mode != c2.Mode)
                return false;
            // Endpoint lists are compared through EqualsList, after the cheaper scalar checks have
            // passed.
            if (!EqualsList(Endpoints, c2.Endpoints))
                return false;
            return true;
        }

        #endregion
    }  
}
