/*
 * Keeps an ordered list of RangeItem entries and converts it to and from a versioned binary stream
 * and a versioned XML string, with each item writing its own data inside the list. Two factories
 * build default sets whose items carry only localization and themed color keys, with no text or
 * explicit color. Equality is order-sensitive and compares items pairwise through
 * RangeItem.Equals.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Commands;

namespace GALVETIX.Watch.Objects.Config.Ranges
{
    public class RangeSet : ISerializableObject, ISerializeXml
    {
        internal Version Version => new Version(1, 0);

        /// <summary>
        /// Starts empty with the parameterless constructor; the reader and XML constructors set it
        /// only by deserializing, so it can stay null there.
        /// </summary>
        public List<RangeItem> Items { get; set; }

        public RangeSet()
        {
            Items = new List<RangeItem>();
        }

        /// <summary>
        /// Items is assigned only when the stream holds a count, so this instance can end up with a
        /// null list.
        /// </summary>
        public RangeSet(BinaryReader reader)
        {
            Deserialize(reader);
        }

        public RangeSet(string xml)
        {
            DeserializeXml(xml);
        }

        /// <summary>
        /// Seven entries with values ascending from -50 to 50; only the entry at 0 is read-only.
        /// </summary>
        public static RangeSet GetDefaultPnRangeSet()
        {
            return new RangeSet()
            {
                Items = new List<RangeItem>
                {
                    new RangeItem(value: -50, text: null, localizedTextKey: "Range_pn_highDown", color: null, key: "PN_HEATMAP_legend_highdown", isReadonly: false),
                    new RangeItem(value: -25, text: null, localizedTextKey: "Range_pn_mediumDown", color: null, key: "PN_HEATMAP_legend_mediumdown", isReadonly: false),
                    new RangeItem(value: -1, text: null, localizedTextKey: "Range_pn_lowDown", color: null, key: "PN_HEATMAP_legend_lowdown", isReadonly: false),
                    new RangeItem(value: 0, text: null, localizedTextKey: "Range_pn_neutral", color: null, key: "PN_HEATMAP_legend_neutral", isReadonly: true),
                    new RangeItem(value: 1, text: null, localizedTextKey: "Range_pn_lowUp", color: null, key: "PN_HEATMAP_legend_lowup", isReadonly: false),
                    new RangeItem(value: 25, text: null, localizedTextKey: "Range_pn_mediumUp", color: null, key: "PN_HEATMAP_legend_mediumup", isReadonly: false),
                    new RangeItem(value: 50, text: null, localizedTextKey: "Range_pn_highUp", color: null, key: "PN_HEATMAP_legend_highup", isReadonly: false)
                }
            };
        }

        /// <summary>
        /// Five entries; the first has no value and is read-only, and the rest ascend from -110 to
        /// -68.
        /// </summary>
        public static RangeSet GetDefaultRssiRangeSet()
        {
            return new RangeSet()
            {
                Items = new List<RangeItem>()
                {
                    new RangeItem(value: null, text: null, localizedTextKey: "Range_rssi_bad", color: null, key:  "ANALYTICS_Pie_bad", isReadonly: true),
                    new RangeItem(value: -110, text: null, localizedTextKey: "Range_rssi_poor", color: null, key: "ANALYTICS_Pie_poor", isReadonly: false),
                    new RangeItem(value: -102, text: null, localizedTextKey: "Range_rssi_satisfactory", color: null, key: "ANALYTICS_Pie_satisfacory", isReadonly: false),
                    new RangeItem(value: -90, text: null, localizedTextKey: "Range_rssi_good", color: null, key: "ANALYTICS_Pie_normal", isReadonly: false),
                    new RangeItem(value: -68, text: null, localizedTextKey: "Range_rssi_verGood", color: null, key: "ANALYTICS_Pie_excellent", isReadonly: false)
                }
            };
        }

        #region ISerializableObject
        public void Serialize(BinaryWriter writer)
        {
            // Writes the set's version, then the item count, then each item with its own version
            // prefix.
            writer.ExWrite(Version);
            Serialize_1_0(writer);
        }

        public void Deserialize(BinaryReader reader)
        {
            var ver = reader.ExReadVersion();
            if (ver.Major == 1)
            {
                Deserialize_1_0(reader);
            }
        }

        void Serialize_1_0(BinaryWriter writer)
        {
            // Items are written only when ExWriteCount returns true for the count it was given,
            // which may be null when Items is null.
            if (writer.ExWriteCount(Items?.Count))
            {
                foreach (var item in Items)
                {
                    item.Serialize(writer);
                }
            }
        }

        void Deserialize_1_0(BinaryReader reader)
        {
            // Mirrors Serialize_1_0: the list is created only when a count is read, with capacity
            // set to that count.
            if (reader.ExReadCount(out var cnt))
            {
                Items = new List<RangeItem>(cnt);
                for (int i = 0; i < cnt; i++)
                {
                    // Each item reads its own version prefix and fields, so items follow one
                    // another in the stream.
                    Items.Add(new RangeItem(reader));
                }
            }
        }

        #endregion

        #region ISerializeXml
        public string SerializeXml(string title)
        {
            var doc = new XmlDocument();
            var node = doc.CreateElement(title);
            doc.AppendChild(node);
            Xml_Helper.AddValue(node, "Version", Version);
            OnSerialize(node);
            return Xml_Helper.SerializeXml(doc);
        }

        void OnSerialize(XmlNode node)
        {
            // The whole list goes into one Items element, which DeserializeV1_0 reads back as a
            // list of RangeItem.
            Xml_Helper.AddXmlObject(node, Xml_Helper.SerializeListOfXmlObjects("Items", Items));
        }

        public void DeserializeXml(string xml)
        {
            var doc = Xml_Helper.LoadXmlDocum(xml);
            var node = (XmlElement)doc.FirstChild;
            // A missing Version element counts as the current version, 1.0.
            var ver = Xml_Helper.GetValueVersion(node, "Version", Version);
            OnDeserializeXml(node, ver);
        }

        void OnDeserializeXml(XmlNode node, Version version)
        {
            // Major 0 leaves Items untouched, and any other unknown version throws
            // InvalidOperationException.
            switch (version.Major)
            {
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
            Items = Xml_Helper.GetListXmlObjects<RangeItem>(node, "Items");
        }
        #endregion

        public override bool Equals(object obj)
        {
            var one = obj as RangeSet;
            if (one == null)
                return false;
            // A null list and an empty list differ: null?.Count is null while the other is 0, so
            // the counts do not match and the result is false.
            if (Items?.Count != one.Items?.Count)
                return false;
            if (Items != null)
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    // Uses the static object.Equals, which ends up in RangeItem.Equals, so the
                    // same items in another order make the sets unequal.
                    if (!Equals(Items[i], one.Items[i]))
                        return false;
                }
            }
            return true;
        }
    }

}
