/*
 * Adds latitude, longitude, a map pin color and a creation time to the guid-carrying config base,
 * and carries them through XML, the second XML writer and binary form. Every serialize and
 * deserialize override first delegates to the base, then handles the four values in the fixed
 * order latitude, longitude, color, created. Equals builds on the base comparison, treats blank
 * colors and unset times as matching anything, and allows one second of drift between creation
 * times.
 */
using System;
using System.IO;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Commands;

namespace GALVETIX.Watch.Objects.Config.Base
{
    /// <summary>
    /// implements config object with predefined properties
    /// </summary>
    public abstract class ConfigBaseWithLLC : ConfigBaseWithGuid
    {
        public const string NameLatitude = "Latitude";
        public const string NameLongitude = "Longitude";
        public const string NameColor = "Color";
        public const string NameCreated = "Created";

        /// <summary>
        /// address latitude
        /// </summary>
        public virtual double? Latitude { get; set; }

        /// <summary>
        /// address longitude
        /// </summary>
        public virtual double? Longitude { get; set; }

        /// <summary>
        /// map pin color
        /// </summary>
        public virtual string Color { get; set; }

        /// <summary>
        /// created/initiated date/time
        /// </summary>
        public virtual DateTimeEx Created { get; set; }

        protected ConfigBaseWithLLC()
        { }

        /// <summary>
        /// The id goes to the guid base; the other four values are stored as given, null
        /// coordinates included.
        /// </summary>
        protected ConfigBaseWithLLC(Guid id, double? latitude, double? longitude, string color, DateTimeEx created)
            :base(id)
        {
            Latitude = latitude;
            Longitude = longitude;
            Color = color;
            Created = created;
        }

        /// <summary>
        /// Uses the parameterless base and fills every value by calling Deserialize on the element.
        /// </summary>
        public ConfigBaseWithLLC(XmlElement node) 
        {
            Deserialize(node);
        }

        /// <summary>
        /// serialize object to Xml
        /// </summary>
        public override void OnSerialize(XmlNode node)
        {
            base.OnSerialize(node);
            node.AddValue(NameLatitude, Latitude);
            node.AddValue(NameLongitude, Longitude);
            node.AddValue(NameColor, Color);
            node.AddValue(NameCreated, Created.SerializeXml());
        }
        public override void OnSerialize2(XmlDocument doc, XmlNode node)
        {
            base.OnSerialize2(doc, node);
            Xml_Helper2.AddValue(doc, node, NameLatitude, Latitude);
            Xml_Helper2.AddValue(doc, node, NameLongitude, Longitude);
            Xml_Helper2.AddValue(doc, node, NameColor, Color);
            Xml_Helper2.AddValue(doc, node, NameCreated, Created.SerializeXml());

        }

        /// <summary>
        /// deserialize from Xml
        /// </summary>
        public override void OnDeserialize(XmlNode node, Version version)
        {
            base.OnDeserialize(node, version);
            // A missing latitude or longitude is read as null, matching the binary round trip.
            Latitude = string.IsNullOrWhiteSpace(node.GetValueStr(NameLatitude)) ? (double?)null : node.GetValueDouble(NameLatitude, 0d);
            Longitude = string.IsNullOrWhiteSpace(node.GetValueStr(NameLongitude)) ? (double?)null : node.GetValueDouble(NameLongitude, 0d);
            Color = node.GetValueStr(NameColor);
            // DateTimeEx.MinValue is passed as the fallback value for Created.
            Created = DateTimeEx.DeserializeXml(node.GetValueStr(NameCreated), DateTimeEx.MinValue);
        }

        /// <summary>
        /// The binary write order must match OnDeserialize(BinaryReader) exactly: base data, then
        /// latitude, longitude, color and created.
        /// </summary>
        protected override void OnSerialize(BinaryWriter writer)
        {
            base.OnSerialize(writer);
            writer.ExWrite(Latitude);
            writer.ExWrite(Longitude);
            writer.ExWrite(Color);
            Created.Serialize(writer);
        }

        /// <summary>
        /// Reads in the same order the writer uses; changing one method without the other shifts
        /// every later value.
        /// </summary>
        protected override void OnDeserialize(BinaryReader reader)
        {
            base.OnDeserialize(reader);
            Latitude = reader.ExReadNullableDouble();
            Longitude = reader.ExReadNullableDouble();
            Color = reader.ExReadString();
            Created = DateTimeEx.Deserialize(reader, false);
        }

        /// <summary>
        /// Equals override
        /// </summary>
        public override bool Equals(object obj)
        {
            // The base checks run first; the location fields are compared only after they pass.
            if (!base.Equals(obj))
                return false;

            // The pattern match also rejects null and objects outside this hierarchy before the
            // field reads below.
            if (!(obj is ConfigBaseWithLLC o))
                return false;

            // Object.Equals on the nullables: two nulls match, null against a value does not, and
            // values must be exactly equal, so 1.0 and 1.0000001 differ.
            if (!Equals(Latitude, o.Latitude))
                return false;

            if (!Equals(Longitude, o.Longitude))
                return false;

            // Colors fail only when they differ and both are non-blank: "red" against "" passes,
            // while "red" against "blue" or "Red" fails because string == is ordinal.
            if (Color != o.Color && !string.IsNullOrWhiteSpace(Color) && !string.IsNullOrWhiteSpace(o.Color))
                return false;

            // Times are compared only when both are set. A difference of more than one second
            // in either direction fails.
            if (Created != default(DateTimeEx) && o.Created != default(DateTimeEx) && (Created - o.Created).Duration() > TimeSpan.FromSeconds(1))
                return false;

            return true;
        }
    }
}
