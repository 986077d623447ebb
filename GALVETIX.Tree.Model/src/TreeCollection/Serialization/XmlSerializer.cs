/*
 * Converts between a live ITree<T> and XML by way of an XmlElement<T> mirror. To serialize, the
 * tree constructor is used. The root's data and flags are copied, ReformTree mirrors the
 * descendants, and the mirror's XML is stored under the Root key. To deserialize, the factory
 * constructor is used. The Root content is parsed into a mirror, a new tree is created, and
 * CreateTree rebuilds the nodes from it. Each constructor sets only one of the tree and the
 * factory, so an instance serves in one direction only.
 */
using System;
using System.Collections.Generic;

namespace GALVETIX.Tree.Model.TreeCollection.Serialization
{
	using GALVETIX.Common.Helpers;
	using GALVETIX.Common.Interfaces;
	using GALVETIX.Tree.Model.TreeCollection.Interfaces;

	using global::System;
	using global::System.Xml;

	public class XmlSerializer<T> : ISerializeXml where T : ISerializeXml
	{
		private readonly Func<string, T> m_factory;
		public ITree<T> Tree { get; private set; }
		// ----------------------------------------------------
		public XmlSerializer(Func<string, T> factory)
		{
			m_factory = factory;
		}

		public XmlSerializer(ITree<T> tree)
		{
			Tree = tree;
		}

		public string SerializeXml(string title)
		{
			var doc    = new XmlDocument();
			var parent = doc.CreateElement(title);
			doc.AppendChild(parent);
			SerializeXml(parent);
			return Xml_Helper.SerializeXml(doc);
		}

		// ----------------------------------------------------
		public void SerializeXml(XmlElement parent)
		{
			// The root's values are copied here because ReformTree handles only the children it is
			// given.
			var root = new XmlElement<T>(Tree.Root.Data, Tree.Root.IsChecked, Tree.Root.IsExpanded);

			ReformTree(root, Tree.Root.DirectChildren.Nodes);
			// The whole mirror is rendered as one string with a Root title and added as a single
			// object, which DeserializeXml reads back by the same key.
			Xml_Helper.AddXmlObject(parent, root.SerializeXml("Root"));
		}

		// ----------------------------------------------------
		public void DeserializeXml(string xml)
		{
			var doc    = Xml_Helper.LoadXmlDocum(xml);
			var parent = doc.FirstChild;
			DeserializeXml(parent);
		}

		// ----------------------------------------------------
		public void DeserializeXml(XmlNode parent)
		{
			var root_xml = Xml_Helper.GetXmlObject(parent, "Root");
			// Blank or missing Root content leaves Tree as it was, which is null for a serializer
			// made from a factory.
			if (string.IsNullOrWhiteSpace(root_xml)) return;
			var root     = new XmlElement<T>(root_xml, m_factory);

			Tree = NodeTree<T>.NewTree();
			Tree.Root.Data = root.Data;
			Tree.Root.SetIsCheckedSilently(root.IsChecked);
			Tree.Root.IsExpanded = root.IsExpanded;
			CreateTree(Tree.Root, root.Children);
		}

		/// <summary>
		/// Walks depth-first: each node's mirror is appended before its own children are visited,
		/// so child order follows DirectChildren.Nodes.
		/// </summary>
		private void ReformTree(XmlElement<T> parent, IEnumerable<INode<T>> children)
		{
			foreach (var node in children)
			{
				var child = parent.AppendChild(node.Data, node.IsChecked, node.IsExpanded);
				ReformTree(child, node.DirectChildren.Nodes);
			}
		}

		/// <summary>
		/// Reverses ReformTree: AddChild creates each node, then its flags are applied and its
		/// subtree is built, keeping the stored order.
		/// </summary>
		private void CreateTree(INode<T> parent, IEnumerable<XmlElement<T>> children)
		{
			foreach (var transfer in children)
			{
				var node = parent.AddChild(transfer.Data);
				node.SetIsCheckedSilently(transfer.IsChecked);
				node.IsExpanded = transfer.IsExpanded;
				CreateTree(node, transfer.Children);
			}
		}
	}
}
