/*
 * Shows the items of a bound list as a row of tabs in the template's grid, with a popup list that
 * always holds every item, and keeps the grid to a window of consecutive items that fits the
 * control's width. Selection, resizing, editability changes and collection changes all funnel into
 * SetGridViewScope, which uses gridOffset and a count from CalculateSlice to create, reposition or
 * remove tabs and their column definitions. Natural tab widths are cached per item, and
 * CalculateSlice depends on that cache. Moves from dragging update the grid, the popup and the
 * source list in that order. The source update runs inside Lock so that the collection's own
 * change event does not trigger a full rebuild.
 */
using GALVETIX.AppFramework.UICore;
using GALVETIX.Common.WPF;
using GALVETIX.Common.WPF.Framework;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace GALVETIX.CompositeConsole.FrameworkPart.TabSelector
{
    using Grid = System.Windows.Controls.Grid;
    public sealed class TabSelector : Control, IDesktopDropTarget, INotifyPropertyChanged
    {
        /// <summary>
        /// Subscribed to for collection changes once, in OnLoaded, for the list present at that
        /// time. Moves call a public "Move" method found on its runtime type.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IList),
                typeof(TabSelector), new UIPropertyMetadata(null));

        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof(object),
                typeof(TabSelector), new UIPropertyMetadata(null, OnSelectedItemChanged));

        /// <summary>
        /// Defaults to true. When false, a further 50 units of width are held back from the tabs.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty =
             DependencyProperty.Register("IsReadOnly", typeof(bool),
                 typeof(TabSelector), new UIPropertyMetadata(true, OnIsReadOnlyChanged));

        /// <summary>
        /// Maps a data item to the tab created for it. SetUISelectedItem uses it to find the
        /// previous and the new selected tab.
        /// </summary>
        private readonly Dictionary<object, TabSelectorItem> cacheTabSelectorByData =
            new Dictionary<object, TabSelectorItem>();

        /// <summary>
        /// Natural, unconstrained width of each item's tab. It is written when a tab is created or
        /// its text is resized. CalculateSlice reads it by indexer, so an item with no entry
        /// throws.
        /// </summary>
        private readonly Dictionary<object, double> cacheTabSelectorSizeByData = new Dictionary<object, double>();

        /// <summary>
        /// One popup entry per item in ItemsSource, kept in source order and rebuilt by
        /// InitItemsControl.
        /// </summary>
        private readonly Dictionary<object, ContextMenuTabSelectorItem> cacheContextTabSelectorByData =
            new Dictionary<object, ContextMenuTabSelectorItem>();

        // bug with incorrect length of strings in header of TabSelectorItem 
        private const int HeaderWidthTolerance = 3;

        /// <summary>
        /// Besides the tabs, the grid has one extra child that SetGridViewScope keeps in the column
        /// after the last tab. GridChildrenCount subtracts it.
        /// </summary>
        private Grid grid;
        private ItemsControl popupItemsControl;
        /// <summary>
        /// Data item currently shown as selected, or null. SetUISelectedItem returns early when
        /// asked to select it again.
        /// </summary>
        private object lastItem;
        private readonly DragAndDropDecorator dragAndDropDecorator;
        private MainCustomWindow window;
        /// <summary>
        /// Recorded on mouse down together with preSelectedColumnIndex, so that selection happens
        /// only when the release lands on the same tab in the same column.
        /// </summary>
        private TabSelectorItem preSelectedElement;
        private int preSelectedColumnIndex;
        /// <summary>
        /// Index in ItemsSource of the item shown in column 0, so column c shows item gridOffset +
        /// c.
        /// </summary>
        private int gridOffset;
        /// <summary>
        /// Looked up on the first move from ItemsSource's runtime type and reused afterwards.
        /// </summary>
        private MethodInfo moveMethodInfo;
        private bool inLock;
        private ICommand m_addCommand;

        #region Properties

        /// <summary>
        /// False while ItemsSource is null, because an int compared with a null int? is never
        /// equal.
        /// </summary>
        public bool IsAllItemsAreDisplayed =>
            GridChildrenCount == ItemsSource?.Count;

        private double EmptySpaceWidth
        {
            get
            {
                return grid.ActualWidth - grid.Children.OfType<TabSelectorItem>()
                  .Sum(c => c.ActualWidth);
            }
        }

        /// <summary>
        /// Free space is the grid width minus the tab widths. It must exceed HeaderWidthTolerance, with a
        /// further 50 held back when editable.
        /// </summary>
        public bool IsContainsEmptySpace =>
            (IsReadOnly ? EmptySpaceWidth : EmptySpaceWidth - 50) > HeaderWidthTolerance;

        public bool IsCanDragAndDrop => DesktopManager.Manager.Desktops.Count > 1;

        /// <summary>
        /// Zero before the template has supplied the grid.
        /// </summary>
        private int GridChildrenCount => grid?.Children.Count - 1 ?? 0;

        internal Point Position => GetAbsolutePlacement(window, this);

        /// <summary>
        /// Defaults to 0, which blocks both the add command and drops until it is set.
        /// </summary>
        public int MaxItemsCount { get; set; }

        public IList ItemsSource
        {
            get { return (IList)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        /// <summary>
        /// Runs the selection under Lock, so a selection change raised while Init or a move is in
        /// progress is not applied a second time. Passing true lets an already visible item be
        /// selected without shifting the visible window.
        /// </summary>
        private static void OnSelectedItemChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            if (!(d is TabSelector tabSelector))
            {
                return;
            }

            tabSelector.Lock(() =>
            {
                tabSelector.SetUISelectedItem(e.NewValue, true);
            });

            // Handed to OnLayoutUpdate rather than raised at once, because IsContainsEmptySpace
            // reads ActualWidth values.
            tabSelector.OnLayoutUpdate(() => tabSelector.OnPropertyChanged(nameof(IsContainsEmptySpace)));
        }

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        /// <summary>
        /// Nothing is done before loading or while no item is selected. Otherwise the slice is
        /// recomputed around the selected item, because the reserved width changes by 50.
        /// </summary>
        private static void OnIsReadOnlyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            if (!(d is TabSelector tabSelector) ||
                !tabSelector.IsLoaded || tabSelector.lastItem == null)
            {
                return;
            }

            tabSelector.SetGridViewScope(tabSelector.lastItem);
            tabSelector.OnLayoutUpdate(() =>
            {
                tabSelector.UpdateSelectedItemMaxWidth();
                tabSelector.OnPropertyChanged(nameof(IsContainsEmptySpace));
            });
        }
        #endregion Properties

        /// <summary>
        /// Event subscriptions other than Loaded wait for OnLoaded, which needs the template parts
        /// and the window.
        /// </summary>
        public TabSelector()
        {
            dragAndDropDecorator = new DragAndDropDecorator(this);
            Loaded += OnLoaded;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            grid = (Grid)Template.FindName("PART_Panel", this);
            popupItemsControl = (ItemsControl)Template.FindName("PART_ContextItemsControl", this);
        }

        /// <summary>
        /// Init needs grid, popupItemsControl and ItemsSource to be present. First throws unless a
        /// MainCustomWindow is an ancestor.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Init();

            if (ItemsSource is INotifyCollectionChanged d)
            {
                d.CollectionChanged += OnCollectionChanged;
            }

            SizeChanged += TabSelector_SizeChanged;
            window = this.EnumerateParents<MainCustomWindow>().First();
            this.OnLayoutUpdate(() => OnPropertyChanged(nameof(IsContainsEmptySpace)));
        }

        /// <summary>
        /// Recomputes which tabs fit so the selected item stays in view, then refreshes the
        /// selected tab's cap and the empty-space flag.
        /// </summary>
        private void TabSelector_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (lastItem != null)
            {
                SetGridViewScope(lastItem);
            }
            this.OnLayoutUpdate(() =>
            {
                UpdateSelectedItemMaxWidth();
                OnPropertyChanged(nameof(IsContainsEmptySpace));
            });
        }

        /// <summary>
        /// Remeasures a tab when its text size changes. A selected tab triggers a new slice that
        /// keeps the current offset. Any other tab only updates its own column's MaxWidth.
        /// </summary>
        private void Element_SizeChanged(TabSelectorItem tabSelectorItem, object sender, SizeChangedEventArgs e)
        {
            tabSelectorItem.OnLayoutUpdate(() =>
            {
                if (!tabSelectorItem.IsLoaded)
                {
                    return;
                }

                var width = CalculateWidth(tabSelectorItem);
                cacheTabSelectorSizeByData[tabSelectorItem.DataContext] = width;
                if (tabSelectorItem.IsSelected)
                {
                    SetGridViewScope(tabSelectorItem.DataContext, true);
                    UpdateSelectedItemMaxWidth();
                }
                else
                {
                    // Non-selected columns are star-sized but capped at their natural width, so
                    // they never grow beyond their text.
                    grid.ColumnDefinitions[Grid.GetColumn(tabSelectorItem)].MaxWidth = width;
                    this.OnLayoutUpdate(() =>
                    {
                        UpdateSelectedItemMaxWidth();
                        OnPropertyChanged(nameof(IsContainsEmptySpace));
                    });
                }
            });
        }

        /// <summary>
        /// Rebuilds everything under Lock. When the change comes from MoveInItemsSource, Lock is
        /// already held and the rebuild is skipped, since the grid and popup were reordered by
        /// hand.
        /// </summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Lock(Init);
            OnPropertyChanged(nameof(IsCanDragAndDrop));
            this.OnLayoutUpdate(() => OnPropertyChanged(nameof(IsContainsEmptySpace)));
        }

        private void Element_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var element = sender as TabSelectorItem;
            if (element == null)
            {
                return;
            }

            preSelectedElement = element;
            preSelectedColumnIndex = Grid.GetColumn(element);
        }

        private void Element_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var element = sender as TabSelectorItem;
            if (element == null)
            {
                return;
            }

            var mousePosition = e.GetPosition(this);
            int releaseMouseColumn = GetColumnIndexByPoint(mousePosition);

            // A press on one tab released on another, or a release after the tab moved to another
            // column, does not select.
            if (preSelectedElement != element || releaseMouseColumn != preSelectedColumnIndex)
            {
                return;
            }

            SelectedItem = element.DataContext;
        }

        private void ContextMenuTabSelector_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var element = sender as ContextMenuTabSelectorItem;
            if (element == null)
            {
                return;
            }

            SelectedItem = element.DataContext;
        }

        /// <summary>
        /// Walks the tabs in column order and accumulates their widths into left offsets. For
        /// example, widths 80, 60 and 100 give ranges 0–80, 80–140 and 140–240, so x = 100 returns
        /// 1. On a shared edge such as x = 80, the earlier tab wins. Returns -1 outside every tab.
        /// The result is a position in column order.
        /// </summary>
        internal int GetColumnIndexByPoint(Point point)
        {
            double calcOffSet = 0;
            return grid
                .Children
                .OfType<TabSelectorItem>()
                .OrderBy(Grid.GetColumn)
                .Select((element, i) =>
                {
                    var offSet = calcOffSet;
                    calcOffSet += element.ActualWidth;
                    return (new { OffSet = offSet, element.ActualWidth, Index = i });
                })
                .Where(tuple => tuple.OffSet <= point.X && point.X <= tuple.OffSet + tuple.ActualWidth)
                .Select(tuple => tuple.Index)
                .DefaultIfEmpty(-1)
                .First();
        }

        /// <summary>
        /// Left edge is the sum of the widths of the controls ordered before this one by column.
        /// Right edge adds the control's own width.
        /// </summary>
        internal (double, double) GetControlPosition(ContentControl contentControl)
        {
            var deltaX = grid
                .Children
                .OfType<ContentControl>()
                .OrderBy(Grid.GetColumn)
                .TakeWhile(e => e != contentControl)
                .Sum(e => e.ActualWidth);
            return (deltaX, deltaX + contentControl.ActualWidth);
        }

        /// <summary>
        /// Takes grid column positions. Adding the visible window's offset turns them into indexes
        /// for the popup and the source list, which both hold all items. The offset is clamped at 0
        /// first.
        /// </summary>
        internal void Move(int gridSource, int gridTarget)
        {
            MoveInGrid(gridSource, gridTarget);

            var offset = Math.Max(gridOffset, 0);

            MoveInItemsControl(offset + gridSource, offset + gridTarget);
            // Locked so the CollectionChanged raised by the move does not run Init over the
            // reordering just done.
            Lock(() => MoveInItemsSource(offset + gridSource, offset + gridTarget));
        }

        /// <summary>
        /// Acts only when the given item is the selection and another item exists. It picks the
        /// previous neighbour, or the next one when the item is first. For example, with visible
        /// [A, B, C], removing A selects B and removing C selects B. When only one tab is visible,
        /// neighbours come from ItemsSource instead.
        /// </summary>
        internal void SelectAdjacent(object dataItem)
        {
            if (dataItem != SelectedItem || ItemsSource.Count == 1)
            {
                return;
            }

            var dataItemsInView = grid
                .Children.OfType<TabSelectorItem>()
                .Select(tabItem => tabItem.DataContext)
                .ToList();

            if (dataItemsInView.Count == 1)
            {
                var indexOfSelectedItem = ItemsSource.IndexOf(dataItem);

                int index = indexOfSelectedItem == 0 ? indexOfSelectedItem + 1 : Math.Max(0, indexOfSelectedItem - 1);
                SelectedItem = ItemsSource[index];
            }
            else
            {
                var indexOfSelectedItem = dataItemsInView.IndexOf(SelectedItem);

                int index = indexOfSelectedItem == 0 ? indexOfSelectedItem + 1 : Math.Max(0, indexOfSelectedItem - 1);
                SelectedItem = dataItemsInView[index];
            }
        }

        private int GetIndexByColumnIndex(int columnIndex)
        {
            return gridOffset + columnIndex;
        }
        #region Helpers

        private void BindElement(TabSelectorItem element)
        {
            element.MouseLeftButtonDown += Element_MouseLeftButtonDown;
            element.MouseLeftButtonUp += Element_MouseLeftButtonUp;
            element.TextBlockSizeChanged += Element_SizeChanged;
        }

        private void UnBindElement(TabSelectorItem element)
        {
            element.MouseLeftButtonDown -= Element_MouseLeftButtonDown;
            element.MouseLeftButtonUp -= Element_MouseLeftButtonUp;
            element.TextBlockSizeChanged -= Element_SizeChanged;
        }

        private void BindContextElement(ContextMenuTabSelectorItem element)
        {
            element.MouseLeftButtonUp += ContextMenuTabSelector_MouseLeftButtonUp;
        }

        private void UnbindContextElement(ContextMenuTabSelectorItem element)
        {
            element.MouseLeftButtonUp -= ContextMenuTabSelector_MouseLeftButtonUp;
        }

        /// <summary>
        /// Asking for offset 0 with count int.MaxValue creates a tab for every item, so each item
        /// gets a cached width before CalculateSlice needs one. Clearing lastItem then forces
        /// SetUISelectedItem to slice around the selection.
        /// </summary>
        private void Init()
        {
            SetGridViewScope(0, int.MaxValue);
            InitItemsControl(popupItemsControl, ItemsSource.OfType<object>());

            if (SelectedItem != null)
            {
                lastItem = null;
                SetUISelectedItem(SelectedItem);
            }
        }

        private void SetGridViewScope(object dataItem, bool isContainsInCurrentViewScope = false)
        {
            var (offset, count) = CalculateSlice(dataItem, gridOffset, isContainsInCurrentViewScope);
            SetGridViewScope(offset, count);
        }

        /// <summary>
        /// Returns early when the window is unchanged.
        /// </summary>
        private void SetGridViewScope(int offset, int count)
        {
            if (gridOffset == offset && GridChildrenCount == count)
            {
                return;
            }

            gridOffset = offset;
            // First pass: tabs whose data item is no longer in ItemsSource get a null link from
            // the group join and are collected in column order.
            var elementsToFree =
                grid.Children.OfType<TabSelectorItem>()
                    .Select((v, i) => (v, Grid.GetColumn(v)))
                    .GroupJoin(ItemsSource.OfType<object>(), r => r.Item1.DataContext, l => l,
                        (r, link) => (r, link.DefaultIfEmpty()))
                    .SelectMany(a => a.Item2, (a, l) => (a, l))
                    .OrderBy(a => a.a.r.Item2)
                    .Where(a => a.l == null)
                    .Select(a => a.a.r)
                    .ToList();

            var counter = 0;
            foreach (var element in elementsToFree)
            {
                var tabSelectorItem = element.Item1;
                var column = element.Item2;

                dragAndDropDecorator?.Unbind(tabSelectorItem);
                UnBindElement(tabSelectorItem);
                cacheTabSelectorByData.Remove(tabSelectorItem.DataContext);
                grid.Children.Remove(tabSelectorItem);
                // Each removal shifts later column definitions down by one, hence column -
                // counter. For example, stale tabs in columns 1 and 3 remove indexes 1 and then 2.
                grid.ColumnDefinitions.RemoveAt(column - counter);
                counter++;
            }

            // Second pass, in source order: an item is kept if it already has a tab or falls in
            // [offset, offset + count - 1]. Each tuple carries the item, its tab or null, whether
            // a tab must be created, and whether an existing tab is outside the range.
            var elementsForUpdate = ItemsSource.OfType<object>().Select((v, i) => (Value: v, Index: i))
                .GroupJoin(grid.Children.OfType<TabSelectorItem>(), l => l.Value, r => r.DataContext,
                    (l, link) => (l, link.DefaultIfEmpty()))
                .SelectMany(a => a.Item2, (a, r) => (a, r))
                .Where(a => a.r != null || ((offset <= a.a.l.Index) && (a.a.l.Index <= (offset + count - 1))))
                .OrderBy(a => a.a.l.Index)
                .Select(a => (a.a.l.Value, a.r, a.r == null, a.r != null && (offset > a.a.l.Index || a.a.l.Index > offset + count - 1)))
                .ToList();

            // indent is the next free column. Tabs being freed give up the column definition at
            // indent without advancing it. Created and kept tabs take indent and advance it. For
            // example, with A and B shown and the window moving to offset 1, count 2, A is freed,
            // B goes to column 0 and a new tab for C goes to column 1.
            var indent = 0;
            foreach (var (dataItem, tabSelectorItem, element, shouldBeFreed) in elementsForUpdate)
            {
                if (shouldBeFreed)
                {
                    dragAndDropDecorator?.Unbind(tabSelectorItem);

                    UnBindElement(tabSelectorItem);

                    grid.Children.Remove(tabSelectorItem);

                    grid.ColumnDefinitions.RemoveAt(indent);
                }
                else if (element)
                {
                    var tabItem = new TabSelectorItem(dataItem, this);
                    // New tabs start star-sized, capped at their measured natural width.
                    var column = new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) };
                    cacheTabSelectorByData[dataItem] = tabItem;
                    dragAndDropDecorator?.Bind(tabItem);
                    BindElement(tabItem);
                    grid.ColumnDefinitions.Insert(indent, column);
                    Grid.SetColumn(tabItem, indent);
                    grid.Children.Insert(indent, tabItem);
                    var width = CalculateWidth(tabItem);
                    column.MaxWidth = width;
                    cacheTabSelectorSizeByData[dataItem] = width;
                    indent++;
                }
                else
                {
                    Grid.SetColumn(tabSelectorItem, indent);
                    indent++;
                }
            }

            var index = GridChildrenCount;
            // Moves the extra non-tab child to the column right after the last tab.
            Grid.SetColumn(grid.Children[index], index);

            UpdateIsLastProperty(grid);
            OnPropertyChanged(nameof(IsAllItemsAreDisplayed));
        }

        /// <summary>
        /// Dictionary.Add throws if ItemsSource holds the same item twice.
        /// </summary>
        private void InitItemsControl(ItemsControl itemsControl, IEnumerable<object> itemsCollection)
        {
            foreach (var item in cacheContextTabSelectorByData.Values)
            {
                UnbindContextElement(item);
            }

            cacheContextTabSelectorByData.Clear();
            itemsControl.Items.Clear();

            foreach (var item in itemsCollection)
            {
                var contextItem = new ContextMenuTabSelectorItem(item);
                cacheContextTabSelectorByData.Add(item, contextItem);
                BindContextElement(contextItem);
                itemsControl.Items.Add(contextItem);
            }
        }

        /// <summary>
        /// Width available to tabs. 50 is held back when some items are hidden and another 50 when
        /// editable. For example, with ActualWidth 600: read-only with all items shown gives 600,
        /// read-only with items hidden gives 550, and editable with items hidden gives 500.
        /// </summary>
        private double CalculateWorkedArea(bool isReadOnly, bool isAllItemAreDisplayed)
        {
            if (!isReadOnly)
            {
                return !isAllItemAreDisplayed ? ActualWidth - 50 - 50 : ActualWidth - 50;
            }

            return !isAllItemAreDisplayed ? ActualWidth - 50 : ActualWidth;
        }

        /// <summary>
        /// Leaves room for the given item at its natural width and counts every other tab as 50
        /// wide. For example, with ActualWidth 600, read-only, a width of 120 and 10 items: (550 −
        /// 120) / 50 = 8.6, truncated to 8, plus 1 gives 9 tabs. If that count reaches the item
        /// count, it is recomputed without the 50 reserved for hidden items.
        /// </summary>
        private (int offset, int count) CalculateSlice(
            object dataItem, int lastOffset, bool isContainsInCurrentViewScope)
        {
            var delta = cacheTabSelectorSizeByData[dataItem];

            var workedArea = CalculateWorkedArea(IsReadOnly, false);

            var workedAreaWithoutDelta = workedArea - delta;
            var numberOfView = (int)Math.Truncate(workedAreaWithoutDelta / 50) + 1;
            if (numberOfView >= ItemsSource.Count)
            {
                workedArea = CalculateWorkedArea(IsReadOnly, true);
                workedAreaWithoutDelta = workedArea - delta;
                numberOfView = (int)Math.Truncate(workedAreaWithoutDelta / 50) + 1;
            }

            var index = ItemsSource.IndexOf(dataItem);
            // With no room beyond the item itself, only that item is shown.
            if (workedAreaWithoutDelta <= 0)
            {
                return (index, 1);
            }

            int offset, count;
            // Keeps the previous offset while the item's index is not past the window's last slot.
            // If the window would run past the end of the list, it is pulled back by the overflow.
            if (isContainsInCurrentViewScope)
            {
                offset = lastOffset;
                count = numberOfView;
                if (numberOfView > ItemsSource.Count)
                {
                    return (0, ItemsSource.Count);
                }

                if (index <= (offset + count - 1))
                {
                    if (offset + count > ItemsSource.Count)
                    {
                        var overflow = (offset + count) - ItemsSource.Count;
                        offset = offset - overflow;
                    }

                    return (offset, count);
                }
            }

            // Otherwise the item is placed in the last slot when it cannot fit from 0. For
            // example, with 9 slots, index 9 gives offset 1 and index 7 gives offset 0 with count
            // 9.
            if ((index + 1) >= numberOfView)
            {
                offset = index - numberOfView + 1;
                count = numberOfView;
            }
            else
            {
                offset = 0;
                count = Math.Min(numberOfView, ItemsSource.Count);
            }

            return (offset, count);
        }

        /// <summary>
        /// Does nothing before any tab exists or when the item is already selected. Any
        /// WidgetContainer leaves name-editing mode first.
        /// </summary>
        private void SetUISelectedItem(object dataItem, bool isNotSkip = false)
        {
            if (cacheTabSelectorByData.Count == 0 || dataItem == lastItem)
            {
                return;
            }

            ResetAllItemsState();

            if (lastItem != null)
            {
                var item = cacheTabSelectorByData[lastItem];
                item.IsSelected = false;
                var column = grid.ColumnDefinitions[Grid.GetColumn(item)];
                // The old selection goes back to a star column capped at its natural width.
                column.Width = new GridLength(1, GridUnitType.Star);
                column.MaxWidth = CalculateWidth(item);

                cacheContextTabSelectorByData[lastItem].IsSelected = false;
            }

            // lastItem is updated before the checks, so selecting null or an item that has no tab
            // leaves nothing selected.
            lastItem = dataItem;
            if (lastItem == null || !cacheTabSelectorByData.ContainsKey(lastItem))
            {
                return;
            }

            var skipGridViewUpdate =
                isNotSkip && grid.Children.OfType<TabSelectorItem>().Any(i => i.DataContext == lastItem);

            SetGridViewScope(lastItem, skipGridViewUpdate);
            var tabSelectorItem = cacheTabSelectorByData[lastItem];
            tabSelectorItem.IsSelected = true;
            // The selected column sizes to its content, and its cap comes from
            // UpdateSelectedItemMaxWidth.
            grid.ColumnDefinitions[Grid.GetColumn(tabSelectorItem)].Width = GridLength.Auto;

            UpdateSelectedItemMaxWidth();

            cacheContextTabSelectorByData[lastItem].IsSelected = true;
            OnPropertyChanged(nameof(IsContainsEmptySpace));
        }

        /// <summary>
        /// Caps the selected tab and its column at the worked area, floored at 0.
        /// </summary>
        private void UpdateSelectedItemMaxWidth()
        {
            if (lastItem == null || !cacheTabSelectorByData.ContainsKey(lastItem))
            {
                return;
            }

            var item = cacheTabSelectorByData[lastItem];
            var column = grid.ColumnDefinitions[Grid.GetColumn(item)];
            var workedArea = CalculateWorkedArea(IsReadOnly, IsAllItemsAreDisplayed);
            item.MaxWidth = column.MaxWidth = workedArea < 0 ? 0 : workedArea;
        }

        /// <summary>
        /// Snapshots the tabs in column order together with the Width and MaxWidth at each
        /// position. The moved tab goes to target, and the tabs in between shift by one. For
        /// example, moving from 1 to 3 sends tab 1 to column 3, tab 2 to column 1 and tab 3 to
        /// column 2.
        /// </summary>
        private void MoveInGrid(int source, int target)
        {
            var result = source < target;
            var widths = grid.Children.OfType<TabSelectorItem>()
                .OrderBy(Grid.GetColumn)
                .Select((children, i) =>
                    (children, grid.ColumnDefinitions[i].Width, grid.ColumnDefinitions[i].MaxWidth)).ToList();
            Grid.SetColumn(widths[source].children, target);
            if (result)
            {
                for (int i = source + 1; i <= target; i++)
                {
                    Grid.SetColumn(widths[i].children, i - 1);
                }
            }
            else
            {
                for (int i = source - 1; i >= target; i--)
                {
                    Grid.SetColumn(widths[i].children, i + 1);
                }
            }

            // The settings then follow each tab to its new column, so the selected tab keeps its
            // Auto width.
            foreach (var children in widths)
            {
                var columnDefinition = grid.ColumnDefinitions[Grid.GetColumn(children.children)];
                if (columnDefinition.Width != children.Width || columnDefinition.MaxWidth != children.MaxWidth)
                {
                    columnDefinition.Width = children.Width;
                    columnDefinition.MaxWidth = children.MaxWidth;
                }
            }

            UpdateIsLastProperty(grid);
        }

        private void MoveInItemsControl(int source, int target)
        {
            // The popup holds every item, so these are source indexes.
            var obj = popupItemsControl.Items[source];
            popupItemsControl.Items.Remove(obj);
            popupItemsControl.Items.Insert(target, obj);
        }

        /// <summary>
        /// ItemsSource's runtime type needs a public "Move" taking two indexes, as
        /// ObservableCollection&lt;T&gt; has. If it is missing, the call fails on a null
        /// MethodInfo. GetMethod throws if "Move" is overloaded.
        /// </summary>
        private void MoveInItemsSource(int source, int target)
        {
            if (moveMethodInfo == null)
            {
                moveMethodInfo = ItemsSource.GetType().GetMethod("Move");
            }
            moveMethodInfo.Invoke(ItemsSource, new object[] { source, target });
        }

        /// <summary>
        /// Marks the tab in the last tab column as last and writes only the flags that differ.
        /// </summary>
        private void UpdateIsLastProperty(Grid grid)
        {
            var result = grid.Children.OfType<TabSelectorItem>().Select((children, index) => new { children, IsLast = Grid.GetColumn(children) == GridChildrenCount - 1 })
                .Where(pair => pair.children.IsLast != pair.IsLast);
            foreach (var r in result)
            {
                r.children.IsLast = r.IsLast;
            }
        }

        private static double CalculateWidth(UIElement element)
        {
            // Measuring against an unbounded size yields the element's natural width.
            element.Measure(new Size(double.MaxValue, double.MaxValue));
            return element.DesiredSize.Width;
        }

        private static Point GetAbsolutePlacement(Window window, FrameworkElement element)
        {
            return element.TransformToAncestor(window).Transform(new Point(0, 0));
        }

        internal void ResetAllItemsState()
        {
            foreach (var container in cacheTabSelectorByData.Keys.OfType<WidgetContainer>()
                .Where(i => i.IsInEditingNameMode))
            {
                container.IsInEditingNameMode = false;
            }
        }

        #endregion Helpers

        /// <summary>
        /// Not reentrant: an action requested while another runs is dropped, not queued.
        /// </summary>
        private void Lock(Action action)
        {
            if (inLock)
            {
                return;
            }

            inLock = true;
            action?.Invoke();
            inLock = false;
        }
        #region AddCommand

        /// <summary>
        /// Created on first use. The command parameter is a factory for the new item.
        /// </summary>
        public ICommand AddCommand
        {
            get
            {
                return m_addCommand ?? (m_addCommand =
                    new ActionCommand<Func<object>>(ExecuteAddCommand, CanExecuteAddDesktop));
            }
        }

        /// <summary>
        /// If the factory throws, the exception is logged and nothing is added. Adding raises a
        /// rebuild through CollectionChanged before the new item is selected.
        /// </summary>
        private void ExecuteAddCommand(Func<object> createItemFunction)
        {
            object dataContext;

            try
            {
                dataContext = createItemFunction.Invoke();
            }
            catch (Exception exception)
            {
                Logger.Settings.Logger.WriteLog(exception);
                return;
            }

            ItemsSource.Add(dataContext);
            SelectedItem = dataContext;
        }

        /// <summary>
        /// The factory argument is ignored. Only the item limit matters.
        /// </summary>
        private bool CanExecuteAddDesktop(Func<object> desktopType)
        {
            return ItemsSource.Count < MaxItemsCount;
        }
        #endregion AddCommand

        #region IDesktopDropTarget

        bool IDesktopDropTarget.CanAcceptDesktop(Desktop desktop)
        {
            return ItemsSource.Count < MaxItemsCount;
        }

        /// <summary>
        /// The drop point is mapped to a column. Outside every tab, the desktop is inserted after
        /// the last visible tab. The column is turned into a source index through gridOffset.
        /// </summary>
        void IDesktopDropTarget.AcceptDesktop(Desktop desktop, Point screenPoint)
        {
            var point = PointFromScreen(screenPoint);
            var column = GetColumnIndexByPoint(point);
            column = column == -1 ? GridChildrenCount : column;
            var index = GetIndexByColumnIndex(column);

            ItemsSource.Insert(index, desktop);
            SelectedItem = desktop;

            if (dragAndDropDecorator != null)
            {
                // Queued on the dispatcher so the new tab exists first. Setting SelectedItem
                // slices the view to include it. A mouse-down is then replayed on that tab so the
                // drag continues within this strip.
                window.Dispatcher.BeginInvoke(new ThreadStart(() =>
                {
                    dragAndDropDecorator.TabSelectorItem_MouseLeftButtonDown(cacheTabSelectorByData[desktop], null);
                    window.Activate();
                }), null);
            }
        }
        #endregion IDesktopDropTarget

        #region NotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion NotifyPropertyChanged
    }
}
