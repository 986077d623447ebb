/*
 * ConfigSystemGenericSite describes one site by application id, site id and name, plus an optional
 * maintenance-mode end time and inbound and outbound region lists, on top of ConfigBaseWithLLC,
 * which holds location, color and creation data. It writes XML in two styles and a binary form as
 * version 1.2. OnDeserialize accepts major version 1 only and picks a reader per minor version.
 * Each writer and its reader must keep the same keys and field order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric
{
/// <summary>
/// Unlike the peer, there are no chaining With methods. Location and color are passed through the
/// full constructor instead.
/// </summary>
public class ConfigSystemGenericSite : ConfigBaseWithLLC, IConfigBaseWithRegions, ISerializeXml2
    {
        #region Fields
        public Guid ApplicationId;
        public ushort SiteId;
        public string Name;
        #endregion

        public override ConfigType Type => ConfigType.SystemGenericSite;

        public override Version GetVersion()
        {
            // Only minors 0 to 2 are readable, so raising this needs a new case in DeserializeV1.
            return new Version(1, 2);
        }

        #region Properties
        public DateTimeEx? MaintenanceModeEndTime { get; set; }

        /// <summary>
        /// Starts empty and is replaced, not appended to, by every reader.
        /// </summary>
        public List<IRegion> InboundRegions { get; set; } = new List<IRegion>();

        public List<IRegion> OutboundRegions { get; set; } = new List<IRegion>();
        #endregion

        #region Constructors
        public ConfigSystemGenericSite()
        {
        }

        /// <summary>
        /// applicationId, the coordinates, color and created go to the base constructor.
        /// ApplicationId is also stored in this class's own field. The optional arguments default
        /// to null.
        /// </summary>
        public ConfigSystemGenericSite(
            Guid applicationId, ushort siteId, string name,
            DateTimeEx created,
            double? latitude = null, double? longitude = null,
            string color = null) : base(applicationId, latitude, longitude, color, created)
        {
            ApplicationId = applicationId;
            SiteId = siteId;
            Name = name;
        }
        #endregion

        public override void Accept(Func<IConfigVisitor> f)
        {
            // The base visit runs before the visitor from f visits this site.
            base.Accept(f);
            f.Invoke().Visit(this);
        }

        #region Methods
        public override void OnSerialize(XmlNode node)
        {
            base.OnSerialize(node);

            Xml_Helper.AddValue(node, nameof(ApplicationId), ApplicationId);
            Xml_Helper.AddValue(node, nameof(SiteId), SiteId);
            Xml_Helper.AddValue(node, nameof(Name), Name);
            // Written as the ToBinary long, or null when no end time is set. Only the 1.2 reader
            // decodes this form.
            Xml_Helper.AddValue(node, nameof(MaintenanceModeEndTime), MaintenanceModeEndTime?.ToBinary());
            Xml_Helper.AddXmlObject(node, Xml_Helper.SerializeListOfXmlObjects("InboundRegions", InboundRegions));
            Xml_Helper.AddXmlObject(node, Xml_Helper.SerializeListOfXmlObjects("OutboundRegions", OutboundRegions));

        }

        public override void OnSerialize2(XmlDocument doc, XmlNode node)
        {
            base.OnSerialize2(doc, node);

            Xml_Helper2.AddValue(doc, node, nameof(ApplicationId), ApplicationId);
            Xml_Helper2.AddValue(doc, node, nameof(SiteId), SiteId);
            Xml_Helper2.AddValue(doc, node, nameof(Name), Name);
            Xml_Helper2.AddValue(doc, node, nameof(MaintenanceModeEndTime), MaintenanceModeEndTime?.ToBinary());
            // Each region is written under a "Record" element inside its list element.
            Xml_Helper2.AddListOfObjects(doc, node, "InboundRegions", InboundRegions.Cast<ISerializeXml2>().ToList(), "Record");
            Xml_Helper2.AddListOfObjects(doc, node, "OutboundRegions", OutboundRegions.Cast<ISerializeXml2>().ToList(), "Record");
        }

        public override void OnDeserialize(XmlNode rootNode, Version version)
        {
            // Any major version other than 1 throws an ArgumentException.
            if (version.Major == 1)
            {
                DeserializeV1(rootNode, version);
                return;
            }
            throw new ArgumentException(string.Format(Watch.Objects.Properties.Resources.exc_unknownConfFile, "GetType"));
        }

        private void DeserializeV1(XmlNode node, Version version)
        {
            // Minor 0 reads location and color itself, minor 1 uses the base reader with a
            // string-parsed end time, and minor 2 uses the base reader with a binary-long end
            // time. Any other minor throws.
            switch (version.Minor)
            {
                case 0:
                    DeserializeV1_0(node);
                    break;
                case 1:
                    DeserializeV1_1(node, version);
                    break;
                case 2:
                    DeserializeV1_2(node, version);
                    break;
                default:
                    throw new ArgumentException(string.Format(Watch.Objects.Properties.Resources.exc_unknownConfFile, "GetType"));
            }
        }

        /// <summary>
        /// Falls back to an empty Guid, site 0, coordinates 0 and an empty color.
        /// </summary>
        private void DeserializeV1_0(XmlNode rootNode)
        {
            ApplicationId = Xml_Helper.GetSimpleValueGuid(rootNode, nameof(ApplicationId), Guid.Empty);
            SiteId = Xml_Helper.GetSimpleValueUShort(rootNode, nameof(SiteId), 0);
            // The fallback name joins the Site resource text, a space and the SiteId read above.
            // For example, SiteId 7 gives the resource text followed by " 7".
            Name = Xml_Helper.GetValueStr(rootNode, nameof(Name), Watch.Objects.Properties.Resources.Site + " " + SiteId);
            Latitude = Xml_Helper.GetValueDouble(rootNode, NameLatitude, 0);
            Longitude = Xml_Helper.GetValueDouble(rootNode, NameLongitude, 0);
            Color = Xml_Helper.GetValueStr(rootNode, NameColor, "");
            MaintenanceModeEndTime = DateTimeEx.DeserializeXml(Xml_Helper.GetValueStr(rootNode, nameof(MaintenanceModeEndTime)));
            InboundRegions = Region.CreateList(rootNode, nameof(InboundRegions));
            OutboundRegions = Region.CreateList(rootNode, nameof(OutboundRegions));
        }

        private void DeserializeV1_1(XmlNode node, Version version)
        {
            // The base reader supplies location, color and other base values before this site's
            // own fields are read.
            base.OnDeserialize(node, version);
            ApplicationId = Xml_Helper.GetSimpleValueGuid(node, nameof(ApplicationId), Guid.Empty);
            SiteId = Xml_Helper.GetSimpleValueUShort(node, nameof(SiteId), 0);
            Name = Xml_Helper.GetValueStr(node, nameof(Name), Watch.Objects.Properties.Resources.Site + " " + SiteId);
            MaintenanceModeEndTime = DateTimeEx.DeserializeXml(Xml_Helper.GetValueStr(node, nameof(MaintenanceModeEndTime)));
            InboundRegions = Region.CreateList(node, nameof(InboundRegions));
            OutboundRegions = Region.CreateList(node, nameof(OutboundRegions));
        }

        private void DeserializeV1_2(XmlNode node, Version version)
        {
            base.OnDeserialize(node, version);
            ApplicationId = Xml_Helper.GetSimpleValueGuid(node, nameof(ApplicationId), Guid.Empty);
            SiteId = Xml_Helper.GetSimpleValueUShort(node, nameof(SiteId), 0);
            Name = Xml_Helper.GetValueStr(node, nameof(Name), Watch.Objects.Properties.Resources.Site + " " + SiteId);
            // If the entry is missing, the end time already on the object is kept, not cleared.
            var maintenanceModeEndTime = Xml_Helper.GetValueLong(node, nameof(MaintenanceModeEndTime));
            if (maintenanceModeEndTime.HasValue)
            {
                MaintenanceModeEndTime = DateTimeEx.FromBinary(maintenanceModeEndTime.Value);
            }
            InboundRegions = Region.CreateList(node, nameof(InboundRegions));
            OutboundRegions = Region.CreateList(node, nameof(OutboundRegions));
        }

        /// <summary>
        /// Order after the base: Guid, SiteId (2 bytes), Name, nullable end time, inbound list,
        /// outbound list. This matches OnDeserialize(BinaryReader) exactly.
        /// </summary>
        protected override void OnSerialize(BinaryWriter writer)
        {
            base.OnSerialize(writer);

            writer.ExWrite(ApplicationId);
            writer.Write(SiteId);
            writer.ExWrite(Name);
            writer.ExWrite(MaintenanceModeEndTime);
            // Every region must implement ISerializableObject, or Cast throws while the list is
            // built.
            writer.ExWrite(InboundRegions.Cast<ISerializableObject>().ToList());
            writer.ExWrite(OutboundRegions.Cast<ISerializableObject>().ToList());

        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            base.OnDeserialize(reader);

            ApplicationId = reader.ExReadGuid();
            SiteId = reader.ReadUInt16();
            Name = reader.ExReadString();
            MaintenanceModeEndTime = reader.ExReadNullableDateTimeEx();
            // Each region is rebuilt through Region.Create, replacing the current lists.
            InboundRegions = reader.ExReadList<IRegion>(Region.Create);
            OutboundRegions = reader.ExReadList<IRegion>(Region.Create);
        }

        /// <summary>
        /// Field checks come first. Each region list is then null-checked, count-checked and
        /// compared element by element in order, so the same regions in a different order are
        /// unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!base.Equals(obj))
                return false;

            if (!(obj is ConfigSystemGenericSite o))
                return false;

            if (ApplicationId != o.ApplicationId)
                return false;
            if (SiteId != o.SiteId)
                return false;
            if (Name != o.Name)
                return false;
            // Uses the lifted nullable ==, so two unset end times are equal and one unset end time
            // makes the sites unequal.
            if (MaintenanceModeEndTime != o.MaintenanceModeEndTime)
                return false;
            if (InboundRegions == null && o.InboundRegions != null || InboundRegions != null && o.InboundRegions == null)
                return false;
            if (InboundRegions != null && o.InboundRegions != null)
            {
                if (InboundRegions.Count != o.InboundRegions.Count)
                    return false;
                for (int n = 0; n < InboundRegions.Count; n++)
                {
                    if (!InboundRegions[n].Equals(o.InboundRegions[n]))
                        return false;
                }
            }
            if (OutboundRegions == null && o.OutboundRegions != null || OutboundRegions != null && o.OutboundRegions == null)
                return false;
            if (OutboundRegions != null && o.OutboundRegions != null)
            {
                if (OutboundRegions.Count != o.OutboundRegions.Count)
                    return false;
                for (int n = 0; n < OutboundRegions.Count; n++)
                {
                    if (!OutboundRegions[n].Equals(o.OutboundRegions[n]))
                        return false;
                }
            }

            return true;
        }
        #endregion
    }
}
