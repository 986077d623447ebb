/*
 * Holds a named group of action entries under an integer id. Name changes raise notifications. Id
 * is set only by the constructor or by deserialization. The group serializes as Id, Name and a
 * nested Items list, and deserializing refills the same Items collection. HasAction counts only
 * entries marked Used, and IdComparer gives identity by id alone.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Common.WPF.ViewModel;
using GALVETIX.Watch.UI.WPF.Framework.Collections;

namespace GALVETIX.Watch.UI.WPF.Network.Controls.ActionSelector
{
	public class ActionSetDescriptor : System.ComponentModel.INotifyPropertyChanged, ISerializeXml
	{
		public static IEqualityComparer<ActionSetDescriptor> IdComparer { get; } = new IdEqualityComparer();

		#region Constructors

		public ActionSetDescriptor()
		{

		}

		/// <summary>
		/// With no items passed, the group starts empty; otherwise items are appended in the order
		/// given.
		/// </summary>
		public ActionSetDescriptor(string name, int id, params ActionDescriptor[] items)
		{
			Id = id;
			m_name = name;
			Items.AddRange(items);
		}

		#endregion

		#region Public properties

		private string m_name;

		public string Name
		{
			get => m_name;
			set
			{
				if (value != m_name)
				{
					m_name = value;
					OnPropertyChanged();
				}
			}
		}

		public int Id { get; private set; }

		/// <summary>
		/// The collection instance is never replaced, so views bound to it stay attached across
		/// deserialization.
		/// </summary>
		public AddRangeObservableCollection<ActionDescriptor> Items { get; } =
			new AddRangeObservableCollection<ActionDescriptor>();

		#endregion

		#region Public methods

		/// <summary>
		/// An entry with the matching id but Used false counts as absent: with Items holding {Id 5,
		/// Used false}, an action with Id 5 gives false.
		/// </summary>
		public bool HasAction(ActionInfo action)
		{
			return Items.Any(x => x.Used && x.Id == action.Id);
		}

		#endregion

		#region Events

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

        #endregion

        #region Serialize

        public string SerializeXml(string title)
        {
            var doc = new XmlDocument();
            var root = doc.CreateElement(title);
            doc.AppendChild(root);
            Xml_Helper.AddValue(root, "Id", Id);
            Xml_Helper.AddValue(root, "Name", Name);
            Xml_Helper.AddListOfObjects(root, "Items", Items);
            return Xml_Helper.SerializeXml(doc);
        }

        /// <summary>
        /// Missing values fall back to Id -1 and an empty name; Name goes through its setter and
        /// notifies on change.
        /// </summary>
        public void DeserializeXml(string xml)
        {
            XmlNode node = Xml_Helper.LoadXmlDocum(xml).FirstChild;
            Id = Xml_Helper.GetValueInt(node, "Id", -1).Value;
            Name = Xml_Helper.GetValueStr(node, "Name", "");
            // Clearing first makes a repeated deserialization replace the items rather than append
            // to them.
            Items.Clear();
            Items.AddRange(Xml_Helper.GetValuesObjectList<ActionDescriptor>(node, "Items"));
        }

        #endregion

        #region EqualityComparer

        private sealed class IdEqualityComparer : IEqualityComparer<ActionSetDescriptor>
        {
            public bool Equals(ActionSetDescriptor x, ActionSetDescriptor y)
            {
                if (ReferenceEquals(x, y))
                    return true;
                if (ReferenceEquals(x, null))
                    return false;
                if (ReferenceEquals(y, null))
                    return false;
                // Instances of different runtime types never compare equal, even with the same id.
                if (x.GetType() != y.GetType())
                    return false;
                return x.Id == y.Id;
            }

            /// <summary>
            /// The id itself is the hash, which matches Equals.
            /// </summary>
            public int GetHashCode(ActionSetDescriptor obj)
            {
                return obj.Id;
            }
        }

        #endregion
    }
}
