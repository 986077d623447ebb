// Stand-in for DevExpress WPF tree map and chunk list (not served by a registry): the members this project calls.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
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
        static TreeMapControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeMapControl), new FrameworkPropertyMetadata(typeof(TreeMapControl)));
        }

        public static readonly DependencyProperty DataAdapterProperty =
            DependencyProperty.Register("DataAdapter", typeof(TreeMapDataAdapterBase), typeof(TreeMapControl), new PropertyMetadata(null));

        public TreeMapDataAdapterBase DataAdapter
        {
            get { return (TreeMapDataAdapterBase)GetValue(DataAdapterProperty); }
            set { SetValue(DataAdapterProperty, value); }
        }
    }
}

namespace DevExpress.Xpf.TreeMap.Native
{
    /// <summary>Lays its children out as a tree map (the tree map's default template): each takes an area in
    /// proportion to its Weight, the largest first, halving the longer side of what is left.</summary>
    public class TreeMapPanel : Panel
    {
        public static readonly DependencyProperty WeightProperty =
            DependencyProperty.RegisterAttached("Weight", typeof(double), typeof(TreeMapPanel),
                new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsParentArrange));

        public static double GetWeight(UIElement element)
        {
            return (double)element.GetValue(WeightProperty);
        }

        public static void SetWeight(UIElement element, double value)
        {
            element.SetValue(WeightProperty, value);
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (UIElement child in InternalChildren)
                child.Measure(availableSize);
            return new Size(double.IsInfinity(availableSize.Width) ? 0 : availableSize.Width,
                double.IsInfinity(availableSize.Height) ? 0 : availableSize.Height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            Arrange(InternalChildren.Cast<UIElement>().OrderByDescending(GetWeight).ToList(), new Rect(finalSize));
            return finalSize;
        }

        private static void Arrange(IList<UIElement> children, Rect area)
        {
            if (children.Count == 1)
                children[0].Arrange(area);
            if (children.Count < 2)
                return;
            double total = children.Sum(GetWeight), first = GetWeight(children[0]);
            int split = 1;
            while (split < children.Count - 1 && first + GetWeight(children[split]) <= total / 2)
                first += GetWeight(children[split++]);
            var share = total > 0 ? first / total : (double)split / children.Count;
            var firstArea = area.Width >= area.Height
                ? new Rect(area.X, area.Y, area.Width * share, area.Height)
                : new Rect(area.X, area.Y, area.Width, area.Height * share);
            var restArea = area.Width >= area.Height
                ? new Rect(firstArea.Right, area.Y, area.Width - firstArea.Width, area.Height)
                : new Rect(area.X, firstArea.Bottom, area.Width, area.Height - firstArea.Height);
            Arrange(children.Take(split).ToList(), firstArea);
            Arrange(children.Skip(split).ToList(), restArea);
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
