/*
 * Base for items stored in the filter rule tree, each tagged with a ConfigItemType so the
 * factories can rebuild the right subclass. XML places the tag in an ObjType element after the
 * named base data, while binary writes it as an int before the base data. The static Create
 * overloads read the tag and construct ConfigItemAction or ConfigItemNull, throwing for Unset or
 * any other value.
 */
using System;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.FilterRules
{
    public abstract class ConfigItem : NamedDataItem
    {
        public enum ConfigItemType
        {
            Unset,
            Null,
            Action
        }
        

        public abstract ConfigItemType GetItemType();
        public abstract void Accept(Func<IVisitor> f);
        protected ConfigItem (Func<string> name)
            : base(name)
        {}

        protected ConfigItem()
            : base(() => Properties.Resources.NotSet)
        {
        }

        public override void OnSerialize(XmlNode node)
        {
            base.OnSerialize(node);
            node.AddValue("ObjType", this.GetItemType());
        }

        public override void Serialize(System.IO.BinaryWriter writer)
        {
            // The tag is written first so Create(BinaryReader) can choose the subclass before
            // anything else is read.
            writer.Write((int)this.GetItemType());
            base.Serialize(writer);
        }

        public override void Deserialize(System.IO.BinaryReader reader)
        {
            // The type tag written by Serialize is read back here, so CreateCopy round-trips;
            // Create(BinaryReader) only peeks at it.
            reader.ReadInt32();
            base.Deserialize(reader);
        }

        public static ConfigItem Create(XmlNode n)
        {
            // A missing ObjType element yields Unset, which falls through to the throw below.
            switch (n.GetValueEnum("ObjType", ConfigItemType.Unset))
            {
                case ConfigItemType.Action:
                    return new ConfigItemAction(n);
                case ConfigItemType.Null:
                    // The XML node is not passed on, so the Null item keeps its constructor
                    // values.
                    return new ConfigItemNull();
                case ConfigItemType.Unset:
                default:
                    throw new InvalidOperationException();
            }
        }
        public static ConfigItem Create(string xml)
        {
            // Parses the string and uses the document's first child as the item node.
            return Create(Xml_Helper.LoadXmlDocum(xml).FirstChild);
        }

        public static ConfigItem Create(System.IO.BinaryReader br)
        {
            // The tag is peeked and the stream moved back, because Deserialize reads it again.
            ConfigItemType objType = (ConfigItemType)br.ReadInt32();
            // Moving back four bytes needs a seekable BaseStream, because setting Position on a
            // non-seekable stream throws.
            br.BaseStream.Position -= sizeof(int);
            switch (objType)
            {
                case ConfigItemType.Action:
                    return new ConfigItemAction(br);
                case ConfigItemType.Null:
                {
                    ConfigItem nullItem = new ConfigItemNull();
                    nullItem.Deserialize(br);
                    return nullItem;
                }
                case ConfigItemType.Unset:
                default:
                    throw new InvalidOperationException();
            }
        }
    }
}
