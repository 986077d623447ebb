/*
 * Keeps the list of map configurations plus a separate working copy, Current, that is never itself
 * in the list. Selecting another item first writes the copy back into the previously selected
 * item, then loads the new one. Edits made directly to the selected list item are mirrored into
 * the copy by a PropertyChanged handler. The list always holds at least one item: the constructor
 * seeds one, Remove refuses to take the last, and an empty read adds a default. Only the list and
 * the selected index are saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Xml;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using System.IO;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Console.Map
{
    public class MapConfigCollection : GALVETIX.Watch.Objects.Config.Base.ConfigBase, ICollection<MapConfig>,
        INotifyCollectionChanged, INotifyPropertyChanged
    {
        #region Private Variables

        private List<MapConfig> m_Items = new List<MapConfig>();
        /// <summary>
        /// Points at the list item whose values m_current mirrors and receives back on a selection
        /// change.
        /// </summary>
        private int m_currentIndex;
        private MapConfig m_current = new MapConfig();

        #endregion //Private Variables

        #region ICollection

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public int Count => m_Items.Count;

        public bool IsReadOnly => false;

        #endregion //ICollection

        #region Public Properties

        public MapConfig Current
        {
            get => m_current;
            set
            {
                // The check is by reference, so assigning null or the copy itself does nothing.
                if(Current == value || value == null)
                {
                    return;
                }
                var index = m_Items.IndexOf(value);
                // Re-selecting the current item reloads the copy from it, replacing any edits held
                // only in the copy.
                if(index == m_currentIndex)
                {
                    m_current.Update(value);
                    return;
                }
                else if(index != -1)
                {
                    //replace
                    m_Items[m_currentIndex].Update(m_current);
                    // The write-back just above must run first: it saves the copy's edits into the
                    // old item before this line overwrites the copy with the new item.
                    m_current.Update(value);
                    m_currentIndex = index;

                    OnPropertyChanged(nameof(this.CurrentIndex));
                }
                else
                {
                    // An unknown item is appended, and the recursive assignment then finds it by
                    // index and selects it, so Current is announced twice on this path.
                    Add(value);
                    Current = value;
                }
                OnPropertyChanged(nameof(Current));
            }
        }

        public int CurrentIndex
        {
            get => m_currentIndex;
            set
            {
                // Out-of-range indexes are ignored.
                if(value >= 0 && value < m_Items.Count)
                {
                    Current = m_Items[value];
                }
            }
        }

        #endregion //Public Properties

        #region Construct

        public MapConfigCollection()
        {
            // Seeds one default item so Current always has a list entry to mirror and write back
            // to.
            m_Items.Add(new MapConfig());
        }

        #endregion //Construct

        #region IEnumerable

        public IEnumerator<MapConfig> GetEnumerator()
        {
            return m_Items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion //IEnumerable

        #region ICollection

        public void Add(MapConfig item)
        {
            m_Items.Add(item);
            if(item != null)
            {
                // Unsubscribing first stops an item added twice from being handled twice. Null
                // items are accepted into the list but get no handler.
                item.PropertyChanged -= InternalItemChanged;
                item.PropertyChanged += InternalItemChanged;
            }
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(
                NotifyCollectionChangedAction.Add, item));
        }

        private void InternalItemChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to the selected item refresh the copy. Updating the copy does not loop
            // back here, because the copy is never subscribed.
            if(m_Items.IndexOf(sender as MapConfig) == m_currentIndex)
            {
                m_current.Update(m_Items[m_currentIndex]);
            }
        }

        public void Clear()
        {
            throw new NotSupportedException();
        }

        public bool Contains(MapConfig item)
        {
            return m_Items.Contains(item);
        }

        public void CopyTo(MapConfig[] array, int arrayIndex)
        {
            throw new NotSupportedException();
        }

        public bool Remove(MapConfig item)
        {
            var index = m_Items.IndexOf(item);
            // Removing the only item is refused, which keeps index 0 valid.
            if (index != -1 && m_Items.Count == 1)
                return false;
            if (item != null)
            {
                item.PropertyChanged -= InternalItemChanged;
            }
            var res = m_Items.Remove(item);
            // A view before the current one moves the index along with Current's copy; when the
            // current view itself goes, the view now in its place (the one before it when it was
            // last) becomes Current with its own values, and the deleted copy is written nowhere.
            var moved = index != -1 && index <= m_currentIndex;
            if (index != -1 && index < m_currentIndex)
                m_currentIndex--;
            else if (index == m_currentIndex)
            {
                // Example: with items A, B, C and C current, removing C gives min(2, 1) = 1, so B
                // is loaded into the copy.
                m_currentIndex = Math.Min(index, m_Items.Count - 1);
                m_current.Update(m_Items[m_currentIndex]);
            }
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(
                NotifyCollectionChangedAction.Remove, item, index));
            if (moved)
                OnPropertyChanged(nameof(this.CurrentIndex));
            return res;
        }

        #endregion //ICollection

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(
            [System.Runtime.CompilerServices.CallerMemberName]string propertyName = null) => PropertyChanged?.Invoke(
            this, new PropertyChangedEventArgs(propertyName));

        #endregion //INotifyPropertyChanged

        #region ConfigBase

        public override Version GetVersion() => new Version(1, 0);

        public override ConfigType Type => ConfigType.MapLocalization_Settings;

        public override void OnSerialize(XmlNode node)
        {
            // The copy itself is not written; its edits reach the saved list only once a selection
            // change writes them back.
            Xml_Helper.AddValue(node, "currentIndex", m_currentIndex);
            Xml_Helper.AddListOfObjects(node, "maps", m_Items);
        }

        public override void OnDeserialize(XmlNode node, Version version)
        {
            switch (version.Major)
            {
                case 0:
                    break;

                case 1:
                    DeserializeV1(node);
                    break;

                default:
                    throw new InvalidOperationException();
            }
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            throw new NotSupportedException();
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            throw new NotSupportedException();
        }

        private void DeserializeV1(XmlNode node)
        {
            // Replaces the whole list; an empty read still leaves one default item.
            m_Items.Clear();
            var items = Xml_Helper.GetValuesObjectList<MapConfig>(node,
                "maps");
            m_Items.AddRange(items);
            if(m_Items.Count == 0)
                m_Items.Add(new MapConfig());

            foreach (var item in m_Items)
            {
                if(item != null)
                {
                    item.PropertyChanged += InternalItemChanged;
                }
            }
            // Reset tells bound views to reload the entire list.
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(
                NotifyCollectionChangedAction.Reset));

            var curIndex = Xml_Helper.GetSimpleValueInt(node, "currentIndex", 0);
            // A stored index outside the new list is ignored, leaving m_currentIndex and the copy
            // unchanged.
            if(curIndex >= 0 && curIndex < m_Items.Count)
            {
                m_currentIndex = curIndex;
                m_current.Update(m_Items[m_currentIndex]);
            }
            OnPropertyChanged(nameof(this.Current));
            OnPropertyChanged(nameof(this.CurrentIndex));
        }

        #endregion //ConfigBase
    }
}
