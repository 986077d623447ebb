/*
 * Describes one entry of a value range and converts it to and from a versioned binary stream and a
 * versioned XML string. An entry has an optional threshold value, a display text capped at
 * MaxTextLength, a localization key, an explicit or themed color and a read-only flag. Both
 * formats put version 1.0 ahead of the fields and branch on it when reading. Equality compares the
 * threshold with a small tolerance and the other fields exactly.
 */
using System;
using System.IO;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Commands;
using System.Windows.Media;

namespace GALVETIX.Watch.Objects.Config.Ranges
{
    public class RangeItem : ISerializableObject, ISerializeXml
    {
        /// <summary>
        /// Written ahead of the fields in both formats; readers branch on it, so a layout change
        /// needs a new version and a matching reader branch.
        /// </summary>
        internal Version Version => new Version(1, 0);

        public Color? Color;
        public string ThemedColorKey;
        public double? Value;
        public bool IsReadonly;

        #region Text
        /// <summary>
        /// Static and writable, so a change affects every instance, but only for text assigned
        /// after the change.
        /// </summary>
        public static int MaxTextLength = 250;
        private string m_text;
        public string Text
        {
            get
            {
                return m_text;
            }
            set
            {
                // Null passes through untouched, since a null length never compares greater; a
                // 300-character string keeps its first 250 characters.
                if (value?.Length > MaxTextLength)
                {
                    value = value.Substring(0, MaxTextLength);
                }
                m_text = value;
            }
        }
        #endregion
        public string LocalizedTextKey;

        public RangeItem()
        {
        }


        public RangeItem(double? value, string text, string localizedTextKey, Color? color, string key, bool isReadonly = false)
        {
            Value = value;
            Text = text;
            LocalizedTextKey = localizedTextKey;
            Color = color;
            ThemedColorKey = key;
            IsReadonly = isReadonly;
        }

        /// <summary>
        /// Fills the fields straight from the stream, which must be positioned at an item's version
        /// prefix.
        /// </summary>
        public RangeItem(BinaryReader reader)
        {
            Deserialize(reader);
        }

        #region ISerializableObject
        public void Serialize(BinaryWriter writer)
        {
            writer.ExWrite(Version);
            Serialize_1_0(writer);
        }

        public void Deserialize(BinaryReader reader)
        {
            var ver = reader.ExReadVersion();
            // Only major 1 is read; for any other major the fields keep their values and only the
            // version is consumed.
            if (ver.Major == 1)
            {
                Deserialize_1_0(reader);
            }
        }

        void Serialize_1_0(BinaryWriter writer)
        {
            // The order here is the order Deserialize_1_0 reads in: Color, ThemedColorKey, Value,
            // IsReadonly, Text, LocalizedTextKey.
            writer.ExWrite(Color);
            writer.ExWrite(ThemedColorKey);
            writer.ExWrite(Value);
            writer.Write(IsReadonly);
            writer.ExWrite(Text);
            writer.ExWrite(LocalizedTextKey);
        }

        void Deserialize_1_0(BinaryReader reader)
        {
            Color = reader.ExReadNullableColor();
            ThemedColorKey = reader.ExReadString();
            Value = reader.ExReadNullableDouble();
            IsReadonly = reader.ReadBoolean();
            // Goes through the Text setter, so a stored string longer than MaxTextLength is
            // truncated on load.
            Text = reader.ExReadString();
            LocalizedTextKey = reader.ExReadString();
        }

        #endregion

        #region ISerializeXml
        public string SerializeXml(string title)
        {
            var doc = new XmlDocument();
            // The root element is named by title, and the version is written as its first child so
            // DeserializeXml can branch on it.
            var node = doc.CreateElement(title);
            doc.AppendChild(node);
            Xml_Helper.AddValue(node, "Version", Version);
            OnSerialize(node);
            return Xml_Helper.SerializeXml(doc);
        }

        public void DeserializeXml(string xml)
        {
            var doc = Xml_Helper.LoadXmlDocum(xml);
            var node = (XmlElement)doc.FirstChild;
            // A document without a Version element is treated as the current version.
            var ver = Xml_Helper.GetValueVersion(node, "Version", Version);
            OnDeserializeXml(node, ver);
        }

        void OnSerialize(XmlNode node)
        {
            // The color goes into its own small XML document with one A, R, G and B value each.
            Xml_Helper.AddValue(node, "Color", Color, (color, s) =>
            {
                var doc = new XmlDocument();
                var elm = doc.CreateElement(s);
                doc.AppendChild(elm);
                Xml_Helper.AddValue(elm, "A", color?.A == null ? (ushort?)null : (ushort)color?.A);//workaround to avoid possible problems with different types in different versions of .NET
                Xml_Helper.AddValue(elm, "R", color?.R == null ? (ushort?)null : (ushort)color?.R);
                Xml_Helper.AddValue(elm, "G", color?.G == null ? (ushort?)null : (ushort)color?.G);
                Xml_Helper.AddValue(elm, "B", color?.B == null ? (ushort?)null : (ushort)color?.B);
                return Xml_Helper.SerializeXml(doc);

            });
            Xml_Helper.AddValue(node, "ThemedColorKey", ThemedColorKey);
            Xml_Helper.AddValue(node, "Value", Value);
            Xml_Helper.AddValue(node, "IsReadonly", IsReadonly);
            Xml_Helper.AddValue(node, "Text", Text);
            Xml_Helper.AddValue(node, "LocalizedTextKey", LocalizedTextKey);
        }

        void OnDeserializeXml(XmlNode node, Version version)
        {
            switch (version.Major)
            {
                // Major 0 reads nothing; any other unknown major or minor throws
                // InvalidOperationException.
                case 0:
                    break;
                case 1:
                    switch (version.Minor)
                    {
                        case 0:
                            DeserializeV1_0((XmlElement)node);
                            break;
                        default:
                            throw new InvalidOperationException();
                    }
                    break;
                default:
                    throw new InvalidOperationException();
            }
        }

        private void DeserializeV1_0(XmlElement node)
        {
            Color = Xml_Helper.GetObject(node, "Color", (XmlElement element) =>
            {
                var A = Xml_Helper.GetValueByte(element, "A");
                var R = Xml_Helper.GetValueByte(element, "R");
                var G = Xml_Helper.GetValueByte(element, "G");
                var B = Xml_Helper.GetValueByte(element, "B");
                // A color is built only when all four channels were read; if any is missing, Color
                // becomes null rather than partly filled.
                if (A.HasValue && R.HasValue && G.HasValue && B.HasValue)
                {
                    return (Color?)(new Color() { A = A.Value, R = R.Value, G = G.Value, B = B.Value });
                }
                return null;
            });
            // The string readers pass the current values as fallbacks, so absent elements leave
            // those fields unchanged.
            ThemedColorKey = Xml_Helper.GetValueStr(node, "ThemedColorKey", ThemedColorKey);
            Value = Xml_Helper.GetValueDouble(node, "Value");
            IsReadonly = Xml_Helper.GetSimpleValueBool(node, "IsReadonly", IsReadonly);
            Text = Xml_Helper.GetValueStr(node, "Text", Text);
            LocalizedTextKey = Xml_Helper.GetValueStr(node, "LocalizedTextKey", LocalizedTextKey);
        }
        #endregion

        public override bool Equals(object obj)
        {
            var one = obj as RangeItem;
            if (one == null)
                return false;
            if (Color != one.Color)
                return false;
            if (ThemedColorKey != one.ThemedColorKey)
                return false;
            // Two null values match, and a null never matches a number.
            if (Value.HasValue != one.Value.HasValue)
                return false;
            if (Value.HasValue)
            {
                // Values count as equal when they differ by at most 0.00001: 1.000004 matches 1.0,
                // 1.00002 does not.
                if (Math.Abs(Value.Value - one.Value.Value) > 0.00001)
                    return false;
            }
            if (IsReadonly != one.IsReadonly)
                return false;
            // The stored text is compared, already truncated to MaxTextLength.
            if (m_text != one.m_text)
                return false;
            if (LocalizedTextKey != one.LocalizedTextKey)
                return false;
            return true;
        }
    }
}
