/*
 * Holds an ordered list of condition items, walks it for visitors, and writes it to or reads it
 * from XML or a binary stream. Both writers store only enabled items behind a leading count. Both
 * readers rebuild a fresh list through ModelItemFactory, which picks each item's class from its
 * stored type, so a round trip drops disabled items.
 */
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Shared.Common;
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Xml;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Common
{
    using Shared = GALVETIX.Watch.Objects.Filter.Conditions.Models;
    public class ModelItemComposite : ISerializeXml
    {
        private List<ModelItem> m_items;
        
        /// <summary>
        /// The list stays null here, so a Deserialize call must fill it before Accept, GetItems or
        /// Serialize is used.
        /// </summary>
        public ModelItemComposite() 
        {

        }

        /// <summary>
        /// Copies the given items into a new list, so later changes to the array do not reach it.
        /// </summary>
        public ModelItemComposite(params ModelItem[] items)
        {
            m_items = new List<ModelItem>(items);
        }

        public ModelItemComposite(BinaryReader reader)
        {
            Deserialize(reader);
        }

        public ModelItemComposite(XmlElement node)
        {
            Deserialize(node);
        }

        public ModelItemComposite(string xml)
        {
            DeserializeXml(xml);
        }
        public ModelItemComposite(ModelItemComposite source)
        {
            this.UpdateProperties(source);
        }

        /// <summary>
        /// Only items that pass predicate are visited. The dynamic cast makes the Visit overload be
        /// chosen at run time from each item's concrete class.
        /// </summary>
        public void Accept(IConditionVisitor v, Predicate<ModelItem> predicate)
        {
            foreach (var obj in m_items.Where(x => predicate(x))) { v.Visit((dynamic)obj);}
        }

        public IEnumerable<ModelItem> GetItems()
        {
            // Returns the live list rather than a copy, and it includes disabled items.
            return m_items;
        }

        #region Xml
        public string SerializeXml(string title)
        {
            XmlDocument doc = new XmlDocument();
            // The root element takes the given title and holds Count plus one Obj element per
            // written item.
            XmlElement n = doc.CreateElement(title);
            doc.AppendChild(n);
            Serialize(n);
            return Xml_Helper.SerializeXml(doc);
        }

        public void DeserializeXml(string xml)
        {
            XmlNode xmlFile = Xml_Helper.LoadXmlDocum(xml).FirstChild;
            Deserialize((XmlElement)xmlFile);
        }

        public void Serialize(XmlElement n)
        {
            // Count is the number of enabled items, which matches the number of Obj elements
            // written below.
            var items = m_items.Where(x => x.IsEnabled).ToList();
            n.AddUpdateValue("Count", items.Count);
            foreach (var obj in items)
            {
                // Each item goes in its own Obj element with its ModelType, and Deserialize hands
                // that element to the factory.
                n.AddXmlObject(obj.SerializeXml("Obj"));
                ((XmlElement)n.LastChild).AddUpdateValue("ModelType", obj.GetObjType());
            }
        }

        public void Deserialize(XmlElement n)
        {
            m_items = new List<ModelItem>();
            // Each pass hands the next Obj element to the factory, which reads that item's
            // ModelType and values from it.
            var objs = n.ChildNodes.OfType<XmlElement>().Where(x => x.Name == "Obj").ToList();
            // Count decides how many Obj elements are read. If it is larger than the number
            // present, indexing objs throws.
            int c = (int)n.GetValueInt("Count");
            for (int i = 0; i < c; i++)
            {
                m_items.Add(ModelItemFactory.Create(objs[i]));
            }
        }
        #endregion

        #region Binary
        public void Serialize(BinaryWriter writer)
        {
            var items = m_items.Where(x => x.IsEnabled).ToList();
            writer.Write(items.Count);
            foreach (var obj in items)
            {
                // The type goes first as an int, so ModelItemFactory.Create(BinaryReader) can pick
                // the class before the item reads its own fields.
                writer.Write((int) obj.GetObjType());
                obj.Serialize(writer);
            }
        }

        public void Deserialize(BinaryReader reader)
        {
            // Replaces any existing list instead of appending to it.
            m_items = new List<ModelItem>();
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                m_items.Add(ModelItemFactory.Create(reader));
            }
        }
        #endregion
    }    
}
