/*
 * Lays out the UIElements in Items in one row of the Grid named PART_Grid from the control
 * template. Left-docked items come first, and a separator control goes between each pair of
 * neighbours. Setting Items, changing that collection, or changing an item's Visibility all lead
 * to RefreshItems, which rebuilds the grid's columns and children from scratch. Subscriptions are
 * made on Items change and Loaded, and dropped on Unloaded. Nothing is laid out until
 * OnApplyTemplate has found the grid.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GALVETIX.Common.WPF.Helpers;

namespace GALVETIX.CompositeConsole.FrameworkPart.Panels.FooterPanel
{
    using Grid = System.Windows.Controls.Grid;
    /// <summary>
    /// Панель с поддержкой выстраивания элементов одинарным разделителем шириной 1px
    /// <para>
    /// Доступные разделители:
    /// <list type="bullet">
    ///     <item>
    ///         <see cref="FooterPanelLeftSeparator"/> - слева
    ///     </item>
    ///     <item>
    ///         <see cref="FooterPanelMiddleSeparator"/> - посередине
    ///     </item>
    ///     <item>
    ///         <see cref="FooterPanelRightSeparator"/> - справа
    ///     </item>
    /// </list> 
    /// </para>
    /// </summary>
    public class FooterPanel: Control
    {
        /// <summary>
        /// <see cref="ObservableCollection{T}"/> where T is <see cref="UIElement"/>
        /// </summary>
        public static readonly DependencyProperty ItemsProperty = DependencyProperty.Register(
            nameof(Items), typeof(ObservableCollection<UIElement>), typeof(FooterPanel),
            new PropertyMetadata(null, OnItemsChanged));

        /// <summary>
        /// Элементы входящие в набор <see cref="FooterPanel"/> для построения элементов распологающихся слева, посередине и справа
        /// </summary>
        /// <see cref="ItemsProperty"/>
        public ObservableCollection<UIElement> Items
        {
            get => (ObservableCollection<UIElement>) this.GetValue(ItemsProperty);
            set => this.SetValue(ItemsProperty, value);
        }

        /// <summary>
        /// Moves subscriptions from the old collection to the new one. When Items becomes null, the
        /// old subscriptions are dropped and the grid keeps its current children.
        /// </summary>
        private static void OnItemsChanged(DependencyObject rawFooterPanel, DependencyPropertyChangedEventArgs e)
        {
            if (!(rawFooterPanel is FooterPanel instance)) return;

            if (e.OldValue is ObservableCollection<UIElement> oldCollection) UnBindEventCollection(instance, oldCollection);
            if (e.NewValue is ObservableCollection<UIElement> newCollection)
            {
                // RefreshItems does nothing before the template is applied; in that case
                // OnApplyTemplate performs the first layout.
                instance.RefreshItems();
                BindEventCollection(instance, newCollection);
            }
        }

        /// <summary>
        /// Позиция элемента в составе <see cref="FooterPanel"/>
        /// </summary>
        public static readonly DependencyProperty DockProperty = DependencyProperty.RegisterAttached(
            "Dock", typeof(FooterPanelDockType), typeof(FooterPanel),
            new FrameworkPropertyMetadata(FooterPanelDockType.Left));

        /// <summary>
        /// Позиция элемента в составе <see cref="FooterPanel"/>
        /// </summary>
        /// <see cref="DockProperty"/>
        public static object GetDock(UIElement element)
        {
            if (element == null) throw new ArgumentNullException(nameof(element));
            return element.GetValue(DockProperty);
        }

        /// <summary>
        /// <see cref="DockProperty"/>
        /// </summary>
        public static void SetDock(UIElement element, FooterPanelDockType value)
        {
            if (element == null) throw new ArgumentNullException(nameof(element));
            element.SetValue(DockProperty, value);
        }

        /// <summary>
        /// Порядок элемента в составе <see cref="FooterPanel"/>
        /// </summary>
        public static readonly DependencyProperty OrderProperty = DependencyProperty.RegisterAttached(
            "Order", typeof(int), typeof(FooterPanel),
            new FrameworkPropertyMetadata(int.MaxValue));

        /// <summary>
        /// Порядок элемента в составе <see cref="FooterPanel"/>
        /// </summary>
        /// <see cref="OrderProperty"/>
        public static object GetOrder(UIElement element)
        {
            if (element == null) throw new ArgumentNullException(nameof(element));
            return element.GetValue(OrderProperty);
        }

        /// <summary>
        /// <see cref="OrderProperty"/>
        /// </summary>
        public static void SetOrder(UIElement element, int value)
        {
            if (element == null) throw new ArgumentNullException(nameof(element));
            element.SetValue(OrderProperty, value);
        }

        private Grid m_grid;
        public FooterPanel()
        {
            Unloaded += FooterPanel_Unloaded;
            Loaded += FooterPanel_Loaded;
        }

        private void FooterPanel_Loaded(object sender, RoutedEventArgs e)
        {
            if (Items == null) return;
            // Unbinding first keeps a repeated Loaded from attaching Children_CollectionChanged
            // twice. Removing a handler that was never added does nothing.
            UnBindEventCollection(this, Items);
            BindEventCollection(this, Items);
            RefreshItems();
        }

        // ReSharper disable once RedundantAssignment
        private List<IDisposable> m_watchedItems = new List<IDisposable>();

        private void FooterPanel_Unloaded(object sender, RoutedEventArgs e)
        {
            if (Items != null) UnBindEventCollection(this, Items);
        }

        /// <summary>
        /// Any change to the collection rebuilds the per-item Visibility watchers, because
        /// m_watchedItems was built from the earlier contents. The layout is then redone.
        /// </summary>
        private void Children_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UnBindEventCollection(this, Items);
            BindEventCollection(this, Items);
            RefreshItems();
        }
        private bool m_blockDependencyPropertyChangedEventHandler;
        private void DependencyPropertyChangedEventHandler(object sender, DependencyPropertyChangedEventArgs e)
        {
            if(e.OldValue == e.NewValue) return;
            // The flag blocks a nested RefreshItems if a Visibility change is reported while a
            // refresh is already running.
            if (m_blockDependencyPropertyChangedEventHandler) return;
            m_blockDependencyPropertyChangedEventHandler = true; 
            RefreshItems();
            m_blockDependencyPropertyChangedEventHandler = false;
        }

        private static void BindEventCollection(FooterPanel instance, ObservableCollection<UIElement> collection)
        {
            collection.CollectionChanged += instance.Children_CollectionChanged;
            // Replaces m_watchedItems with one disposable per item, obtained from WatchProperty on
            // that item's Visibility. The previous list must already have been disposed by
            // UnBindEventCollection.
            instance.m_watchedItems = collection.Select(i=> i.WatchProperty (UIElement.VisibilityProperty,
                    instance.DependencyPropertyChangedEventHandler))
                .ToList();
        }

        private static void UnBindEventCollection(FooterPanel instance, INotifyCollectionChanged collection)
        {
            collection.CollectionChanged -= instance.Children_CollectionChanged;
            // Disposes every watcher this instance holds, whichever collection it came from, and
            // empties the list.
            foreach (var watchUnit in instance.m_watchedItems )
            {
                watchUnit.Dispose();
            }

            instance.m_watchedItems.Clear();
        }

        private void RefreshItems()
        {
            if (m_grid == null) return;

            // Collapsed items are dropped, but Hidden ones keep a column. Left items sort first by
            // ascending Order; other docks follow, with Right sorted by negated Order. Example:
            // Left A(2), Left B(1), Right C(1), Right D(5) gives B, A, D, C. The default Order,
            // int.MaxValue, puts unset Left items last and unset Right items first. Ties keep
            // collection order.
            var items = Items.Where(i => i.Visibility != Visibility.Collapsed)
                .Select(i => (UiElelment: i, Dock: (FooterPanelDockType)i.GetValue(DockProperty), Order: (int)i.GetValue(OrderProperty)))
                .OrderBy(i => i.Dock == FooterPanelDockType.Left ? 0 : 1)
                .ThenBy(i => i.Dock == FooterPanelDockType.Right ? i.Order * -1 : i.Order)
                .ToArray();

            // Clearing first lets the same elements be added again, since an element already in
            // Children cannot be added a second time.
            m_grid.ColumnDefinitions.Clear();
            m_grid.Children.Clear();

            var columnIndex = 0;
            for (var i = 0; i < items.Length; i++)
            {
                var (uiElelment, dock, _) = items[i];
                if (i != 0)
                {
                    var isSameDock = items[i - 1].Dock == dock;
                    // If the previous item has the same dock, an Auto column holds a Left
                    // separator (both Left) or a Right separator (any other dock). A change of
                    // dock gives a star column with a Middle separator, and star columns share the
                    // free width. For B, A, D, C: B col 0, Left separator 1, A 2, Middle separator
                    // 3, D 4, Right separator 5, C 6.
                    var separatorLength = isSameDock ? GridLength.Auto : new GridLength(1, GridUnitType.Star);
                    var separator = isSameDock
                        ? dock == FooterPanelDockType.Left ? (Separator)new FooterPanelLeftSeparator()
                        : new FooterPanelRightSeparator()
                        : new FooterPanelMiddleSeparator();

                    m_grid.ColumnDefinitions.Add(new ColumnDefinition { Width = separatorLength });
                    separator.SetValue(Grid.ColumnProperty, columnIndex);
                    m_grid.Children.Add(separator);

                    columnIndex++;
                }

                // Every visible item gets its own Auto column, so n items use 2n-1 columns.
                m_grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                uiElelment.SetValue(Grid.ColumnProperty, columnIndex);
                m_grid.Children.Add(uiElelment);

                columnIndex++;
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // If PART_Grid is absent, FindName returns null and every layout stays a no-op. If the
            // element is not a Grid, the cast throws.
            m_grid = (Grid)Template.FindName("PART_Grid", this);
            if (Items != null) RefreshItems();
        }
    }
}
