/*
 * Abstract base for map regions that handles what every region kind shares: centre coordinates,
 * size, equality, and the framing of both XML and binary persistence. Subclasses supply the
 * version, the validity rule and their own payload through the OnSerialize and OnDeserialize
 * hooks. The static Create overloads read the stored RegionType and build the matching subclass
 * before handing it the rest of the data. Binary data must therefore be read through
 * Create(BinaryReader), which consumes the type tag that Deserialize(BinaryReader) does not read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Shared.Common;

using GALVETIX.Watch.Objects.Config;

namespace GALVETIX.Watch.Objects.Commands.MonitoringMap
{
    public abstract class Region : IRegion, ISerializeXml2
    {
        /// <summary>
        /// Latitude
        /// </summary>
        public double Latitude { get; set; }

        /// <summary>
        /// Longitude
        /// </summary>
        public double Longitude { get; set; }

        /// <summary>
        /// Width and Height travel only in the binary form. The XML form does not store them.
        /// </summary>
        public int Width { get; set; }

        public int Height { get; set; }

        public abstract RegionType RegionType { get; set; }

        public virtual IRegion Copy()
        {
            // The default copy round-trips through an XML string and Create. Subclasses may
            // override it.
            return Create(SerializeXml("copy"));
        }

        public abstract Version GetVersion();

        public abstract bool IsValid();

        public virtual void Serialize(XmlNode parentNode)
        {
            // Everything goes under a child element named Region, which holds Version and TypeOf
            // before the subclass payload.
            var subNode = Xml_Helper.AddNode(parentNode, nameof(Region));
            Xml_Helper.AddValue(subNode, "Version", GetVersion());
            Xml_Helper.AddValue(subNode, "TypeOf", RegionType);
            OnSerialize(subNode);
        }

        public abstract void OnSerialize(XmlNode node);

        public virtual IRegion Deserialize(XmlNode node)
        {
            // A missing Version reads as 0.0, which the circle and polyline subclasses reject
            // because they accept only major version 1.
            Version version = Xml_Helper.GetValueVersion(node, "Version", new Version(0, 0));
            RegionType = Xml_Helper.GetValueEnum<RegionType>(node, "TypeOf", RegionType);
            OnDeserialize(node, version);
            return this;
        }

        public abstract void OnDeserialize(XmlNode node, Version version);

        protected abstract void OnSerialize(BinaryWriter writer);

        protected abstract void OnDeserialize(BinaryReader reader);

        public static IRegion Create(string xml)
        {
            // The string's first node is the root element that SerializeXml creates, and the
            // Region element is searched for under it.
            return Create(Xml_Helper.LoadXmlDocum(xml).FirstChild);
        }

        public static IRegion Create(RegionType type)
        {
            switch (type)
            {
                // Unknown yields null. Values outside the enum throw ArgumentOutOfRangeException.
                case RegionType.Unknown:
                    return null;
                case RegionType.Polyline:
                    return new PolylineRegion();
                case RegionType.Circle:
                    return new CircleRegion();
                case RegionType.Union:
                    return new UnionRegion();
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public static IRegion Create(XmlNode parentNode)
        {
            var subNode = Xml_Helper.FindElement(parentNode, nameof(Region));
            // Returns null when no Region element exists or when its TypeOf is missing or Unknown.
            if (subNode == null) return null;
            var outputRegion = Create(Xml_Helper.GetValueEnum<RegionType>(subNode, "TypeOf", RegionType.Unknown));
            outputRegion?.Deserialize(subNode);
            return outputRegion;
        }

        public static IRegion Create(BinaryReader reader)
        {
            // Reads the type tag that Serialize(BinaryWriter) writes first, then lets the new
            // instance read the remaining fields. An Unknown tag gives null, and nothing more is
            // read.
            var ret = Create((RegionType)reader.ReadInt32());
            ((ISerializableObject)ret)?.Deserialize(reader);
            return ret;
        }

        public static List<IRegion> CreateList(XmlNode parentNode, string nodeName)
        {
            var outputRegions = new List<IRegion>();
            var ldComponents = Xml_Helper.GetListXmlObjects(parentNode, nodeName);
            if (ldComponents.Count > 0)
            {
                foreach (var comp in ldComponents)
                {
                    // Entries can be null where a node lacks a Region element or has an Unknown
                    // type.
                    outputRegions.Add(Create(comp));
                }
            }

            return outputRegions;
        }

        public override bool Equals(object other)
        {
            // Base equality compares only the centre. Subclasses add their own fields on top.
            if (this == other)
                return true;
            var region = other as Region;
            return region != null && this.Latitude == region.Latitude && this.Longitude == region.Longitude;
        }

        public override int GetHashCode()
        {
            // Standard 17/23 multiply-add hash of the centre, which subclasses extend.
            var hash = 17;
            hash = hash * 23 + Latitude.GetHashCode();
            hash = hash * 23 + Longitude.GetHashCode();
            return hash;
        }

        public string SerializeXml(string title)
        {
            XmlDocument xmlDoc = new XmlDocument();
            var rootNode = xmlDoc.CreateElement(title);
            xmlDoc.AppendChild(rootNode);
            Serialize(rootNode);
            return Xml_Helper.SerializeXml(xmlDoc);
        }

        public void SerializeXml2(XmlDocument doc, XmlElement node)
        {
            Serialize(node);
        }

        public void DeserializeXml(string source)
        {
            XmlNode parentNode = Xml_Helper.LoadXmlDocum(source).FirstChild;
            var subNode = Xml_Helper.FindElement(parentNode, nameof(Region));
            Deserialize(subNode);
        }

        public void Serialize(BinaryWriter writer)
        {
            // The order is type tag, latitude, longitude, width, height, then the subclass
            // payload. Deserialize reads the same fields without the tag.
            writer.Write((int)RegionType);
            writer.Write(this.Latitude);
            writer.Write(this.Longitude);
            writer.Write(this.Width);
            writer.Write(this.Height);
            OnSerialize(writer);
        }

        public void Deserialize(BinaryReader reader)
        {
            this.Latitude = reader.ReadDouble();
            this.Longitude = reader.ReadDouble();
            this.Width = reader.ReadInt32();
            this.Height = reader.ReadInt32();
            OnDeserialize(reader);
        }
    }
}
