/*
 * Holds the settings for one monitored site: host, port, base IP, site and peer ids, maintenance
 * end time, monitoring level, and inbound and outbound region lists. It writes them to XML through
 * two parallel serializers and to a binary stream, and reads them back the same ways. Every
 * override runs the base-class step first and then handles the fields declared here. The XML
 * reader picks a per-version routine from the stored version number, and the binary reader must
 * consume fields in exactly the order the binary writer emits them. Equals compares all of these
 * fields and both region lists, element by element.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Status;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config.Legacy;

namespace GALVETIX.Watch.Objects.Config.Mototrbo.CapMax
{
    /// <summary>
    /// Configuration element for Mototrbo CapMax application which is responsible for CapMax sites monitoring.
    /// </summary>
    public class ConfigCapMaxElement : ConfigBaseWithLLC, IConfigBaseWithRegions
    {
        /// <summary>
        /// Gets the type of a configuration element.
        /// </summary>
        public override ConfigType Type => ConfigType.CapMaxElement;

        /// <summary>
        /// Gets HostName.
        /// </summary>
        public string HostName;

        /// <summary>
        /// Gets Port.
        /// </summary>
        public int Port;

        /// <summary>
        /// Gets configuration version.
        /// </summary>
        /// <returns>Configuration version.</returns>
        public override Version GetVersion()
        {
            // The returned 1.3 is the newest layout OnDeserialize knows. A larger minor value
            // under major 1 matches no inner case, so only the base class fields would be loaded
            // for it.
            ushort major = 1;
            ushort minor = 3;
            return new Version(major, minor);
        }

        /// <summary>
        /// Gets or sets guid for configuration element.
        /// </summary>
        public override Guid Guid { get; set; }

        /// <summary>
        /// Gets or sets SiteId attribute.
        /// </summary>
        public uint SiteId { get; set; }

        /// <summary>
        /// Gets or sets PeerId attribute.
        /// </summary>
        public uint? PeerId { get; set; }

        /// <summary>
        /// Maintenance mode end time.
        /// </summary>
        public DateTimeEx? MaintenanceModeEndTime { get; set; }

        /// <summary>
        /// Gets or sets MonitoringLevel attribute.
        /// </summary>
        public MonitoringLevel MonitoringLevel { get; set; }

        /// <summary>
        /// Gets or sets the system type.
        /// </summary>
        public virtual EngineMirroredObjects.ApplicationTypes SystemType { get; set; }

        /// <summary>
        /// Gets or sets the name of the system itself.
        /// </summary>
        public string SystemName { get; set; }

        /// <summary>
        /// Gets a value indicating whether IsEnabled.
        /// </summary>
        public override bool IsEnabled { get => Used; set => Used = value; }

        /// <summary>
        /// Gets Name.
        /// </summary>
        public string Name = string.Empty;

        /// <summary>
        /// Gets or sets list of IRegion objects.
        /// </summary>
        public List<IRegion> InboundRegions { get; set; } = new List<IRegion>();

        /// <summary>
        /// Gets or sets list of IRegion objects.
        /// </summary>
        public List<IRegion> OutboundRegions { get; set; } = new List<IRegion>();

        /// <summary>
        /// Gets or sets a value indicating whether 'true' if object has been used (checked) by a site administrator.
        /// </summary>
        public bool Used { get; set; } = true;

        /// <summary>
        /// Gets or sets Base device IP address.
        /// </summary>
        public IPAddress BaseIP { get; set; } = new IPAddress(0);

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigCapMaxElement"/> class.
        /// </summary>
        public ConfigCapMaxElement()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigCapMaxElement"/> class.
        /// </summary>
        /// <param name="node">Configuration XML node.</param>
        public ConfigCapMaxElement(XmlElement node)
        {
            Deserialize(node);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigCapMaxElement"/> class.
        /// </summary>
        /// <param name="applicationId">Application identificator for configuration element.</param>
        /// <param name="siteId">CapMax peer Site ID which will be monitored.</param>
        /// <param name="name">CapMax peer name which will be monitored.</param>
        /// <param name="latitude">Location latitude.</param>
        /// <param name="longitude">Location longitude.</param>
        /// <param name="color">Color of element on map.</param>
        /// <param name="inbound">List of inbound regions.</param>
        /// <param name="outbound">List of outbound regions.</param>
        public ConfigCapMaxElement(Guid applicationId, ushort siteId, string name, double? latitude, double? longitude, string color, List<IRegion> inbound, List<IRegion> outbound)
        {
            // The ushort site id widens to the uint property.
            Guid = applicationId;
            SiteId = siteId;
            // PeerId is set to 0 rather than left null, so both XML writers emit HasPeerId as true
            // for elements built this way.
            PeerId = 0;
            Name = name;
            Latitude = latitude;
            Longitude = longitude;
            Color = color;
            // The incoming lists are copied into the lists created by the initializers, so later
            // changes to the caller's lists do not reach this element. A null list makes AddRange
            // throw ArgumentNullException.
            InboundRegions.AddRange(inbound);
            OutboundRegions.AddRange(outbound);
        }

        /// <summary>
        /// The base class visits first. The factory is then invoked again for this element, so it
        /// decides whether both visits use the same visitor instance.
        /// </summary>
        public override void Accept(Func<IConfigVisitor> f)
        {
            base.Accept(f);
            f().Visit(this);
        }

        /// <summary>
        /// Sends configuration options to serializer.
        /// </summary>
        /// <param name="node">Serializer node.</param>
        public override void OnSerialize(XmlNode node)
        {
            // Base fields are written first. The names written here are the names the versioned
            // readers look up, so renaming one breaks reading of saved files.
            base.OnSerialize(node);
            Xml_Helper.AddValue(node, "Used", Used);
            Xml_Helper.AddValue(node, "Name", Name);
            Xml_Helper.AddValue(node, "MonitoringLevel", MonitoringLevel);
            Xml_Helper.AddValue(node, "HostName", HostName);
            Xml_Helper.AddValue(node, "BaseIP", BaseIP);
            Xml_Helper.AddValue(node, "Port", Port);
            Xml_Helper.AddValue(node, "SystemType", SystemType);
            Xml_Helper.AddValue(node, "SystemName", SystemName);
            Xml_Helper.AddValue(node, "SiteId", SiteId);
            // The flag is written separately from the value so readers can tell a missing peer id
            // from a peer id of 0. DeserializeV0 only reads PeerId when this flag is true.
            Xml_Helper.AddValue(node, "HasPeerId", PeerId != null);
            Xml_Helper.AddValue(node, "PeerId", PeerId);
            // The time is stored as the long from ToBinary, or null when unset. DeserializeV1_3
            // turns that long back into a value with DeserializeV1_3's FromBinary.
            Xml_Helper.AddValue(node, "MaintenanceModeEndTime", MaintenanceModeEndTime?.ToBinary());
            Xml_Helper.AddXmlObject(node, Xml_Helper.SerializeListOfXmlObjects("InboundRegions", InboundRegions));
            Xml_Helper.AddXmlObject(node, Xml_Helper.SerializeListOfXmlObjects("OutboundRegions", OutboundRegions));
        }

        /// <summary>
        /// Sends configuration options to serializer.
        /// </summary>
        /// <param name="doc">Serializer document.</param>
        /// <param name="node">Serializer node.</param>
        public override void OnSerialize2(XmlDocument doc, XmlNode node)
        {
            // This mirrors OnSerialize field for field, so the two XML paths produce the same
            // names and values.
            base.OnSerialize2(doc, node);
            Xml_Helper2.AddValue(doc, node, "Used", Used);
            Xml_Helper2.AddValue(doc, node, "Name", Name);
            Xml_Helper2.AddValue(doc, node, "MonitoringLevel", MonitoringLevel);
            Xml_Helper2.AddValue(doc, node, "HostName", HostName);
            Xml_Helper2.AddValue(doc, node, "BaseIP", BaseIP);
            Xml_Helper2.AddValue(doc, node, "Port", Port);
            Xml_Helper2.AddValue(doc, node, "SystemType", SystemType);
            Xml_Helper2.AddValue(doc, node, "SystemName", SystemName);
            Xml_Helper2.AddValue(doc, node, "SiteId", SiteId);
            Xml_Helper2.AddValue(doc, node, "HasPeerId", PeerId != null);
            Xml_Helper2.AddValue(doc, node, "PeerId", PeerId);
            Xml_Helper2.AddValue(doc, node, "MaintenanceModeEndTime", MaintenanceModeEndTime?.ToBinary());
            // Cast throws InvalidCastException if any region in the list does not implement
            // ISerializeXml2.
            Xml_Helper2.AddListOfObjects(doc, node, "InboundRegions", InboundRegions.Cast<ISerializeXml2>().ToList(), "Record");
            Xml_Helper2.AddListOfObjects(doc, node, "OutboundRegions", OutboundRegions.Cast<ISerializeXml2>().ToList(), "Record");
        }

        /// <summary>
        /// Loads all needed parameters from serializer.
        /// </summary>
        /// <param name="node">Serializer.</param>
        /// <param name="version">version.</param>
        public override void OnDeserialize(XmlNode node, Version version)
        {
            // The base class reads its own fields first, so the routines below only overwrite what
            // this class owns.
            base.OnDeserialize(node, version);

            // Example: a stored version of 1.2 takes the major 1 branch and then the minor 2 case,
            // which runs DeserializeV1_2. Major 0 reads node attributes through the legacy helper.
            // Any major other than 0 or 1 throws.
            switch (version.Major)
            {
                case 0:
                    DeserializeV0(node);
                    break;
                case 1:
                    switch (version.Minor)
                    {
                        case 0:
                            DeserializeV1(node);
                            break;
                        case 1:
                            DeserializeV1_1(node);
                            break;
                        case 2:
                            DeserializeV1_2(node);
                            break;
                        case 3:
                            DeserializeV1_3(node);
                            break;
                    }
                    break;
                default:
                    throw new ArgumentException(string.Format(Properties.Resources.exc_unknownConfFile, "GetType"));
            }
        }

        private void DeserializeV0(XmlNode node)
        {
            // A missing or empty guid attribute leaves the current Guid in place. Otherwise the
            // Guid constructor throws FormatException on malformed text.
            string g = L_XmlHelper.GetAttributeValue(node, NameGuid);

            if (!string.IsNullOrEmpty(g))
            {
                Guid = new Guid(g);
            }

            string u = L_XmlHelper.GetAttributeValue(node, "Used");
            if (!string.IsNullOrEmpty(u))
            {
                // bool.Parse accepts only true or false text, ignoring case, and throws
                // FormatException for anything else.
                Used = bool.Parse(u);
            }

            Name = L_XmlHelper.GetAttributeValue(node, "Name");
            // Text that is not an integer leaves MonitoringLevel unchanged. Any integer is cast to
            // the enum without a range check.
            if (int.TryParse(L_XmlHelper.GetAttributeValue(node, "MonitoringLevel"), out int level))
            {
                MonitoringLevel = (MonitoringLevel)level;
            }

            HostName = L_XmlHelper.GetAttributeValue(node, "HostName");
            // Each default passed here is what is parsed when the attribute is absent. Port and
            // SiteId default to their current values. Parse and Convert calls throw on malformed
            // text.
            BaseIP = IPAddress.Parse(L_XmlHelper.GetAttributeValue(node, "BaseIP", "0.0.0.0"));
            Port = int.Parse(L_XmlHelper.GetAttributeValue(node, "Port", Port.ToString()));
            // SystemType goes through Convert.ToByte, so a stored number above 255 throws
            // OverflowException. The binary path, by contrast, stores this field as an int.
            SystemType = (EngineMirroredObjects.ApplicationTypes)Convert.ToByte(L_XmlHelper.GetAttributeValue(node, "SystemType", ((byte)EngineMirroredObjects.ApplicationTypes.Unknown).ToString()));
            SystemName = L_XmlHelper.GetAttributeValue(node, "SystemName");
            SiteId = Convert.ToUInt32(L_XmlHelper.GetAttributeValue(node, "SiteId", SiteId.ToString()));

            // If the flag is absent or false, PeerId keeps its prior value instead of being
            // cleared. For an element built with the parameterless constructor, that prior value
            // is null.
            if (Convert.ToBoolean(L_XmlHelper.GetAttributeValue(node, "HasPeerId", false.ToString())))
            {
                PeerId = Convert.ToUInt32(L_XmlHelper.GetAttributeValue(node, "PeerId", "0"));
            }
        }

        private void DeserializeV1(XmlNode node)
        {
            // Only the 1.0 and 1.1 layouts read the guid, latitude, longitude and colour here.
            // Later layouts leave those to whatever the base class loaded.
            Guid = Xml_Helper.GetSimpleValueGuid(node, NameGuid, Guid);
            Used = Xml_Helper.GetSimpleValueBool(node, "Used", Used);
            Name = Xml_Helper.GetValueStr(node, "Name", Name);
            MonitoringLevel = Xml_Helper.GetValueEnum(node, "MonitoringLevel", MonitoringLevel);
            HostName = Xml_Helper.GetValueStr(node, "HostName", HostName);
            BaseIP = Xml_Helper.GetValueIPAddress(node, "BaseIP", BaseIP);
            Port = Xml_Helper.GetSimpleValueInt(node, "Port", Port);
            SystemType = Xml_Helper.GetValueEnum(node, "SystemType", SystemType);
            SystemName = Xml_Helper.GetValueStr(node, "SystemName", SystemName);
            SiteId = Xml_Helper.GetSimpleValueUint(node, "SiteId", SiteId);
            // The fallback here is a literal 0, not the current PeerId, so an absent value resets
            // the peer id.
            PeerId = Xml_Helper.GetValueUInt(node, "PeerId", 0);
            Latitude = Xml_Helper.GetValueDouble(node, NameLatitude, 0);
            Longitude = Xml_Helper.GetValueDouble(node, NameLongitude, 0);
            Color = Xml_Helper.GetValueStr(node, NameColor, "");
            // When the value is missing, the maintenance end time falls back to the current time
            // rather than staying unset.
            MaintenanceModeEndTime = Xml_Helper.GetValueDateTime(node, "MaintenanceModeEndTime", DateTimeEx.Now);
            // The region lists are replaced, not appended to, so any regions already held are
            // discarded.
            InboundRegions = Region.CreateList(node, "InboundRegions");
            OutboundRegions = Region.CreateList(node, "OutboundRegions");
        }

        /// <summary>
        /// Layout 1.1 reads exactly as 1.0. Being virtual, it lets a derived class change one
        /// version's reader without touching the others.
        /// </summary>
        protected virtual void DeserializeV1_1(XmlNode node) =>
            DeserializeV1(node);

        protected virtual void DeserializeV1_2(XmlNode node)
        {
            Used = Xml_Helper.GetSimpleValueBool(node, "Used", Used);
            Name = Xml_Helper.GetValueStr(node, "Name", Name);
            MonitoringLevel = Xml_Helper.GetValueEnum(node, "MonitoringLevel", MonitoringLevel);
            HostName = Xml_Helper.GetValueStr(node, "HostName", HostName);
            BaseIP = Xml_Helper.GetValueIPAddress(node, "BaseIP", BaseIP);
            Port = Xml_Helper.GetSimpleValueInt(node, "Port", Port);
            SystemType = Xml_Helper.GetValueEnum(node, "SystemType", SystemType);
            SystemName = Xml_Helper.GetValueStr(node, "SystemName", SystemName);
            SiteId = Xml_Helper.GetSimpleValueUint(node, "SiteId", SiteId);
            PeerId = Xml_Helper.GetValueUInt(node, "PeerId", 0);
            // In layout 1.2 the end time is kept as text and parsed by DateTimeEx.DeserializeXml.
            // Layout 1.3 stores the binary long instead.
            MaintenanceModeEndTime = DateTimeEx.DeserializeXml(Xml_Helper.GetValueStr(node, "MaintenanceModeEndTime"));
            InboundRegions = Region.CreateList(node, "InboundRegions");
            OutboundRegions = Region.CreateList(node, "OutboundRegions");
        }

        protected virtual void DeserializeV1_3(XmlNode node)
        {
            Used = Xml_Helper.GetSimpleValueBool(node, "Used", Used);
            Name = Xml_Helper.GetValueStr(node, "Name", Name);
            MonitoringLevel = Xml_Helper.GetValueEnum(node, "MonitoringLevel", MonitoringLevel);
            HostName = Xml_Helper.GetValueStr(node, "HostName", HostName);
            BaseIP = Xml_Helper.GetValueIPAddress(node, "BaseIP", BaseIP);
            Port = Xml_Helper.GetSimpleValueInt(node, "Port", Port);
            SystemType = Xml_Helper.GetValueEnum(node, "SystemType", SystemType);
            SystemName = Xml_Helper.GetValueStr(node, "SystemName", SystemName);
            SiteId = Xml_Helper.GetSimpleValueUint(node, "SiteId", SiteId);
            PeerId = Xml_Helper.GetValueUInt(node, "PeerId", 0);
            // This matches the ToBinary value the XML writers emit in the 1.3 format.
            var endTime = Xml_Helper.GetValueLong(node, "MaintenanceModeEndTime");
            // When no long is stored, MaintenanceModeEndTime keeps its prior value instead of
            // being set to null.
            if (endTime != null)
            {
                MaintenanceModeEndTime = DateTimeEx.FromBinary((long)endTime);
            }

            InboundRegions = Region.CreateList(node, "InboundRegions");
            OutboundRegions = Region.CreateList(node, "OutboundRegions");
        }

        /// <summary>
        /// The write order here is the binary format. OnDeserialize reads the same fields in the
        /// same order, so any new field must be added at the same position in both methods.
        /// </summary>
        protected override void OnSerialize(BinaryWriter writer)
        {
            base.OnSerialize(writer);
            writer.Write(SiteId);
            writer.ExWrite(PeerId);
            writer.ExWrite(Name);
            writer.ExWrite(HostName);
            writer.ExWrite(MaintenanceModeEndTime);
            writer.ExWrite(InboundRegions.Cast<ISerializableObject>().ToList());
            writer.ExWrite(OutboundRegions.Cast<ISerializableObject>().ToList());
            writer.Write(Used);
            // Enums are written as 32-bit integers and cast back in OnDeserialize, so renumbering
            // enum members changes what stored data means.
            writer.Write((int)MonitoringLevel);
            writer.ExWrite(BaseIP);
            writer.Write(Port);
            writer.Write((int)SystemType);
            writer.ExWrite(SystemName);
        }

        /// <summary>
        /// Reads must follow OnSerialize's order exactly. A mismatch shifts every later field and
        /// yields wrong values or a read past the end of the stream.
        /// </summary>
        protected override void OnDeserialize(BinaryReader reader)
        {
            base.OnDeserialize(reader);
            SiteId = reader.ReadUInt32();
            PeerId = reader.ExReadNullableUint();
            Name = reader.ExReadString();
            HostName = reader.ExReadString();
            MaintenanceModeEndTime = reader.ExReadNullableDateTimeEx();
            // Each region is rebuilt by Region.Create, and the list from this reader replaces the
            // current one.
            InboundRegions = reader.ExReadList(Region.Create);
            OutboundRegions = reader.ExReadList(Region.Create);
            Used = reader.ReadBoolean();
            MonitoringLevel = (MonitoringLevel)reader.ReadInt32();
            BaseIP = reader.ExReadIpAddress();
            Port = reader.ReadInt32();
            SystemType = (EngineMirroredObjects.ApplicationTypes)reader.ReadInt32();
            SystemName = reader.ExReadString();
        }

        public override bool Equals(object obj)
        {
            // The base class comparison runs first, so base fields and base rules decide before
            // any field declared here is checked.
            if (!base.Equals(obj))
            {
                return false;
            }

            ConfigCapMaxElement rhs = obj as ConfigCapMaxElement;
            if (rhs == null)
            {
                return false;
            }

            if (Used != rhs.Used)
            {
                return false;
            }

            if (Name != rhs.Name)
            {
                return false;
            }

            if (MonitoringLevel != rhs.MonitoringLevel)
            {
                return false;
            }

            if (HostName != rhs.HostName)
            {
                return false;
            }

            // The static Equals is used so a null BaseIP on either side compares without throwing.
            if (!Equals(BaseIP, rhs.BaseIP))
            {
                return false;
            }

            if (Port != rhs.Port)
            {
                return false;
            }

            if (SystemType != rhs.SystemType)
            {
                return false;
            }

            // Names are treated as equal when either side is null, empty or whitespace. Example:
            // "North" and "" are equal, while "North" and "South" are not.
            if (SystemName != rhs.SystemName && !string.IsNullOrWhiteSpace(SystemName) && !string.IsNullOrWhiteSpace(rhs.SystemName))
            {
                return false;
            }

            if (SiteId != rhs.SiteId)
            {
                return false;
            }

            if (PeerId != rhs.PeerId)
            {
                return false;
            }

            // Two unset times are equal, while an unset time and a set one are not.
            if (MaintenanceModeEndTime != rhs.MaintenanceModeEndTime)
            {
                return false;
            }

            // A null list and an empty list count as different here, even though both hold no
            // regions.
            if (InboundRegions == null && rhs.InboundRegions != null || InboundRegions != null && rhs.InboundRegions == null)
            {
                return false;
            }

            if (InboundRegions != null && rhs.InboundRegions != null)
            {
                if (InboundRegions.Count != rhs.InboundRegions.Count)
                {
                    return false;
                }

                // Regions are compared pairwise by index using each region's Equals, so the same
                // regions in a different order make the elements unequal.
                for (int i = 0; i < InboundRegions.Count; i++)
                {
                    if (!InboundRegions[i].Equals(rhs.InboundRegions[i]))
                    {
                        return false;
                    }
                }
            }

            if (OutboundRegions == null && rhs.OutboundRegions != null || OutboundRegions != null && rhs.OutboundRegions == null)
            {
                return false;
            }

            if (OutboundRegions != null && rhs.OutboundRegions != null)
            {
                if (OutboundRegions.Count != rhs.OutboundRegions.Count)
                {
                    return false;
                }

                for (int i = 0; i < OutboundRegions.Count; i++)
                {
                    if (!OutboundRegions[i].Equals(rhs.OutboundRegions[i]))
                    {
                        return false;
                    }
                }
            }

            // Reached only when every field and both region lists have matched.
            return true;
        }
    }
}
