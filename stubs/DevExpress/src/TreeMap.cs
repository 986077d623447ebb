// Stand-in for DevExpress WPF tree map and chunk list (not served by a registry): the members this project calls.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.TreeMap
{
    /// <summary>An item of a tree map: a label, a value (its area) and child items.</summary>
    public class TreeMapItem : DependencyObject, INotifyPropertyChanged
    {
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register("Label", typeof(string), typeof(TreeMapItem),
                new PropertyMetadata(null, (d, e) => ((TreeMapItem)d).NotifyPropertyChanged("Label")));

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(double), typeof(TreeMapItem),
                new PropertyMetadata(0.0, (d, e) => ((TreeMapItem)d).NotifyPropertyChanged("Value")));

        public static readonly DependencyProperty TagProperty =
            DependencyProperty.Register("Tag", typeof(object), typeof(TreeMapItem), new PropertyMetadata(null));

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public object Tag
        {
            get { return GetValue(TagProperty); }
            set { SetValue(TagProperty, value); }
        }

        public ObservableCollection<TreeMapItem> Children { get; } = new ObservableCollection<TreeMapItem>();

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            if (propertyName == "Value" || propertyName == "Label")
                ApplyOpacityMask();
        }

        /// <summary>Shades the item by its value among its siblings (done by the tree map's colorizer).</summary>
        protected virtual void ApplyOpacityMask()
        {
        }
    }

    public abstract class TreeMapDataAdapterBase : DependencyObject
    {
    }

    /// <summary>Gives a tree map the items kept in Items.</summary>
    public class TreeMapItemStorage : TreeMapDataAdapterBase
    {
        public ObservableCollection<TreeMapItem> Items { get; } = new ObservableCollection<TreeMapItem>();
    }

    public class TreeMapControl : Control
    {
        public static readonly DependencyProperty DataAdapterProperty =
            DependencyProperty.Register("DataAdapter", typeof(TreeMapDataAdapterBase), typeof(TreeMapControl), new PropertyMetadata(null));

        public TreeMapDataAdapterBase DataAdapter
        {
            get { return (TreeMapDataAdapterBase)GetValue(DataAdapterProperty); }
            set { SetValue(DataAdapterProperty, value); }
        }
    }
}

namespace DevExpress.Xpf.ChunkList
{
    /// <summary>A list kept in chunks of chunkSize items that tells of every change.</summary>
    public class ChunkList<T> : ObservableCollection<T>
    {
        public ChunkList(int chunkSize, bool supportPropertyChanged)
        {
            ChunkSize = chunkSize;
            SupportPropertyChanged = supportPropertyChanged;
        }

        public int ChunkSize { get; }

        public bool SupportPropertyChanged { get; }
    }
}
