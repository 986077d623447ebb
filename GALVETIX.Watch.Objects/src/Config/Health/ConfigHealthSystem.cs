/*
 * Holds the settings of one health-system entry (an enterprise name, a health-data flag, an app
 * type and a nested client config) and moves them to and from XML and binary streams. XML reading
 * dispatches on the stored version to one reader each for formats 1.0, 1.1 and 1.2. The XML
 * writers emit the same keys the 1.2 reader looks for, matching the version GetVersion reports.
 * The binary writer and reader must handle fields in exactly the same order, after the base
 * class's part. MergedItem is the record the 1.1 reader builds for each Merged entry.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Health;
using GALVETIX.Health.Model.Config;
using GALVETIX.Health.Utility.Serialization;
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Status;
using GALVETIX.Tree.Model;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config.Visitors;
using GALVETIX.Watch.Objects.Properties;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Config.Health;
using GALVETIX.Health.Config;

namespace GALVETIX.Watch.Objects.Config.Health
{
    public class ConfigHealthSystem : ConfigBaseWithLLC
    {
        /// <summary>
        /// Starts with the enterprise default port; the XML readers replace it only when a
        /// ClientConfig element is found, so a document without one keeps this port.
        /// </summary>
        public HealthClientConfig ClientConfig = new HealthClientConfig
        {
            Port = Constants.C_DEFAULT_HEALTH_PORT_ENTERPRISE,
        };

        public override ConfigType Type => ConfigType.HealthSystem;

        /// <summary>
        /// The readers pass this field's current value as their fallback, so a document lacking
        /// AllowHealthData leaves it true on a fresh instance.
        /// </summary>
        public bool AllowHealthData = true;

        /// <summary>
        /// Read back with the current value as fallback, so a missing AppType keeps EnterprisePlus
        /// on a fresh instance.
        /// </summary>
        public HealthAppType AppType = HealthAppType.EnterprisePlus;

        /// <summary>
        /// OnDeserialize accepts major 0 and major 1 with minors 0 to 2, so raising this version
        /// needs a matching branch there.
        /// </summary>
        public override Version GetVersion()
        {
            return new Version(1, 2);
        }

        public override void Accept(Func<IConfigVisitor> f)
        {
            // The base part is visited first; f is called again for this visit, so which visitor
            // instance each call gets is up to the factory.
            base.Accept(f);
            f().Visit(this);
        }


        public string EnterpriseName { get; set; }


        #region serialization: Xml

        public override void OnSerialize(XmlNode node)
        {
            // The base fields are written before this class's values, and the ClientConfig element
            // is appended last as a child of node.
            base.OnSerialize(node);

            Xml_Helper.AddValue(node, NameId, Id);
            Xml_Helper.AddValue(node, "EnterpriseName", EnterpriseName);
            Xml_Helper.AddValue(node, "AllowHealthData", AllowHealthData);
            Xml_Helper.AddValue(node, "AppType", (int)AppType);

            var elmClientConfig = node.OwnerDocument.CreateElement("ClientConfig");
            ClientConfig.Serialize(elmClientConfig);
            node.AppendChild(elmClientConfig);
        }

        public override void OnSerialize2(XmlDocument doc, XmlNode node)
        {
            // Writes the same content as OnSerialize(XmlNode), only through Xml_Helper2, which is
            // also handed the document.
            base.OnSerialize2(doc, node);

            Xml_Helper2.AddValue(doc, node, NameId, Id);
            Xml_Helper2.AddValue(doc, node, "EnterpriseName", EnterpriseName);
            Xml_Helper2.AddValue(doc, node, "AllowHealthData", AllowHealthData);
            Xml_Helper2.AddValue(doc, node, "AppType", (int)AppType);

            var elmClientConfig = node.OwnerDocument.CreateElement("ClientConfig");
            ClientConfig.Serialize(elmClientConfig);
            node.AppendChild(elmClientConfig);
        }

        public override void OnDeserialize(XmlNode node, Version version)
        {
            switch (version.Major)
            {
                // Major 0 reads nothing, so every field keeps its current value.
                case 0:
                    break;
                case 1:
                    DeserializeV1((XmlElement)node, version);
                    break;
                default:
                    // Any major above 1 stops loading with an ArgumentException.
                    throw new ArgumentException(string.Format(Resources.exc_unknownConfFile, nameof(GetType)));
            }
        }

        private void DeserializeV1(XmlElement node, Version version)
        {
            // A minor above 2 under major 1 throws just as an unknown major does.
            switch (version.Minor)
            {
                case 0:
                    DeserializeV1_0(node);
                    break;
                case 1:
                    DeserializeV1_1(node);
                    break;
                case 2:
                    DeserializeV1_2(node, version);
                    break;
                default:
                    throw new ArgumentException(string.Format(Resources.exc_unknownConfFile, nameof(GetType)));
            }
        }

        /// <summary>
        /// Format 1.0 reads all fields itself, including Created, Latitude and Longitude, and does
        /// not call the base reader.
        /// </summary>
        private void DeserializeV1_0(XmlElement node)
        {
            // A missing id falls back to a fresh Guid, and a stored Guid.Empty is also swapped for
            // a fresh one below, so the key is never built from Guid.Empty.
            var id = Xml_Helper.GetSimpleValueGuid(node, NameId, Guid.NewGuid());
            if (id == Guid.Empty)
                id = Guid.NewGuid();
            Id = WatchKey.FromGuid(id);
            EnterpriseName = Xml_Helper.GetValueStr(node, "EnterpriseName");
            // A missing creation time falls back to the current time at load.
            Created = Xml_Helper.GetSimpleValueDateTime(node, NameCreated, DateTimeEx.Now);
            AllowHealthData = Xml_Helper.GetSimpleValueBool(node, "AllowHealthData", AllowHealthData);
            // The stored integer is cast without a range check, so a number outside HealthAppType
            // is kept as is.
            AppType = (HealthAppType)Xml_Helper.GetSimpleValueInt(node, "AppType", (int)AppType);
            Latitude = Xml_Helper.GetValueDouble(node, NameLatitude);
            Longitude = Xml_Helper.GetValueDouble(node, NameLongitude);

            var elmClientConfig = Xml_Helper.FindElement(node, "ClientConfig");
            if (elmClientConfig != null)
                ClientConfig.Deserialize(elmClientConfig);
        }


        private void DeserializeV1_1(XmlElement node)
        {
            // Unlike 1.0, a missing id yields WatchKey.Null rather than a new key, and Created is
            // parsed from its string form.
            Id = Xml_Helper.GetXmlObjectOrDefault(node, NameId, () => WatchKey.Null);
            EnterpriseName = Xml_Helper.GetValueStr(node, "EnterpriseName");
            Created = DateTimeEx.DeserializeXml(Xml_Helper.GetValueStr(node, NameCreated), DateTimeEx.Now);
            AllowHealthData = Xml_Helper.GetSimpleValueBool(node, "AllowHealthData", AllowHealthData);
            AppType = (HealthAppType)Xml_Helper.GetSimpleValueInt(node, "AppType", (int)AppType);
            Latitude = Xml_Helper.GetValueDouble(node, NameLatitude);
            Longitude = Xml_Helper.GetValueDouble(node, NameLongitude);

            // Each Merged entry is a standalone XML string; its first child gives the name, the
            // enterprise id (Guid.Empty when absent) and the watch id, from which a MergedItem is
            // built.
            Xml_Helper.GetValuesObjectList(node, "Merged", xml =>
            {
                var doc = Xml_Helper.LoadXmlDocum(xml);
                var item = doc.FirstChild;
                var name = Xml_Helper.GetValueStr(item, "EnterpriseName");
                var entId = Xml_Helper.GetValueGuid(item, "EnterpriseId", Guid.Empty) ?? Guid.Empty;
                var watchId = Xml_Helper.GetValueGuid(item, "WatchId");
                return new MergedItem(entId, name, watchId);
            }).ToList();

            var elmClientConfig = Xml_Helper.FindElement(node, "ClientConfig");
            if (elmClientConfig != null)
                ClientConfig.Deserialize(elmClientConfig);
        }


        private void DeserializeV1_2(XmlElement node, Version version)
        {
            // Format 1.2 calls the base reader first and, unlike 1.0 and 1.1, reads no Created,
            // Latitude or Longitude here.
            base.OnDeserialize(node, version);
            Id = Xml_Helper.GetXmlObjectOrDefault(node, NameId, () => WatchKey.Null);
            EnterpriseName = Xml_Helper.GetValueStr(node, "EnterpriseName");
            AllowHealthData = Xml_Helper.GetSimpleValueBool(node, "AllowHealthData", AllowHealthData);
            AppType = (HealthAppType)Xml_Helper.GetSimpleValueInt(node, "AppType", (int)AppType);

            var elmClientConfig = Xml_Helper.FindElement(node, "ClientConfig");
            if (elmClientConfig != null)
                ClientConfig.Deserialize(elmClientConfig);
        }



        #endregion

        #region serialization: Binary

        protected override void OnSerialize(BinaryWriter writer)
        {
            // Field order after the base part is ClientConfig, AllowHealthData, EnterpriseName,
            // Created, AppType, Latitude, Longitude; OnDeserialize(BinaryReader) reads them back
            // in this order, so both must change together.
            base.OnSerialize(writer);

            ClientConfig.Serialize(writer);

            writer.Write(AllowHealthData);
            writer.ExWrite(EnterpriseName);

            Created.Serialize(writer);
            // The enum is written as a 32-bit integer, matching the ReadInt32 on the reading side.
            writer.Write((int)AppType);
            writer.ExWrite(Latitude);
            writer.ExWrite(Longitude);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            // Reads the fields in the order OnSerialize(BinaryWriter) writes them; any mismatch
            // shifts every later value.
            base.OnDeserialize(reader);

            ClientConfig.Deserialize(reader);

            AllowHealthData = reader.ReadBoolean();
            EnterpriseName = reader.ExReadString();

            Created = DateTimeEx.Deserialize(reader, false);
            // Cast without validation, as in the XML readers.
            AppType = (HealthAppType)reader.ReadInt32();
            Latitude = reader.ExReadNullableDouble();
            Longitude = reader.ExReadNullableDouble();
        }

        #endregion

        public override bool Equals(object obj)
        {
            // The base comparison runs first; this level adds the enterprise name, the health-data
            // flag, the app type and the client config.
            if (!base.Equals(obj))
                return false;

            var conf = obj as ConfigHealthSystem;
            if (conf == null)
                return false;

            if (EnterpriseName != conf.EnterpriseName)
                return false;
            if (AllowHealthData != conf.AllowHealthData)
                return false;
            if (AppType != conf.AppType)
                return false;
            if (!ClientConfig.Equals(conf.ClientConfig))
                return false;

            return true;
        }
    }

    /// <summary>
    /// Holds the enterprise and watch ids and the enterprise name of one merge link. HostName, Port
    /// and SystemType are not set by the constructor and keep their defaults until assigned.
    /// </summary>
    public class MergedItem
    {
        public Guid? EnterpriseId;
        public string EnterpriseName;

        public Guid? WatchMergedId;

        public string HostName;
        public int Port;
        public SystemTypes SystemType;

        public bool HasLinkWith(Guid id)
        {
            // True only when an enterprise id is present and not Guid.Empty and a merged watch id
            // is present and equals id. A null WatchMergedId never matches.
            return EnterpriseId.HasValue
                   && EnterpriseId.Value != Guid.Empty
                   && WatchMergedId.HasValue
                   && WatchMergedId.Value == id;
        }

        public MergedItem(Guid? entId, string enterpriseName, Guid? watchId)
        {
            EnterpriseId = entId;
            EnterpriseName = enterpriseName;
            WatchMergedId = watchId;
        }

        public static SystemTypes ConvertSystemType(SystemType type)
        {
            // Maps the health model's SystemType onto SystemTypes; Watch and Health map to their
            // namesakes and every other value gives None.
            switch (type)
            {
                case global::GALVETIX.Health.Model.Config.SystemType.Watch: return SystemTypes.Watch;
                case global::GALVETIX.Health.Model.Config.SystemType.Health: return SystemTypes.Health;
                default: return SystemTypes.None;
            }
        }
    }
}
