/*
 * Describes a map region as an ordered list of latitude/longitude corners. It has XML persistence
 * at format version 1.0 and a binary form that appends the corner list after the fields Region
 * writes. Equality and hashing extend the Region centre comparison with the corners in order, so
 * the same corners in a different order give a different region.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

using GALVETIX.Common.Helpers;
using GALVETIX.Shared.Common;

using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.Commands.MonitoringMap
{
    public class PolylineRegion : Region, IPolylineRegion
    {
        /// <summary>
        /// Polyline corners
        /// </summary>
        private List<(double Latitude, double Longitude)> m_points = new List<(double Latitude, double Longitude)>();

        /// <summary>
        /// Полилиния точек (широта, долгота)
        /// </summary>
        public List<(double Latitude, double Longitude)> Points
        {
            get => m_points;
            // The setter replaces the list itself, so a caller still holding the old list no
            // longer sees changes.
            set => m_points = value;
        }
        
        public override bool IsValid()
        {
            // At least three corners are required for the region to count as valid.
            return Points.Count >= 3;
        }

        public override IRegion Copy()
        {
            PolylineRegion copy = new PolylineRegion();
            // The points are value tuples, so AddRange gives the copy its own list holding the
            // same coordinates.
            copy.Points.AddRange(this.Points);
            return copy;
        }

        public override bool Equals(object other)
        {
            if (!base.Equals(other))
                return false;
            var pt = other as PolylineRegion;
            if (pt != null)
            {
                // A null list on the other side yields a null count, which never equals this
                // count, so the regions compare unequal.
                if (Points.Count != pt.Points?.Count)
                    return false;
                for (int i = 0; i < this.Points.Count; i++)
                {
                    var pt0 = Points[i];
                    var pt1 = pt.Points[i];
                    if (pt0.Latitude != pt1.Latitude || pt0.Longitude != pt1.Longitude)
                        return false;
                }
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            var hash = base.GetHashCode();

            if (Points != null)
            {
                foreach (var pt in Points)
                    hash = hash * 23 + pt.GetHashCode();
            }

            return hash;
        }

        public override Version GetVersion()
        {
            return new Version(1, 0);
        }

        public override void OnSerialize(XmlNode node)
        {
            Xml_Helper.AddValue(node, nameof(Latitude), Latitude);
            Xml_Helper.AddValue(node, nameof(Longitude), Longitude);
            // Each corner is stored as one string, with latitude and longitude joined by '|' in
            // invariant culture. For example, (1.5, -2.25) becomes 1.5|-2.25.
            Xml_Helper.AddListOfObjects(node, nameof(Points), Points.Select(x =>
                    x.Latitude.ToString(CultureInfo.InvariantCulture) + "|" +
                    x.Longitude.ToString(CultureInfo.InvariantCulture)
                )
            );
        }

        public override void OnDeserialize(XmlNode node, Version version)
        {
            if (version.Major == 1)
            {
                DeserializeV1(node);
            }
            else
                throw new ArgumentException(string.Format(Resources.exc_unknownConfFile, nameof(GetType)));
        }

        private void DeserializeV1(XmlNode node)
        {
            Latitude = Xml_Helper.GetSimpleValueDouble(node, nameof(Latitude), Latitude);
            Longitude = Xml_Helper.GetSimpleValueDouble(node, nameof(Longitude), Longitude);

            // Existing corners are cleared first, so reading replaces the list. Each entry is
            // split on '|' and parsed with invariant culture, the inverse of OnSerialize.
            Points.Clear();
            Points.AddRange(
                Xml_Helper.GetValuesStringList(node, nameof(Points)).Select(x =>
                {
                    var subs = x.Split('|');
                    return (double.Parse(subs[0], CultureInfo.InvariantCulture), double.Parse(subs[1], CultureInfo.InvariantCulture));
                })
            );
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            // The list is written with the shared ExWrite helper after the fields Region.Serialize
            // writes, and it must be read back with ExReadListDoubleDouble.
            BinaryExtensions.ExWrite(writer, Points);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            Points = BinaryExtensions.ExReadListDoubleDouble(reader);
        }

        public override RegionType RegionType { get; set; } = RegionType.Polyline;
    }
}
