/*
 * ConfigSystemGenericPeer describes one peer by application id, site id, peer id and name, plus an
 * optional maintenance-mode end time and inbound and outbound region lists, on top of
 * ConfigBaseWithLLC, which supplies Latitude, Longitude and Color. Callers build it with the
 * constructor and the chaining With methods. It writes XML in two styles and a binary form, always
 * as version 1.2. On reading, OnDeserialize accepts only major version 1 and hands each minor
 * version to its own reader. The binary writer and reader, and the XML writer keys and the
 * readers, must stay in step field for field.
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
    public class ConfigSystemGenericPeer : ConfigBaseWithLLC, IConfigBaseWithRegions
    {
        #region Fields
        public Guid ApplicationId;
        public ushort SiteId;
        public uint PeerId;
        public string Name;
        #endregion

        public override ConfigType Type => ConfigType.SystemGenericPeer;

        public override Version GetVersion()
        {
            // Every writer stamps 1.2. Raising this requires a matching case in DeserializeV1,
            // which otherwise throws for any unknown minor version.
            return new Version(1, 2);
        }

        #region Properties
        public DateTimeEx? MaintenanceModeEndTime { get; set; }
        /// <summary>
        /// Both lists start empty, so WithInbound and WithOutbound can append to a new object.
        /// Every reader replaces them with new lists instead of appending.
        /// </summary>
        public List<IRegion> InboundRegions { get; set; } = new List<IRegion>();
        public List<IRegion> OutboundRegions { get; set; } = new List<IRegion>();
        #endregion

        #region Constructors
        public ConfigSystemGenericPeer()
        {
        }

        /// <summary>
        /// Only the four identity fields are set here. Location and color are left to WithLocation
        /// and WithColor.
        /// </summary>
        public ConfigSystemGenericPeer(Guid applicationId, ushort siteId, uint peerId, string name)
        {
            ApplicationId = applicationId;
            SiteId = siteId;
            PeerId = peerId;
            Name = name;
        }
        #endregion

        /// <summary>
        /// The base visit runs first, then the visitor obtained from f visits this peer.
        /// </summary>
        public override void Accept(Func<IConfigVisitor> f)
        {
            base.Accept(f);
            f.Invoke().Visit(this);
        }

        #region Methods
        /// <summary>
        /// Returns this so calls chain, e.g. new ConfigSystemGenericPeer(id, 1, 20,
        /// "P").WithLocation(45.1, 7.6).WithColor(c). Passing null clears a coordinate.
        /// </summary>
        public ConfigSystemGenericPeer WithLocation(double? latitude, double? longitude)
        {
            Latitude = latitude;
            Longitude = longitude;

            return this;
        }

        public ConfigSystemGenericPeer WithColor(string color)
        {
            Color = color;

            return this;
        }

        /// <summary>
        /// Appends rather than replaces, so passing the same list twice doubles its entries. A null
        /// argument is ignored.
        /// </summary>
        public ConfigSystemGenericPeer WithInbound(List<IRegion> inbound)
        {
            if (inbound != null)
            {
                InboundRegions.AddRange(inbound);
            }
            return this;
        }

        public ConfigSystemGenericPeer WithOutbound(List<IRegion> outbound)
        {
            if (outbound != null)
            {
                OutboundRegions.AddRange(outbound);
            }
            return this;
        }

        public override void OnSerialize(XmlNode node)
        {
            // Base values are written first. The 1.1 and 1.2 readers also call the base reader
            // first, while the 1.0 reader reads location and color itself.
            base.OnSerialize(node);

            Xml_Helper.AddValue(node, nameof(ApplicationId), ApplicationId);
            Xml_Helper.AddValue(node, nameof(SiteId), SiteId);
            Xml_Helper.AddValue(node, nameof(PeerId), PeerId);
            Xml_Helper.AddValue(node, nameof(Name), Name);
            // The end time is stored as the long from ToBinary, or null when no end time is set.
            // Only the 1.2 reader decodes it as a long.
            Xml_Helper.AddValue(node, nameof(MaintenanceModeEndTime), MaintenanceModeEndTime?.ToBinary());
            Xml_Helper.AddXmlObject(node, Xml_Helper.SerializeListOfXmlObjects("InboundRegions", InboundRegions));
            Xml_Helper.AddXmlObject(node, Xml_Helper.SerializeListOfXmlObjects("OutboundRegions", OutboundRegions));

        }

        public override void OnSerialize2(XmlDocument doc, XmlNode node)
        {
            base.OnSerialize2(doc, node);

            Xml_Helper2.AddValue(doc, node, nameof(ApplicationId), ApplicationId);
            Xml_Helper2.AddValue(doc, node, nameof(SiteId), SiteId);
            Xml_Helper2.AddValue(doc, node, nameof(PeerId), PeerId);
            Xml_Helper2.AddValue(doc, node, nameof(Name), Name);
            Xml_Helper2.AddValue(doc, node, nameof(MaintenanceModeEndTime), MaintenanceModeEndTime?.ToBinary());
            Xml_Helper2.AddListOfObjects(doc, node, "InboundRegions", InboundRegions.Cast<ISerializeXml2>().ToList(), "record");
            Xml_Helper2.AddListOfObjects(doc, node, "OutboundRegions", OutboundRegions.Cast<ISerializeXml2>().ToList(), "record");
        }

        public override void OnDeserialize(XmlNode node, Version version)
        {
            // Any major version other than 1 throws an ArgumentException built from the
            // unknown-config resource message.
            if (version.Major == 1)
            {
                DeserializeV1(node, version);
                return;
            }
            throw new ArgumentException(string.Format(Watch.Objects.Properties.Resources.exc_unknownConfFile, "GetType"));
        }

        private void DeserializeV1(XmlNode node, Version version)
        {
            // Minor 0 reads location and color directly and parses the end time as a string. Minor
            // 1 uses the base reader but still parses the end time as a string. Minor 2 uses the
            // base reader and decodes the end time from a binary long.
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
        /// Defaults: empty Guid, site 0, peer 0, coordinates 0, empty color. The end time comes
        /// from DateTimeEx.DeserializeXml on the raw string.
        /// </summary>
        public void DeserializeV1_0(XmlNode rootNode)
        {
            ApplicationId = Xml_Helper.GetSimpleValueGuid(rootNode, nameof(ApplicationId), Guid.Empty);
            SiteId = Xml_Helper.GetSimpleValueUShort(rootNode, nameof(SiteId), 0);
            PeerId = Xml_Helper.GetSimpleValueUint(rootNode, nameof(PeerId), 0);
            // The fallback name formats Info_Peer with the PeerId read just above, so moving this
            // line earlier would format 0 instead.
            Name = Xml_Helper.GetValueStr(rootNode, nameof(Name), string.Format(Watch.Objects.Properties.Resources.Info_Peer, PeerId));
            Latitude = Xml_Helper.GetValueDouble(rootNode, NameLatitude, 0);
            Longitude = Xml_Helper.GetValueDouble(rootNode, NameLongitude, 0);
            Color = Xml_Helper.GetValueStr(rootNode, NameColor, "");
            MaintenanceModeEndTime = DateTimeEx.DeserializeXml(Xml_Helper.GetValueStr(rootNode, nameof(MaintenanceModeEndTime)));
            InboundRegions = Region.CreateList(rootNode, nameof(InboundRegions));
            OutboundRegions = Region.CreateList(rootNode, nameof(OutboundRegions));
        }

        private void DeserializeV1_1(XmlNode node, Version version)
        {
            // Location, color and other base values come from the base reader here rather than
            // from NameLatitude, NameLongitude and NameColor.
            base.OnDeserialize(node, version);
            ApplicationId = Xml_Helper.GetSimpleValueGuid(node, nameof(ApplicationId), Guid.Empty);
            SiteId = Xml_Helper.GetSimpleValueUShort(node, nameof(SiteId), 0);
            PeerId = Xml_Helper.GetSimpleValueUint(node, nameof(PeerId), 0);
            Name = Xml_Helper.GetValueStr(node, nameof(Name), string.Format(Watch.Objects.Properties.Resources.Info_Peer, PeerId));
            MaintenanceModeEndTime = DateTimeEx.DeserializeXml(Xml_Helper.GetValueStr(node, nameof(MaintenanceModeEndTime)));
            InboundRegions = Region.CreateList(node, nameof(InboundRegions));
            OutboundRegions = Region.CreateList(node, nameof(OutboundRegions));
        }

        private void DeserializeV1_2(XmlNode node, Version version)
        {
            base.OnDeserialize(node, version);
            ApplicationId = Xml_Helper.GetSimpleValueGuid(node, nameof(ApplicationId), Guid.Empty);
            SiteId = Xml_Helper.GetSimpleValueUShort(node, nameof(SiteId), 0);
            PeerId = Xml_Helper.GetSimpleValueUint(node, nameof(PeerId), 0);
            Name = Xml_Helper.GetValueStr(node, nameof(Name), string.Format(Watch.Objects.Properties.Resources.Info_Peer, PeerId));
            // When the entry is absent, MaintenanceModeEndTime is left at whatever value the
            // object already had rather than reset to null.
            var maintenanceModeEndTime = Xml_Helper.GetValueLong(node, nameof(MaintenanceModeEndTime));
            if (maintenanceModeEndTime.HasValue)
            {
                MaintenanceModeEndTime = DateTimeEx.FromBinary(maintenanceModeEndTime.Value);
            }
            InboundRegions = Region.CreateList(node, nameof(InboundRegions));
            OutboundRegions = Region.CreateList(node, nameof(OutboundRegions));
        }

        /// <summary>
        /// Layout after the base: Guid, SiteId (2 bytes), PeerId (4 bytes), Name, nullable end
        /// time, inbound list, outbound list. OnDeserialize(BinaryReader) must read them in the
        /// same order.
        /// </summary>
        protected override void OnSerialize(BinaryWriter writer)
        {
            base.OnSerialize(writer);

            writer.ExWrite(ApplicationId);
            writer.Write(SiteId);
            writer.Write(PeerId);
            writer.ExWrite(Name);
            writer.ExWrite(MaintenanceModeEndTime);
            // Cast throws InvalidCastException while the list is built if any region does not
            // implement ISerializableObject.
            writer.ExWrite(InboundRegions.Cast<ISerializableObject>().ToList());
            writer.ExWrite(OutboundRegions.Cast<ISerializableObject>().ToList());

        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            base.OnDeserialize(reader);

            ApplicationId = reader.ExReadGuid();
            SiteId = reader.ReadUInt16();
            PeerId = reader.ReadUInt32();
            Name = reader.ExReadString();
            MaintenanceModeEndTime = reader.ExReadNullableDateTimeEx();
            // Region.Create builds each element as the list is read, giving fresh lists in place
            // of the existing ones.
            InboundRegions = reader.ExReadList<IRegion>(Region.Create);
            OutboundRegions = reader.ExReadList<IRegion>(Region.Create);
        }

        /// <summary>
        /// Returns false as soon as base equality, the type check or any field differs.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!base.Equals(obj))
                return false;

            if (!(obj is ConfigSystemGenericPeer o))
                return false;

            if (ApplicationId != o.ApplicationId)
                return false;
            if (SiteId != o.SiteId)
                return false;
            if (PeerId != o.PeerId)
                return false;
            if (Name != o.Name)
                return false;
            // Nullable comparison: both null is equal, one null is unequal, otherwise DateTimeEx's
            // own == decides.
            if (MaintenanceModeEndTime != o.MaintenanceModeEndTime)
                return false;
            // A null list equals only another null list.
            if (InboundRegions == null && o.InboundRegions != null || InboundRegions != null && o.InboundRegions == null)
                return false;
            if (InboundRegions != null && o.InboundRegions != null)
            {
                if (InboundRegions.Count != o.InboundRegions.Count)
                    return false;
                // Order matters: [A, B] and [B, A] have equal counts but fail at index 0.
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
