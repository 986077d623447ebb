/*
 * Provides a WPF control that exposes the logic tree's top-level children and a list of actions as
 * dependency properties. It runs an edit session over a TreeTagConfig through BeginEndEdit, using
 * a comparer that checks reference identity only. A TreeTagConfig maps each tag type to one
 * display setting, and Clone copies every setting into new objects. The constructor starts editing
 * the default config, so EndEdit and CancelEdit can be called without calling StartEdit first.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using GALVETIX.Common.WPF.ViewModel;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.UI.WPF.Network.LogicTree;

namespace GALVETIX.Watch.UI.WPF.Network.Controls.ObjectTreeConfig
{
	public class ObjectTreeConfigControl : System.Windows.Controls.Control
	{
		private readonly BeginEndEdit<TreeTagConfig> m_editor;

		public ObjectTreeConfigControl()
		{
			// Takes the Children list of the default tree's view once, at construction.
			Children = LogicTree.LogicTree.Default.DefaultTreeForView.Children;
			m_editor = new BeginEndEdit<TreeTagConfig>(TreeTagConfigComparer.Instance, false);
			StartEdit(TreeTagConfig.Default);
		}

		#region DependencyProperties

		public static readonly DependencyProperty ChildrenProperty = DependencyProperty.Register(
			"Children", typeof(List<INode<Tags.TagBase>>), typeof(ObjectTreeConfigControl), new PropertyMetadata(default(List<INode<Tags.TagBase>>)));

		public List<INode<Tags.TagBase>> Children
		{
			get { return (List<INode<Tags.TagBase>>)GetValue(ChildrenProperty); }
			set { SetValue(ChildrenProperty, value); }
		}

		public static readonly DependencyProperty ActionsProperty = DependencyProperty.Register(
			"Actions", typeof(System.Collections.ObjectModel.ObservableCollection<ActionInfo>),
			typeof(ObjectTreeConfigControl),
			new PropertyMetadata(default(System.Collections.ObjectModel.ObservableCollection<ActionInfo>)));

		public System.Collections.ObjectModel.ObservableCollection<ActionInfo> Actions
		{
			get { return (System.Collections.ObjectModel.ObservableCollection<ActionInfo>)GetValue(ActionsProperty); }
			set { SetValue(ActionsProperty, value); }
		}

		#endregion

		public void StartEdit(TreeTagConfig config)
		{
			m_editor.Begin(config);
		}

		/// <summary>
		/// Calls EndInside with an empty action, then returns the editor's Model.
		/// </summary>
		public TreeTagConfig EndEdit()
		{
			m_editor.EndInside(_ => { });
			return m_editor.Model;
		}

		public TreeTagConfig CancelEdit()
		{
			// Returns the editor's Copy.
			return m_editor.Copy;
		}
	}

	public class TreeTagConfig : Common.Interfaces.ISerializeXml, ICloneable
	{
		/// <summary>
		/// Keyed by tag type, so a config holds at most one setting for each type.
		/// </summary>
		public Dictionary<Tags.TagType, TreeTagConfigItem> Items { get; } =
			new Dictionary<Tags.TagType, TreeTagConfigItem>();

		public TreeTagConfig(params TreeTagConfigItem[] items)
		{
			foreach (TreeTagConfigItem c in items)
			{
				// Dictionary.Add throws when two items share the same Tag.
				Items.Add(c.Tag, c);
			}
		}

		public string SerializeXml(string title)
		{
			return string.Empty;
		}

		public void DeserializeXml(string xml)
		{
		}

		/// <summary>
		/// Each access builds a new instance with two entries: ServerWatch at index 0 and
		/// RoipSwiftAgent at index 1, both with Show and ShowInOther set.
		/// </summary>
		public static TreeTagConfig Default
		{
			get
			{
				var config = new TreeTagConfig(
					new TreeTagConfigItem(Tags.TagType.ServerWatch, ItemType.ConnectAndAlarmSign, 0, true, true),
					new TreeTagConfigItem(Tags.TagType.RoipSwiftAgent, ItemType.LocationSign, 1, true, true));
				return config;
			}
		}

		/// <summary>
		/// Every item is rebuilt from its five values, so changing an item in the clone leaves the
		/// source untouched.
		/// </summary>
		public object Clone()
		{
			var clone = new TreeTagConfig();
			foreach (KeyValuePair<Tags.TagType, TreeTagConfigItem> pair in Items)
			{
				TreeTagConfigItem c = pair.Value;
				clone.Items.Add(pair.Key, new TreeTagConfigItem(c.Tag, c.Item, c.Index, c.Show, c.ShowInOther));
			}
			return clone;
		}
	}

	public class TreeTagConfigComparer : IEqualityComparer<TreeTagConfig>
	{
		public static TreeTagConfigComparer Instance { get; } = new TreeTagConfigComparer();

		/// <summary>
		/// Two configs with identical contents still compare unequal, so a clone never equals its
		/// source.
		/// </summary>
		public bool Equals(TreeTagConfig x, TreeTagConfig y)
		{
			return ReferenceEquals(x, y);
		}

		/// <summary>
		/// The default object hash matches the reference-only equality above.
		/// </summary>
		public int GetHashCode(TreeTagConfig obj)
		{
			return obj.GetHashCode();
		}
	}

	/// <summary>
	/// One display setting for a tag type: the item kind, an index and two visibility flags, all
	/// settable after construction.
	/// </summary>
	public class TreeTagConfigItem : Common.Interfaces.ISerializeXml
	{
		public Tags.TagType Tag { get; set; }
		public ItemType Item { get; set; }
		public int Index { get; set; }
		public bool Show { get; set; }
		public bool ShowInOther { get; set; }

		public TreeTagConfigItem(Tags.TagType tag, ItemType item, int index, bool show, bool showInOther)
		{
			Tag = tag;
			Item = item;
			Index = index;
			Show = show;
			ShowInOther = showInOther;
		}

		public string SerializeXml(string title)
		{
			return string.Empty;
		}

		public void DeserializeXml(string xml)
		{
		}
	}
}
