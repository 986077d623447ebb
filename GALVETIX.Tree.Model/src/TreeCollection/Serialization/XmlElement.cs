/*
 * Mirrors one tree node and its subtree as plain data: the payload, a nullable checked flag, an
 * expanded flag and child elements. Elements are built from live data through the data constructor
 * and AppendChild, or from XML through the factory constructors. SerializeXml writes the payload
 * under Obj, the children under Children and the flags under IsCh and IsEx. DeserializeXml reads
 * the same keys and rebuilds each child recursively with the same factory. Only elements made by
 * the XML constructors hold a factory, so only those can deserialize.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALVETIX.Tree.Model.TreeCollection.Serialization
{
	using GALVETIX.Common.Helpers;
	using GALVETIX.Common.Interfaces;

	using global::System;
	using global::System.Collections.Generic;
	using global::System.Xml;

	public class XmlElement<T> : ISerializeXml where T : ISerializeXml
	{
		private readonly Func<string, T> m_factory;

		public T Data { get; set; }

		public bool? IsChecked { get; set; }

		public bool IsExpanded { get; set; }

		public List<XmlElement<T>> Children { get; set; } = new List<XmlElement<T>>();

		public XmlElement(T data, bool? isChecked, bool isExpanded)
		{
			// Null data is refused because SerializeXml calls Data.SerializeXml without a check.
			if (data == null) throw new ArgumentNullException();
			Data = data;
			IsChecked = isChecked;
			IsExpanded = isExpanded;
		}

		public XmlElement(string xml, Func<string, T> factory)
		{
			// The factory must be set before DeserializeXml runs. DeserializeXml uses it for this
			// element's payload and hands it to every child element.
			m_factory = factory;
			DeserializeXml(xml);
		}

		public XmlElement(XmlNode parent, Func<string, T> factory)
		{
			m_factory = factory;
			DeserializeXml(parent);
		}

		public XmlElement<T> AppendChild(T item, bool? isChecked, bool isExpanded)
		{
			var child = new XmlElement<T>(item, isChecked, isExpanded);
			Children.Add(child);
			return child;
		}

		// ------------------------------------------------------------------------
		#region Node Serialize / Deserialize XML

		public string SerializeXml(string title)
		{
			var doc = new XmlDocument();
			var parent = doc.CreateElement(title);
			doc.AppendChild(parent);
			SerializeXml(parent);
			return Xml_Helper.SerializeXml(doc);
		}

		public void SerializeXml(XmlElement parent)
		{
			Xml_Helper.AddXmlObject(parent, Data.SerializeXml("Obj"));
			Xml_Helper.AddListOfObjects(parent, "Children", Children);
			Xml_Helper.AddValue(parent, "IsCh", IsChecked);
			Xml_Helper.AddValue(parent, "IsEx", IsExpanded);
		}


		public void DeserializeXml(string xml)
		{
			var doc = Xml_Helper.LoadXmlDocum(xml);
			// Takes the document's first child as the element root, the place where
			// SerializeXml(string) appends its title element.
			var parent = doc.FirstChild;
			DeserializeXml(parent);
		}

		public void DeserializeXml(XmlNode parent)
		{
			var xml_data = Xml_Helper.GetXmlObject(parent, "Obj");
			Data = m_factory(xml_data);

			// Clearing first makes a repeated deserialize replace the children instead of adding
			// to them.
			Children.Clear();
			Children.AddRange(Xml_Helper.GetListXmlObjects(parent, "Children").Select(x => new XmlElement<T>(x, m_factory)));

			IsChecked = Xml_Helper.GetValueBool(parent, "IsCh");
			// IsCh may stay null, but IsEx is unwrapped with .Value, so a null result from
			// GetValueBool throws InvalidOperationException.
			IsExpanded = Xml_Helper.GetValueBool(parent, "IsEx").Value;
		}
		#endregion
	}
}
