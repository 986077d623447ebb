// Stand-in for DevExpress WPF (not served by a registry): the members this project calls.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DevExpress.Xpf.Core
{
    /// <summary>The name of the theme the application's DevExpress controls use.</summary>
    public static class ApplicationThemeHelper
    {
        /// <summary>
        /// Setting this only stores the name in this stub; in DevExpress, setting
        /// ApplicationThemeName applies that theme to the application's DevExpress controls.
        /// </summary>
        public static string ApplicationThemeName { get; set; }
    }

    public class TabControlSelectionChangedEventArgs : RoutedEventArgs
    {
        public TabControlSelectionChangedEventArgs(int oldSelectedIndex, int newSelectedIndex, object oldSelectedItem, object newSelectedItem)
        {
            OldSelectedIndex = oldSelectedIndex;
            NewSelectedIndex = newSelectedIndex;
            OldSelectedItem = oldSelectedItem;
            NewSelectedItem = newSelectedItem;
        }

        public int OldSelectedIndex { get; }
        public int NewSelectedIndex { get; }
        public object OldSelectedItem { get; }
        public object NewSelectedItem { get; }
    }

    public delegate void TabControlSelectionChangedEventHandler(object sender, TabControlSelectionChangedEventArgs e);

    /// <summary>A tab control: its items are tabs (DXTabItem, or WPF's TabItem); one of them is selected (the first, until
    /// another is).</summary>
    public class DXTabControl : ItemsControl
    {
        public static readonly DependencyProperty SelectedIndexProperty =
            DependencyProperty.Register("SelectedIndex", typeof(int), typeof(DXTabControl),
                new FrameworkPropertyMetadata(-1, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => ((DXTabControl)d).OnSelectedIndexChanged((int)e.OldValue, (int)e.NewValue)));

        private static readonly DependencyPropertyKey SelectedContainerKey =
            DependencyProperty.RegisterReadOnly("SelectedContainer", typeof(HeaderedContentControl), typeof(DXTabControl), new PropertyMetadata(null));

        static DXTabControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DXTabControl), new FrameworkPropertyMetadata(typeof(DXTabControl)));
        }

        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        public object SelectedItem => SelectedIndex >= 0 && SelectedIndex < Items.Count ? Items[SelectedIndex] : null;

        /// <summary>The tab that holds the selected item.</summary>
        public HeaderedContentControl SelectedContainer => (HeaderedContentControl)GetValue(SelectedContainerKey.DependencyProperty);

        public event TabControlSelectionChangedEventHandler SelectionChanged;

        private HeaderedContentControl ContainerAt(int index)
        {
            return index >= 0 && index < Items.Count ? (Items[index] as DXTabItem ?? Items[index] as TabItem as HeaderedContentControl) ?? ItemContainerGenerator.ContainerFromIndex(index) as HeaderedContentControl : null;
        }

        /// <summary>The tab at newIndex is the selected one, the others are not.</summary>
        private void OnSelectedIndexChanged(int oldIndex, int newIndex)
        {
            for (int i = 0; i < Items.Count; i++)
                ContainerAt(i)?.SetCurrentValue(ContainerAt(i) is TabItem ? TabItem.IsSelectedProperty : DXTabItem.IsSelectedProperty, i == newIndex);
            SetValue(SelectedContainerKey, ContainerAt(newIndex));
            object oldItem = oldIndex >= 0 && oldIndex < Items.Count ? Items[oldIndex] : null;
            SelectionChanged?.Invoke(this, new TabControlSelectionChangedEventArgs(oldIndex, newIndex, oldItem, SelectedItem));
        }

        protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            if (SelectedIndex < 0 && Items.Count > 0)
                SetCurrentValue(SelectedIndexProperty, 0);
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            if (ReferenceEquals(item, SelectedItem))
                SetValue(SelectedContainerKey, element);
            // a TabItem outside a TabControl does not select itself: a click on it selects it here
            if (element is TabItem tab)
                tab.PreviewMouseLeftButtonDown += (s, e) => SelectedIndex = Items.IndexOf(tab);
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is DXTabItem || item is TabItem;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new DXTabItem();
        }
    }

    /// <summary>A tab: its Header is shown in the tab control's row of tabs, its Content when it is selected; a click
    /// selects it.</summary>
    public class DXTabItem : HeaderedContentControl
    {
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(DXTabItem), new PropertyMetadata(false, (d, e) =>
            {
                var tab = (DXTabItem)d;
                var owner = ItemsControl.ItemsControlFromItemContainer(tab) as DXTabControl ?? tab.Parent as DXTabControl;
                if ((bool)e.NewValue && owner != null)
                    owner.SelectedIndex = owner.Items.Contains(tab) ? owner.Items.IndexOf(tab) : owner.ItemContainerGenerator.IndexFromContainer(tab);
            }));

        static DXTabItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DXTabItem), new FrameworkPropertyMetadata(typeof(DXTabItem)));
        }

        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            IsSelected = true;
        }

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }
    }

    public class DXBorder : Border
    {
    }
}

namespace DevExpress.Xpf.Core.Native
{
    /// <summary>Walks the visual tree.</summary>
    public static class LayoutHelper
    {
        /// <summary>The first element under root (root included) named name.</summary>
        public static FrameworkElement FindElementByName(FrameworkElement root, string name)
        {
            foreach (var element in LayoutTreeHelper.GetVisualChildren(root, true))
            {
                if (element is FrameworkElement fe && fe.Name == name)
                    return fe;
            }
            return null;
        }

        /// <summary>The nearest T among obj and its logical or visual parents.</summary>
        public static T FindLayoutOrVisualParentObject<T>(DependencyObject obj) where T : class
        {
            while (obj != null)
            {
                if (obj is T found)
                    return found;
                DependencyObject parent = null;
                if (obj is FrameworkElement fe)
                    parent = fe.Parent;
                if (parent == null && (obj is Visual || obj is System.Windows.Media.Media3D.Visual3D))
                    parent = VisualTreeHelper.GetParent(obj);
                obj = parent;
            }
            return null;
        }
    }

    public static class LayoutTreeHelper
    {
        /// <summary>All visual descendants of obj, breadth first.</summary>
        public static IEnumerable<DependencyObject> GetVisualChildren(DependencyObject obj)
        {
            return GetVisualChildren(obj, false);
        }

        internal static IEnumerable<DependencyObject> GetVisualChildren(DependencyObject obj, bool includeSelf)
        {
            if (obj == null)
                yield break;
            var queue = new Queue<DependencyObject>();
            queue.Enqueue(obj);
            bool first = true;
            while (queue.Count > 0)
            {
                var current = queue.Dequeue();
                if (!first || includeSelf)
                    yield return current;
                first = false;
                if (!(current is Visual) && !(current is System.Windows.Media.Media3D.Visual3D))
                    continue;
                int count = VisualTreeHelper.GetChildrenCount(current);
                for (int i = 0; i < count; i++)
                    queue.Enqueue(VisualTreeHelper.GetChild(current, i));
            }
        }
    }
}

namespace DevExpress.Xpf.Utils.Themes
{
    /// <summary>A resource key made of a theme key value of type T.</summary>
    public class ThemeKeyExtensionBase<T> : ResourceKey
    {
        public T ResourceKey { get; set; }

        public bool IsThemeIndependent { get; set; }

        public override System.Reflection.Assembly Assembly => typeof(T).Assembly;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public override bool Equals(object obj)
        {
            return obj is ThemeKeyExtensionBase<T> other && other.GetType() == GetType()
                   && Equals(other.ResourceKey, ResourceKey);
        }

        public override int GetHashCode()
        {
            return GetType().GetHashCode() ^ (ResourceKey?.GetHashCode() ?? 0);
        }

        public override string ToString()
        {
            return GetType().Name + "_" + ResourceKey;
        }
    }
}

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    public struct PointFloat
    {
        public PointFloat(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }
        public float Y { get; set; }
    }
}
