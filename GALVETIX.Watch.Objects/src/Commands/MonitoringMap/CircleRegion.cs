/*
 * Describes a circular map region by its centre latitude and longitude plus a radius in metres. It
 * has XML persistence at format version 1.0 and a binary form that appends the radius after the
 * fields Region writes. Radius is clamped when set, and equality and hashing extend the Region
 * centre comparison with the radius.
 */
using System;
using System.IO;
using System.Xml;

using GALVETIX.Common.Helpers;

using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.Commands.MonitoringMap
{
    public class CircleRegion : Region, ICircleRegion
    {
        private int m_radius;

        /// <summary>
        /// in metres
        /// </summary>
        public int Radius
        {
            get => m_radius;
            // Clamps only when the value changes. Setting 5 stores 10 and setting 250000 stores
            // 100000, but setting 0 on a fresh instance leaves 0 because it equals the initial
            // field.
            set
            {
                if (value != m_radius)
                {
                    m_radius = value;
                    if (m_radius < 10)
                    {
                        m_radius = 10;
                    }
                    if (m_radius > 100000)
                    {
                        m_radius = 100000;
                    }
                }
            }
        }

        public override bool IsValid()
        {
            // A fresh circle therefore stays invalid until a non-zero radius is assigned.
            return Radius > 0;
        }

        public override IRegion Copy()
        {
            // Builds the copy from the centre and radius only.
            return new CircleRegion
            {
                Latitude = Latitude,
                Longitude = Longitude,
                Radius = Radius
            };
        }

        public override bool Equals(object obj)
        {
            if (!base.Equals(obj)) return false;
            CircleRegion castOther = obj as CircleRegion;
            return castOther != null && castOther.Radius == Radius;
        }

        public override int GetHashCode()
        {
            int hash = base.GetHashCode();
            return hash * 23 + Radius.GetHashCode();
        }

        public override Version GetVersion()
        {
            return new Version(1, 0);
        }

        public override void OnSerialize(XmlNode node)
        {
            Xml_Helper.AddValue(node, nameof(Latitude), Latitude);
            Xml_Helper.AddValue(node, nameof(Longitude), Longitude);
            Xml_Helper.AddValue(node, nameof(Radius), Radius);
        }

        public override void OnDeserialize(XmlNode node, Version version)
        {
            // Any major version other than 1 is rejected with an ArgumentException.
            if (version.Major == 1)
                DeserializeV1(node);
            else
                throw new ArgumentException(string.Format(Resources.exc_unknownConfFile, nameof(GetType)));
        }

        private void DeserializeV1(XmlNode node)
        {
            // Missing elements fall back to the current values, and Radius goes through the
            // clamping setter.
            Latitude = Xml_Helper.GetSimpleValueDouble(node, nameof(Latitude), Latitude);
            Longitude = Xml_Helper.GetSimpleValueDouble(node, nameof(Longitude), Longitude);
            Radius = Xml_Helper.GetSimpleValueInt(node, nameof(Radius), Radius);
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            // Only the radius is written here. RegionType, centre, Width and Height are written
            // before it by Region.Serialize.
            writer.Write(Radius);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            Radius = reader.ReadInt32();
        }

        public override RegionType RegionType { get; set; } = RegionType.Circle;
    }
}
