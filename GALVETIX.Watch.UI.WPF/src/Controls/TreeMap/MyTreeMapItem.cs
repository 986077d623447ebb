/*
 * Defines a tree-map item for sites and devices, plus a plain data carrier that can build one. The
 * item stores itself in Tag and copies the radio list into an observable collection. It raises
 * change notification for Diff and DeviceType only when the value actually changes.
 */
using DevExpress.Xpf.TreeMap;
using GALVETIX.Watch.Objects.Commands.Dashboard;
using System.Collections.Generic;

namespace GALVETIX.Watch.UI.WPF.Controls.TreeMap
{
    public class MyTreeMapItemData
    {
        /// <summary>
        /// diff arrives as an int and is stored widened into the double Diff.
        /// </summary>
        public MyTreeMapItemData(bool isSite, int id, string label, int value, int diff, DeviceType type, List<RadioInfo> radios)
        {
            IsSite = isSite;
            Id = id;
            Label = label;
            Value = value;
            Diff = diff;
            DeviceType = type;
            Radios = radios;
        }

        public bool IsSite { get; set; }
        public int Id { get; set; }
        public string Label { get; set; }
        public int Value { get; set; }
        public double Diff { get; set; }
        public DeviceType DeviceType { get; set; }
        public List<RadioInfo> Radios { get; set; }
    }

    public class MyTreeMapItem : TreeMapItem
    {
        public MyTreeMapItem(bool isSite, int id, string label, int value, double diff, DeviceType type, List<RadioInfo> radios)
        {
            // Tag refers to the item itself, so anything holding only the Tag can reach the whole
            // item.
            Tag = this;
            IsSite = isSite;
            Id = id;
            Label = label;
            Value = value;
            Diff = diff;
            DeviceType = type;
            // The list is copied, so later edits to the passed list do not show here. A null list
            // makes this constructor throw.
            Radios = new System.Collections.ObjectModel.ObservableCollection<RadioInfo>(radios);
        }

        public MyTreeMapItem(MyTreeMapItemData data)
            :this(data.IsSite, data.Id, data.Label, data.Value, data.Diff, data.DeviceType, data.Radios)
        {
        }

        public bool IsSite { get; set; }
        public int Id { get; set; }
        private double m_diff;
        public double Diff
        {
            get => m_diff;
            set => SetField(ref m_diff, value);
        }
        private DeviceType m_deviceType;
        public DeviceType DeviceType
        {
            get => m_deviceType;
            set => SetField(ref m_deviceType, value);
        }
        public System.Collections.ObjectModel.ObservableCollection<RadioInfo> Radios { get; set; }

        /// <summary>
        /// Empty override, so the base implementation does not run for these items.
        /// </summary>
        protected override void ApplyOpacityMask()
        {
        }

        /// <summary>
        /// Assigns and notifies under the calling property's name only when the default comparer
        /// sees a difference, and returns whether it changed.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;

            field = value;
            NotifyPropertyChanged(propertyName);
            return true;
        }
    }
}
