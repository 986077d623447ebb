/*
 * Describes one selectable action as an integer id, a caption and a Used flag. Changing the flag
 * raises a change notification. All three values round-trip through an XML string. IdComparer
 * gives identity by id alone and ignores caption and Used.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;

namespace GALVETIX.Watch.UI.WPF.Network.Controls.ActionSelector
{
	public class ActionDescriptor : INotifyPropertyChanged, ISerializeXml
	{
		public int Id { get; private set; }
		public string Caption { get; private set; }

		/// <summary>
		/// Reserved id at int.MaxValue for the entry that stands for actions not listed on their
		/// own; QuickActionSettings looks for it in the root group.
		/// </summary>
		public static int UnlistedActionsId { get; } = int.MaxValue;

		public static IEqualityComparer<ActionDescriptor> IdComparer { get; } = new IdEqualityComparer();

		private bool m_used;

		public bool Used
		{
			get => m_used;
			set
			{
				// Notification fires only on a real change, so assigning the current value raises
				// nothing.
				if (value != m_used)
				{
					m_used = value;
					OnPropertyChanged();
				}
			}
		}

		#region Constructors

		/// <summary>
		/// Leaves Id at 0 and Caption null until DeserializeXml fills them in.
		/// </summary>
		public ActionDescriptor()
		{

		}

		public ActionDescriptor(int id, string caption)
		{
			Id = id;
			Caption = caption;
		}

		#endregion

		#region Events

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion

		#region Serialize

		/// <summary>
		/// Writes a root element named by title holding Id, Caption and Used, the same names
		/// DeserializeXml reads back.
		/// </summary>
		public string SerializeXml(string title)
		{
			var doc = new XmlDocument();
			var root = doc.CreateElement(title);
			doc.AppendChild(root);
			Xml_Helper.AddValue(root, "Id", Id);
			Xml_Helper.AddValue(root, "Caption", Caption);
			Xml_Helper.AddValue(root, "Used", Used);
			return Xml_Helper.SerializeXml(doc);
		}

		/// <summary>
		/// Missing values fall back to Id -1, an empty caption and Used false; Used goes through
		/// its setter, so listeners hear about a change.
		/// </summary>
		public void DeserializeXml(string xml)
		{
			XmlNode node = Xml_Helper.LoadXmlDocum(xml).FirstChild;
			Id = Xml_Helper.GetValueInt(node, "Id", -1).Value;
			Caption = Xml_Helper.GetValueStr(node, "Caption", "");
			Used = Xml_Helper.GetValueBool(node, "Used", false).Value;
		}

		#endregion

		#region EqualityComparer

		private sealed class IdEqualityComparer : IEqualityComparer<ActionDescriptor>
		{
			public bool Equals(ActionDescriptor x, ActionDescriptor y)
			{
				if (ReferenceEquals(x, y))
					return true;
				if (ReferenceEquals(x, null))
					return false;
				if (ReferenceEquals(y, null))
					return false;
				// Objects of different runtime types never compare equal, even with the same id.
				if (x.GetType() != y.GetType())
					return false;
				return x.Id == y.Id;
			}

			/// <summary>
			/// The id itself is the hash, which keeps it consistent with Equals comparing only ids.
			/// </summary>
			public int GetHashCode(ActionDescriptor obj)
			{
				return obj.Id;
			}
		}

		#endregion
	}
}
