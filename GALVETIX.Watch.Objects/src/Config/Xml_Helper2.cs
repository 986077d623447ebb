using System.Collections.Generic;
using System.Xml;
using GALVETIX.Common.Helpers;

namespace GALVETIX.Watch.Objects.Config
{
    /// <summary>
    /// Writes values as child elements the way Xml_Helper does, but builds the child nodes with
    /// the owning document, so an ISerializeXml2 object writes itself straight into its element
    /// and Xml_Helper reads the result back.
    /// </summary>
    public static class Xml_Helper2
    {
        private const string ItemName = "Item";

        /// <summary>
        /// Adds the value as a child element; a null value adds nothing.
        /// </summary>
        public static void AddValue(this XmlDocument doc, XmlNode node, string name, object value)
        {
            if (value == null)
                return;

            if (value is ISerializeXml2 xmlObject)
            {
                var element = doc.CreateElement(name);
                node.AppendChild(element);

                xmlObject.SerializeXml2(doc, element);

                return;
            }

            Xml_Helper.AddValue(node, name, value);
        }

        /// <summary>
        /// Adds a child named name with one element per entry, each named itemName.
        /// </summary>
        public static void AddListOfObjects(this XmlDocument doc, XmlNode node, string name, IList<ISerializeXml2> items, string itemName = ItemName)
        {
            var list = doc.CreateElement(name);
            node.AppendChild(list);

            if (items == null)
                return;

            foreach (var item in items)
            {
                var element = doc.CreateElement(itemName);
                list.AppendChild(element);

                item.SerializeXml2(doc, element);
            }
        }

        public static string SerializeXml(XmlDocument doc)
        {
            return Xml_Helper.SerializeXml(doc);
        }
    }
}
