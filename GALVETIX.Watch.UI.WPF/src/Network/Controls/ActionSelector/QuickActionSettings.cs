/*
 * Keeps an ordered list of action groups and persists it as one XML list. Items and Groups are
 * computed from the private list on each access. Groups builds a new dictionary keyed by id every
 * time, so two groups sharing an id make it throw. IncludeUnlistedActions looks up the root group
 * through that dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Watch.UI.WPF.Network.Tags;

namespace GALVETIX.Watch.UI.WPF.Network.Controls.ActionSelector
{
	public class QuickActionSettings : ISerializeXml
	{
		private readonly List<ActionSetDescriptor> m_items = new List<ActionSetDescriptor>();

		public QuickActionSettings()
		{

		}

		public QuickActionSettings(params ActionSetDescriptor[] items) : this()
		{
			m_items.AddRange(items);
		}

		public bool IncludeUnlistedActions
		{
			get
			{
				// The root group's id is the integer value of a default tag's Type.
				var rootGroupId = (int)new TagDefault().Type;
				// True only when the root group exists and holds the reserved unlisted-actions
				// entry with Used set.
				return Groups.TryGetValue(rootGroupId, out var descriptor) &&
					   descriptor.Items.Any(x =>
						   x.Id == ActionDescriptor.UnlistedActionsId && x.Used);
			}
		}

		/// <summary>
		/// The projection hands out a lazy sequence that callers cannot cast back to the list and
		/// modify.
		/// </summary>
		public IEnumerable<ActionSetDescriptor> Items => m_items.Select(x => x);

		public IDictionary<int, ActionSetDescriptor> Groups => m_items.ToDictionary(x => x.Id, x => x);

		/// <summary>
		/// The default -1 appends; any other index inserts there, and List.Insert throws outside 0
		/// to Count.
		/// </summary>
		public void Add(ActionSetDescriptor d, int index = -1)
		{
			if (index == -1)
			{
				m_items.Add(d);
			}
			else
			{
				m_items.Insert(index, d);
			}
		}

		public void Remove(int id)
		{
			// Removes every group with that id, or nothing if none matches.
			m_items.RemoveAll(x => x.Id == id);
		}

		public bool Any()
		{
			return m_items.Any();
		}

		public void Clear()
		{
			m_items.Clear();
		}

		#region Serialize

		public string SerializeXml(string title)
		{
			var doc = new XmlDocument();
			var root = doc.CreateElement(title);
			doc.AppendChild(root);
			Xml_Helper.AddListOfObjects(root, "Items", m_items);
			return Xml_Helper.SerializeXml(doc);
		}

		public void DeserializeXml(string xml)
		{
			XmlNode node = Xml_Helper.LoadXmlDocum(xml).FirstChild;
			// Clearing first makes deserialization replace the groups instead of adding to them.
			m_items.Clear();
			m_items.AddRange(Xml_Helper.GetValuesObjectList<ActionSetDescriptor>(node, "Items"));
		}

		#endregion
	}
}
