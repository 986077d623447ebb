// Stand-in for DevExpress WPF (not served by a registry): the members this project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Data;
using DevExpress.Utils;

namespace DevExpress.Data
{
    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }
}

namespace DevExpress.Xpf.Grid
{
    /// <summary>A column's width: a number of pixels, NaN when not set.</summary>
    public struct GridColumnWidth
    {
        public GridColumnWidth(double value)
        {
            Value = value;
        }

        public double Value { get; }

        public static implicit operator GridColumnWidth(double value)
        {
            return new GridColumnWidth(value);
        }

        public string ToString(string format, IFormatProvider provider)
        {
            return Value.ToString(format, provider);
        }
    }

    /// <summary>A column: which field it shows, its header, sort and print settings.</summary>
    public class ColumnBase : FrameworkContentElement
    {
        public static readonly DependencyProperty FieldNameProperty =
            DependencyProperty.Register("FieldName", typeof(string), typeof(ColumnBase), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(object), typeof(ColumnBase), new PropertyMetadata(null));

        public static readonly DependencyProperty SortOrderProperty =
            DependencyProperty.Register("SortOrder", typeof(ColumnSortOrder), typeof(ColumnBase), new PropertyMetadata(ColumnSortOrder.None));

        public static readonly DependencyProperty VisibleProperty =
            DependencyProperty.Register("Visible", typeof(bool), typeof(ColumnBase), new PropertyMetadata(true));

        public static readonly DependencyProperty AllowPrintingProperty =
            DependencyProperty.Register("AllowPrinting", typeof(bool), typeof(ColumnBase), new PropertyMetadata(true));

        public static readonly DependencyProperty WidthProperty =
            DependencyProperty.Register("Width", typeof(GridColumnWidth), typeof(ColumnBase), new PropertyMetadata(new GridColumnWidth(double.NaN)));

        public static readonly DependencyProperty CellTemplateSelectorProperty =
            DependencyProperty.Register("CellTemplateSelector", typeof(DataTemplateSelector), typeof(ColumnBase), new PropertyMetadata(null));

        public string FieldName
        {
            get { return (string)GetValue(FieldNameProperty); }
            set { SetValue(FieldNameProperty, value); }
        }

        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public ColumnSortOrder SortOrder
        {
            get { return (ColumnSortOrder)GetValue(SortOrderProperty); }
            set { SetValue(SortOrderProperty, value); }
        }

        public bool Visible
        {
            get { return (bool)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }

        public bool AllowPrinting
        {
            get { return (bool)GetValue(AllowPrintingProperty); }
            set { SetValue(AllowPrintingProperty, value); }
        }

        public GridColumnWidth Width
        {
            get { return (GridColumnWidth)GetValue(WidthProperty); }
            set { SetValue(WidthProperty, value); }
        }

        /// <summary>The binding that gives the cell values (instead of FieldName).</summary>
        public System.Windows.Data.BindingBase Binding { get; set; }

        /// <summary>The template of the column's cells; a cell's DataContext is its EditGridCellData (in a table view, its value).</summary>
        public DataTemplate CellTemplate { get; set; }

        /// <summary>Picks a cell's template from its EditGridCellData; when it gives none, CellTemplate draws the cell.</summary>
        public DataTemplateSelector CellTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(CellTemplateSelectorProperty); }
            set { SetValue(CellTemplateSelectorProperty, value); }
        }

        /// <summary>The header's width as laid out; NaN until the header is measured.</summary>
        public double ActualHeaderWidth { get; internal set; } = double.NaN;

        /// <summary>Place among the grouping columns; -1 when not grouped by this column.</summary>
        public int GroupIndex { get; set; } = -1;

        public bool FixedWidth { get; set; }

        public DefaultBoolean AllowEditing { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean AllowColumnFiltering { get; set; } = DefaultBoolean.Default;

        public bool AllowAutoFilter { get; set; } = true;

        public bool ShowInColumnChooser { get; set; } = true;
    }

    public class GridColumn : ColumnBase
    {
        public GridControlBand ParentBand { get; internal set; }

        public bool AllowCellMerge { get; set; }
    }

    public class TreeListColumn : ColumnBase
    {
    }

    /// <summary>The template of a tree list cell (an EditGridCellData): its column's CellTemplateSelector's pick, else its
    /// column's CellTemplate, else Default.</summary>
    public class TreeListCellTemplateSelector : DataTemplateSelector
    {
        public DataTemplate Default { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var column = (item as EditGridCellData)?.Column;
            return column?.CellTemplateSelector?.SelectTemplate(item, container) ?? column?.CellTemplate ?? Default;
        }
    }

    /// <summary>The columns of a grid, also found by field name.</summary>
    public class ColumnCollectionBase<TColumn> : ObservableCollection<TColumn> where TColumn : ColumnBase
    {
        public TColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);

        /// <summary>The column whose Name is name.</summary>
        public TColumn GetColumnByName(string name)
        {
            return this.FirstOrDefault(c => c.Name == name);
        }
    }

    public class GridColumnCollection : ColumnCollectionBase<GridColumn>
    {
    }

    public class TreeListColumnCollection : ColumnCollectionBase<TreeListColumn>
    {
    }

    public class GridControlBand : FrameworkContentElement
    {
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(object), typeof(GridControlBand), new PropertyMetadata(null));

        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public GridControlBand()
        {
            Columns.CollectionChanged += (s, e) =>
            {
                if (e.OldItems != null)
                    foreach (GridColumn c in e.OldItems)
                        c.ParentBand = null;
                if (e.NewItems != null)
                    foreach (GridColumn c in e.NewItems)
                        c.ParentBand = this;
            };
        }

        public ObservableCollection<GridColumn> Columns { get; } = new ObservableCollection<GridColumn>();

        public ObservableCollection<GridControlBand> Bands { get; } = new ObservableCollection<GridControlBand>();
    }

    public enum GridControlRuntimeStringId
    {
        Exception,
        ErrorWindowTitle,
        GridNewRowText
    }

    public class RuntimeStringIdInfo
    {
        public RuntimeStringIdInfo(GridControlRuntimeStringId id, string value)
        {
            Id = id;
            Value = value;
        }

        public GridControlRuntimeStringId Id { get; }
        public string Value { get; }
    }

    /// <summary>Texts that replace a view's own runtime strings.</summary>
    public class GridRuntimeStringCollection : List<RuntimeStringIdInfo>
    {
    }

    /// <summary>What lies under a point of a view: the row (by handle) and the column.</summary>
    public class GridViewHitInfoBase
    {
        public const int InvalidRowHandle = int.MinValue;

        internal GridViewHitInfoBase(int rowHandle, ColumnBase column, bool inColumnHeader = false)
        {
            RowHandle = rowHandle;
            Column = column;
            InColumnHeader = inColumnHeader;
        }

        public bool InColumnHeader { get; }

        public int RowHandle { get; }
        public ColumnBase Column { get; }
        public bool InRow => RowHandle != InvalidRowHandle;
        public bool InRowCell => InRow && Column != null;
    }

    public class TableViewHitInfo : GridViewHitInfoBase
    {
        internal TableViewHitInfo(int rowHandle, ColumnBase column, bool inColumnHeader) : base(rowHandle, column, inColumnHeader)
        {
        }
    }

    public class TreeListViewHitInfo : GridViewHitInfoBase
    {
        internal TreeListViewHitInfo(int rowHandle, ColumnBase column, bool inNodeIndent) : base(rowHandle, column)
        {
            InNodeIndent = inNodeIndent;
        }

        /// <summary>True when the point is in the indent (expand button area) of a node.</summary>
        public bool InNodeIndent { get; }
    }

    /// <summary>A double click on a row of a view: what lies under it, and the view as Source.</summary>
    public class RowDoubleClickEventArgs : RoutedEventArgs
    {
        public RowDoubleClickEventArgs(GridViewHitInfoBase hitInfo, MouseButton changedButton, DataViewBase source) : base(null, source)
        {
            HitInfo = hitInfo;
            ChangedButton = changedButton;
        }

        public GridViewHitInfoBase HitInfo { get; }
        public MouseButton ChangedButton { get; }
    }

    public delegate void RowDoubleClickEventHandler(object sender, RowDoubleClickEventArgs e);

    public class GridSelectionChangedEventArgs : RoutedEventArgs
    {
        public GridSelectionChangedEventArgs(DataControlBase source, int controllerRow)
        {
            Source = source;
            ControllerRow = controllerRow;
        }

        public new DataControlBase Source { get; }
        public int ControllerRow { get; }
    }

    public delegate void GridSelectionChangedEventHandler(object sender, GridSelectionChangedEventArgs e);

    public class FilterPopupEventArgs : RoutedEventArgs
    {
        public FilterPopupEventArgs(ColumnBase column, DevExpress.Xpf.Editors.ComboBoxEdit comboBoxEdit)
        {
            Column = column;
            ComboBoxEdit = comboBoxEdit;
        }

        public ColumnBase Column { get; }

        /// <summary>The editor of the filter popup (null when the popup is not a combo box).</summary>
        public DevExpress.Xpf.Editors.ComboBoxEdit ComboBoxEdit { get; }
    }

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(ColumnBase column, int rowHandle, object value, string displayText)
        {
            Column = column;
            RowHandle = rowHandle;
            Value = value;
            DisplayText = displayText;
        }

        public ColumnBase Column { get; }
        public int RowHandle { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }

    public delegate void FilterPopupEventHandler(object sender, FilterPopupEventArgs e);

    /// <summary>One value of a filter popup's list: the value and the text shown for it.</summary>
    public class CustomComboBoxItem
    {
        public object EditValue { get; set; }
        public object DisplayValue { get; set; }
    }

    /// <summary>The handle of a row, as a row's data carries it.</summary>
    public class RowHandle
    {
        public int Value { get; set; }
    }

    /// <summary>The data of one row: the row object and its handle.</summary>
    public class RowData : DependencyObject
    {
        public object Row { get; set; }
        public RowHandle RowHandle { get; set; }
        public DataViewBase View { get; set; }

        /// <summary>The row's cells, one a shown column.</summary>
        public IList<EditGridCellData> CellData { get; set; }
    }

    public class TreeListRowData : RowData
    {
        public TreeListNode Node { get; set; }
    }

    public class EditGridCellData : DependencyObject
    {
        public RowData RowData { get; set; }
        public ColumnBase Column { get; set; }
        public object Value { get; set; }
    }

    /// <summary>The element that shows one row. A click selects it and goes on to the view and the grid
    /// (their MouseDown handlers and mouse bindings see it).</summary>
    public class RowControl : ListViewItem
    {
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            e.Handled = false;
        }

        protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseRightButtonDown(e);
            e.Handled = false;
        }
    }

    /// <summary>The list of a table view's rows (its template part rowPresenterGrid): a RowControl a row.</summary>
    public class RowsListView : ListView
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new RowControl();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is RowControl;
        }
    }

    public class ItemsSourceChangedEventArgs : RoutedEventArgs
    {
        public ItemsSourceChangedEventArgs(object oldItemsSource, object newItemsSource)
        {
            OldItemsSource = oldItemsSource;
            NewItemsSource = newItemsSource;
        }

        public object OldItemsSource { get; }
        public object NewItemsSource { get; }
    }

    public delegate void ItemsSourceChangedEventHandler(object sender, ItemsSourceChangedEventArgs e);

    /// <summary>A control that shows rows of data through a view.</summary>
    public abstract class DataControlBase : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(object), typeof(DataControlBase), new PropertyMetadata(null,
                (d, e) => ((DataControlBase)d).ItemsSourceChanged?.Invoke(d, new ItemsSourceChangedEventArgs(e.OldValue, e.NewValue))));

        public static readonly DependencyProperty CurrentItemProperty =
            DependencyProperty.Register("CurrentItem", typeof(object), typeof(DataControlBase),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => d.SetCurrentValue(SelectedItemProperty, e.NewValue)));

        public event ItemsSourceChangedEventHandler ItemsSourceChanged;

        /// <summary>The focused row.</summary>
        public object CurrentItem
        {
            get { return GetValue(CurrentItemProperty); }
            set { SetValue(CurrentItemProperty, value); }
        }

        /// <summary>The rows shown, in order.</summary>
        public IList VisibleItems => SourceItems.ToList();

        /// <summary>
        /// Only handles from 0 to RowCount - 1 count as valid in this stub. In DevExpress, group
        /// rows have negative handles that can also be valid.
        /// </summary>
        public bool IsValidRowHandle(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < RowCount;
        }

        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof(object), typeof(DataControlBase),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => d.SetCurrentValue(CurrentItemProperty, e.NewValue)));

        private int m_updateLocks;

        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        /// <summary>Number of rows shown.</summary>
        internal virtual int RowCount => SourceItems.Count;

        /// <summary>The text a cell shows.</summary>
        internal virtual string GetCellDisplayText(int rowHandle, ColumnBase column)
        {
            return string.Empty;
        }

        public void BeginDataUpdate()
        {
            m_updateLocks++;
        }

        public void EndDataUpdate()
        {
            if (m_updateLocks > 0 && --m_updateLocks == 0)
                RefreshData();
        }

        public virtual void RefreshData()
        {
        }

        /// <summary>The rows ItemsSource gives (a DataTable gives the rows of its default view).</summary>
        internal IEnumerable ItemsList => ItemsSource is System.ComponentModel.IListSource source ? source.GetList() : ItemsSource as IEnumerable;

        /// <summary>The items of ItemsSource, in order.</summary>
        protected virtual IList<object> SourceItems => ItemsList?.Cast<object>().ToList() ?? new List<object>();
    }

    /// <summary>A view of a data control (how its rows are shown).</summary>
    public abstract class DataViewBase : Control, DevExpress.Xpf.Printing.IPrintableControl
    {
        public static readonly DependencyProperty TopRowIndexProperty =
            DependencyProperty.Register("TopRowIndex", typeof(int), typeof(DataViewBase), new PropertyMetadata(0,
                (d, e) => ((DataViewBase)d).ScrollViewer?.ScrollToVerticalOffset((int)e.NewValue)));

        /// <summary>The list of the rows in the view's template (its part rowPresenterGrid).</summary>
        protected ItemsControl m_rows;

        protected DataViewBase()
        {
            // the rows scroll a row at a time: the top row is the scroll offset
            AddHandler(ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler((s, e) =>
            {
                if (e.VerticalChange != 0)
                    TopRowIndex = (int)e.VerticalOffset;
            }));
        }

        internal ScrollViewer ScrollViewer => Core.Native.LayoutTreeHelper.GetVisualChildren(this).OfType<ScrollViewer>().FirstOrDefault();

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            m_rows = GetTemplateChild("rowPresenterGrid") as ItemsControl;
            RefreshRows();
        }

        /// <summary>Shows the control's rows and columns again.</summary>
        internal virtual void RefreshRows()
        {
        }

        public int TopRowIndex
        {
            get { return (int)GetValue(TopRowIndexProperty); }
            set { SetValue(TopRowIndexProperty, value); }
        }

        public GridRuntimeStringCollection RuntimeLocalizationStrings { get; set; }

        /// <summary>The control this view shows.</summary>
        public DataControlBase DataControl { get; internal set; }

        protected virtual IEnumerable<ColumnBase> ViewColumns => Enumerable.Empty<ColumnBase>();

        /// <summary>
        /// AutoWidth and HorizontalScrollbarVisibility are only stored in this stub, and no layout
        /// reads them. In DevExpress, AutoWidth stretches the columns to fill the view's width.
        /// </summary>
        public bool AutoWidth { get; set; }

        public ScrollBarVisibility HorizontalScrollbarVisibility { get; set; } = ScrollBarVisibility.Auto;

        /// <summary>The shown columns, in order.</summary>
        public IList<ColumnBase> VisibleColumns => ViewColumns.Where(c => c.Visible).ToList();

        IList<string> DevExpress.Xpf.Printing.IPrintableControl.GetPrintHeaders()
        {
            return VisibleColumns.Where(c => c.AllowPrinting).Select(c => Convert.ToString(c.Header ?? c.FieldName)).ToList();
        }

        IEnumerable<IList<string>> DevExpress.Xpf.Printing.IPrintableControl.GetPrintRows()
        {
            var columns = VisibleColumns.Where(c => c.AllowPrinting).ToList();
            var control = DataControl;
            if (control == null)
                yield break;
            for (int handle = 0; handle < control.RowCount; handle++)
                yield return columns.Select(c => control.GetCellDisplayText(handle, c)).ToList();
        }

        /// <summary>Columns go back to automatic width (sized to their content by layout).</summary>
        public void BestFitColumns()
        {
            foreach (var column in ViewColumns)
                BestFitColumn(column);
        }

        public void BestFitColumn(ColumnBase column)
        {
            if (!column.FixedWidth)
                column.Width = double.NaN;
        }

        public event RowDoubleClickEventHandler RowDoubleClick;

        /// <summary>
        /// This stub never raises ShowFilterPopup, so handlers never run. DevExpress raises it when
        /// a column's filter popup opens.
        /// </summary>
        public event FilterPopupEventHandler ShowFilterPopup;

        /// <summary>A double click on a row raises RowDoubleClick.</summary>
        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            var handle = RowHandleOf(e.OriginalSource as DependencyObject, out var column, out var inHeader);
            if (handle == GridViewHitInfoBase.InvalidRowHandle)
                return;
            GridViewHitInfoBase hitInfo = this is TreeListView
                ? new TreeListViewHitInfo(handle, column, column == null)
                : new TableViewHitInfo(handle, column, inHeader);
            RowDoubleClick?.Invoke(this, new RowDoubleClickEventArgs(hitInfo, e.ChangedButton, this));
        }

        /// <summary>Scrolls so the row is in view: it becomes the top row when above it, the bottom one when below.</summary>
        public void ScrollIntoView(int rowHandle)
        {
            var shown = (int)(ScrollViewer?.ViewportHeight ?? 0);
            if (rowHandle >= 0 && rowHandle < TopRowIndex)
                TopRowIndex = rowHandle;
            else if (shown > 0 && rowHandle >= TopRowIndex + shown)
                TopRowIndex = rowHandle - shown + 1;
        }

        public void ScrollIntoView(object row)
        {
            var index = DataControl?.VisibleItems.IndexOf(row) ?? -1;
            if (index >= 0)
                ScrollIntoView(index);
        }

        /// <summary>The element showing the row, found among the view's visual children.</summary>
        public FrameworkElement GetRowElementByRowHandle(int rowHandle)
        {
            return Core.Native.LayoutTreeHelper.GetVisualChildren(this).OfType<RowControl>()
                .FirstOrDefault(r => (r.DataContext as RowData)?.RowHandle?.Value == rowHandle);
        }

        /// <summary>The row (and column) under an element of the view.</summary>
        protected int RowHandleOf(DependencyObject element, out ColumnBase column)
        {
            return RowHandleOf(element, out column, out _);
        }

        protected int RowHandleOf(DependencyObject element, out ColumnBase column, out bool inColumnHeader)
        {
            column = null;
            inColumnHeader = false;
            for (var current = element; current != null; current = System.Windows.Media.VisualTreeHelper.GetParent(current))
            {
                if (current is FrameworkElement fe)
                {
                    if (column == null && fe.DataContext is EditGridCellData cell)
                        column = cell.Column;
                    if (column == null && fe.Tag is ColumnBase cellColumn)
                        column = cellColumn;
                    if (column == null && fe.DataContext is ColumnBase headerColumn)
                    {
                        column = headerColumn;
                        inColumnHeader = true;
                    }
                    if (fe.DataContext is RowData row && row.RowHandle != null)
                        return row.RowHandle.Value;
                    if (fe is RowControl rowControl && ItemsControl.ItemsControlFromItemContainer(rowControl) is ItemsControl list)
                        return list.ItemContainerGenerator.IndexFromContainer(rowControl);
                }
                if (!(current is System.Windows.Media.Visual))
                    break;
            }
            return GridViewHitInfoBase.InvalidRowHandle;
        }
    }

    public class GridViewBase : DataViewBase
    {
    }

    /// <summary>A flat table of rows; a row's handle is its index in the grid's items.</summary>
    public class TableView : GridViewBase
    {
        static TableView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TableView), new FrameworkPropertyMetadata(typeof(TableView)));
        }

        public GridControl Grid => DataControl as GridControl;

        /// <summary>The grid's columns, then those of its bands.</summary>
        protected override IEnumerable<ColumnBase> ViewColumns =>
            Grid?.Columns.Concat(Grid.Bands.SelectMany(b => b.Columns)) ?? Enumerable.Empty<ColumnBase>();

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (m_rows is System.Windows.Controls.Primitives.Selector rows)
                rows.SelectionChanged += OnRowsSelectionChanged;
        }

        /// <summary>The rows: the grid's items that meet its FilterCriteria; a column a shown column, headed by its
        /// Header (else its FieldName), its cells the text of the column's Binding (else of its FieldName), or that value
        /// shown by the column's CellTemplate.</summary>
        internal override void RefreshRows()
        {
            if (!(m_rows is ListView rows) || Grid == null)
                return;
            var items = Grid.ItemsList;
            var view = items is IList list ? new System.Windows.Data.ListCollectionView(list)
                : items != null ? new System.Windows.Data.CollectionView(items) : null;
            if (view != null)
                view.Filter = r => ReferenceEquals(Grid.FilterCriteria, null) || Grid.FilterCriteria.Fit(r);
            rows.ItemsSource = view;
            var columns = new GridView();
            foreach (var column in VisibleColumns)
            {
                var value = column.Binding ?? new System.Windows.Data.Binding(column.FieldName);
                var cell = new FrameworkElementFactory(column.CellTemplate == null ? typeof(TextBlock) : typeof(ContentPresenter));
                if (column.CellTemplate == null)
                    cell.SetBinding(TextBlock.TextProperty, value);
                else
                {
                    cell.SetBinding(ContentPresenter.ContentProperty, value);
                    cell.SetValue(ContentPresenter.ContentTemplateProperty, column.CellTemplate);
                }
                cell.SetValue(TagProperty, column);
                var shown = new GridViewColumn { Width = column.Width.Value, CellTemplate = new DataTemplate { VisualTree = cell } };
                System.Windows.Data.BindingOperations.SetBinding(shown, GridViewColumn.HeaderProperty,
                    new System.Windows.Data.Binding("Header") { Source = column, TargetNullValue = column.FieldName });
                columns.Columns.Add(shown);
            }
            rows.View = columns;
        }

        /// <summary>The grid's SelectedItems follow the rows selected on screen.</summary>
        private void OnRowsSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (Grid == null || !ReferenceEquals(e.OriginalSource, sender))
                return;
            foreach (var item in e.RemovedItems)
                Grid.SelectedItems.Remove(item);
            foreach (var item in e.AddedItems)
                if (!Grid.SelectedItems.Contains(item))
                    Grid.SelectedItems.Add(item);
            Grid.RaiseSelectionChanged(((System.Windows.Controls.Primitives.Selector)sender).SelectedIndex);
        }

        public TableViewHitInfo CalcHitInfo(DependencyObject d)
        {
            var handle = RowHandleOf(d, out var column, out var inHeader);
            return new TableViewHitInfo(handle, column, inHeader);
        }
    }

    /// <summary>A table of rows from ItemsSource, shown by a view.</summary>
    public class GridControl : DataControlBase
    {
        public static readonly DependencyProperty ViewProperty =
            DependencyProperty.Register("View", typeof(DataViewBase), typeof(GridControl), new PropertyMetadata(null,
                (d, e) =>
                {
                    if (e.OldValue is DataViewBase oldView)
                        oldView.DataControl = null;
                    if (e.NewValue is DataViewBase newView)
                        newView.DataControl = (DataControlBase)d;
                }));

        public static readonly DependencyProperty FilterStringProperty =
            DependencyProperty.Register("FilterString", typeof(string), typeof(GridControl), new PropertyMetadata(string.Empty));

        static GridControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GridControl), new FrameworkPropertyMetadata(typeof(GridControl)));
        }

        public GridControl()
        {
            View = new TableView();
            ItemsSourceChanged += (s, e) => RefreshData();
            // the columns are the grid's logical children (a column's Parent is its grid)
            Columns.CollectionChanged += (s, e) =>
            {
                foreach (var column in e.OldItems?.Cast<GridColumn>() ?? Enumerable.Empty<GridColumn>())
                    RemoveLogicalChild(column);
                foreach (var column in e.NewItems?.Cast<GridColumn>() ?? Enumerable.Empty<GridColumn>())
                    AddLogicalChild(column);
                RefreshData();
            };
            Bands.CollectionChanged += (s, e) => RefreshData();
        }

        public DataViewBase View
        {
            get { return (DataViewBase)GetValue(ViewProperty); }
            set { SetValue(ViewProperty, value); }
        }

        public GridColumnCollection Columns { get; } = new GridColumnCollection();

        protected override IEnumerator LogicalChildren => Columns.GetEnumerator();

        public ObservableCollection<GridControlBand> Bands { get; } = new ObservableCollection<GridControlBand>();

        public int VisibleRowCount => SourceItems.Count;

        private DevExpress.Data.Filtering.CriteriaOperator m_filterCriteria;

        /// <summary>Rows that don't meet it are not shown.</summary>
        public DevExpress.Data.Filtering.CriteriaOperator FilterCriteria
        {
            get { return m_filterCriteria; }
            set
            {
                m_filterCriteria = value;
                RefreshData();
            }
        }

        public override void RefreshData()
        {
            View?.RefreshRows();
        }

        /// <summary>The shown rows: the items of ItemsSource that meet FilterCriteria.</summary>
        protected override IList<object> SourceItems =>
            base.SourceItems.Where(r => ReferenceEquals(FilterCriteria, null) || FilterCriteria.Fit(r)).ToList();

        internal override string GetCellDisplayText(int rowHandle, ColumnBase column)
        {
            return GetDisplayText(rowHandle, (GridColumn)column);
        }

        /// <summary>
        /// Setting FilterString in this stub neither filters rows nor changes FilterCriteria; only
        /// FilterCriteria filters here. In DevExpress, FilterString is the text form of the filter
        /// and applies it to the rows.
        /// </summary>
        public string FilterString
        {
            get { return (string)GetValue(FilterStringProperty); }
            set { SetValue(FilterStringProperty, value); }
        }

        /// <summary>The selected rows (when more than one row can be selected).</summary>
        public IList SelectedItems { get; } = new ObservableCollection<object>();

        public bool IsGrouped => Columns.Any(c => c.GroupIndex >= 0);

        public void ClearGrouping()
        {
            foreach (var c in Columns)
                c.GroupIndex = -1;
        }

        /// <summary>Groups the rows by the column of fieldName, after the groups there are (none without such a column).</summary>
        public void GroupBy(string fieldName)
        {
            // Only GroupIndex changes here. RefreshRows ignores it, so the rows are not grouped on
            // screen, and GetRow and row handles keep the flat filtered order. In DevExpress,
            // GroupBy groups the shown rows.
            var column = Columns[fieldName];
            if (column == null || column.GroupIndex >= 0)
                return;
            column.GroupIndex = Columns.Count(c => c.GroupIndex >= 0);
        }

        /// <summary>Handles of the selected rows: SelectedItems, or else SelectedItem.</summary>
        public int[] GetSelectedRowHandles()
        {
            var items = SourceItems;
            var selected = SelectedItems.Count > 0 ? SelectedItems.Cast<object>() :
                SelectedItem != null ? new[] { SelectedItem } : Enumerable.Empty<object>();
            return selected.Select(items.IndexOf).Where(i => i >= 0).ToArray();
        }

        public event EventHandler<CustomColumnDisplayTextEventArgs> CustomColumnDisplayText;

        public event GridSelectionChangedEventHandler SelectionChanged;

        /// <summary>Adds the row to the selection (and makes it current).</summary>
        public void SelectItem(int rowHandle)
        {
            var row = GetRow(rowHandle);
            if (row == null)
                return;
            if (!SelectedItems.Contains(row))
                SelectedItems.Add(row);
            SelectedItem = row;
            CurrentItem = row;
            RaiseSelectionChanged(rowHandle);
        }

        internal void RaiseSelectionChanged(int controllerRow)
        {
            SelectionChanged?.Invoke(this, new GridSelectionChangedEventArgs(this, controllerRow));
        }

        /// <summary>Opens every group row (the stand-in shows no collapsed groups, so there is nothing to open).</summary>
        public void ExpandAllGroups()
        {
        }

        /// <summary>The handle of the row shown at visibleIndex (rows are not grouped, so the same number).</summary>
        public int GetRowHandleByVisibleIndex(int visibleIndex)
        {
            return IsValidRowHandle(visibleIndex) ? visibleIndex : GridViewHitInfoBase.InvalidRowHandle;
        }

        /// <summary>The text shown in a cell: the value's text, as CustomColumnDisplayText changes it.</summary>
        internal string GetDisplayText(int rowHandle, GridColumn column)
        {
            var value = GetCellValue(rowHandle, column.FieldName);
            var e = new CustomColumnDisplayTextEventArgs(column, rowHandle, value, Convert.ToString(value));
            CustomColumnDisplayText?.Invoke(this, e);
            return e.DisplayText;
        }

        public object GetRow(int rowHandle)
        {
            var items = SourceItems;
            return rowHandle >= 0 && rowHandle < items.Count ? items[rowHandle] : null;
        }

        public object GetCellValue(int rowHandle, string fieldName)
        {
            object value = GetRow(rowHandle);
            foreach (var part in (fieldName ?? string.Empty).Split('.'))
            {
                if (value == null || part.Length == 0)
                    break;
                value = value.GetType().GetProperty(part)?.GetValue(value, null);
            }
            return value;
        }

        /// <summary>
        /// Only the columns' SortOrder values change in this stub. RefreshRows and SourceItems
        /// ignore them, so the rows stay in ItemsSource order. In DevExpress, SortBy reorders the
        /// rows.
        /// </summary>
        public void SortBy(GridColumn column, ColumnSortOrder sortOrder)
        {
            foreach (var c in Columns)
                c.SortOrder = ColumnSortOrder.None;
            column.SortOrder = sortOrder;
        }

        public void ClearSorting()
        {
            foreach (var c in Columns)
                c.SortOrder = ColumnSortOrder.None;
        }
    }
}

namespace DevExpress.Xpf.Grid
{
    public enum TreeListFilterMode
    {
        Default,
        Smart,
        ParentBranch,
        EntireBranch
    }

    /// <summary>Gives the children of a row object, for a tree list that builds its nodes from them.</summary>
    public interface IChildNodesSelector
    {
        IEnumerable SelectChildren(object item);
    }

    /// <summary>What every tree list node shows to callers: whether it is visible.</summary>
    public abstract class TreeListNodeBase
    {
        internal bool m_isVisible = true;

        /// <summary>False when a filter hides the node.</summary>
        public bool IsVisible => m_isVisible;
    }

    /// <summary>A node of a tree list in unbound mode: its content, child nodes and expand state.</summary>
    public class TreeListNode : TreeListNodeBase
    {
        public TreeListNode()
        {
            Nodes = new TreeListNodeCollection(this);
        }

        public TreeListNode(object content) : this()
        {
            Content = content;
        }

        public object Content { get; set; }

        public TreeListNodeCollection Nodes { get; }

        public TreeListNode ParentNode { get; internal set; }

        internal TreeListView View { get; set; }

        private bool m_isExpanded;

        public bool IsExpanded
        {
            get { return m_isExpanded; }
            set
            {
                m_isExpanded = value;
                View?.InvalidateRows();
            }
        }

        public DefaultBoolean IsExpandButtonVisible { get; set; } = DefaultBoolean.Default;

        /// <summary>The writable (non-public) side of IsVisible, set by the view's filter.</summary>
        internal new bool IsVisible
        {
            get { return m_isVisible; }
            set
            {
                m_isVisible = value;
                View?.InvalidateRows();
            }
        }

        public bool HasChildren => Nodes.Count > 0;

        /// <summary>Expands this node and all nodes below it.</summary>
        public void ExpandAll()
        {
            IsExpanded = true;
            foreach (var node in Descendants())
                node.IsExpanded = true;
        }

        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;

        /// <summary>The node's place among the shown rows, or InvalidRowHandle when not shown.</summary>
        public int RowHandle => View?.IndexOfVisible(this) ?? GridViewHitInfoBase.InvalidRowHandle;

        public int VisibleIndex => RowHandle == GridViewHitInfoBase.InvalidRowHandle ? -1 : RowHandle;

        public bool IsSelected { get; set; }

        internal IEnumerable<TreeListNode> Descendants()
        {
            foreach (var child in Nodes)
            {
                yield return child;
                foreach (var d in child.Descendants())
                    yield return d;
            }
        }
    }

    /// <summary>The child nodes of a node (or the root nodes of a view).</summary>
    public class TreeListNodeCollection : Collection<TreeListNode>
    {
        private readonly TreeListNode m_owner;
        private readonly TreeListView m_view;

        internal TreeListNodeCollection(TreeListNode owner)
        {
            m_owner = owner;
        }

        internal TreeListNodeCollection(TreeListView view)
        {
            m_view = view;
        }

        private TreeListView View => m_view ?? m_owner?.View;

        protected override void InsertItem(int index, TreeListNode item)
        {
            base.InsertItem(index, item);
            item.ParentNode = m_owner;
            SetView(item, View);
            View?.InvalidateRows();
        }

        protected override void SetItem(int index, TreeListNode item)
        {
            base.SetItem(index, item);
            item.ParentNode = m_owner;
            SetView(item, View);
            View?.InvalidateRows();
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            item.ParentNode = null;
            SetView(item, null);
            View?.InvalidateRows();
        }

        protected override void ClearItems()
        {
            foreach (var item in this)
            {
                item.ParentNode = null;
                SetView(item, null);
            }
            base.ClearItems();
            View?.InvalidateRows();
        }

        private static void SetView(TreeListNode node, TreeListView view)
        {
            node.View = view;
            foreach (var child in node.Nodes)
                SetView(child, view);
        }

        /// <summary>Sorts these nodes and all nodes below them.</summary>
        internal void SortNodes(IComparer<TreeListNode> comparer)
        {
            var sorted = Items.OrderBy(n => n, comparer).ToList();
            Items.Clear();
            foreach (var node in sorted)
            {
                Items.Add(node);
                node.Nodes.SortNodes(comparer);
            }
            View?.InvalidateRows();
        }
    }

    /// <summary>Walks nodes depth first; with visibleOnly, only shown nodes (expanded parents, not filtered out).</summary>
    public class TreeListNodeIterator : IEnumerator<TreeListNode>
    {
        private readonly IEnumerable<TreeListNode> m_startNodes;
        private readonly bool m_visibleOnly;
        private IEnumerator<TreeListNode> m_enumerator;

        public TreeListNodeIterator(TreeListNodeCollection nodes, bool visibleOnly)
        {
            m_startNodes = nodes;
            m_visibleOnly = visibleOnly;
            Reset();
        }

        public TreeListNode Current => m_enumerator.Current;

        object IEnumerator.Current => Current;

        public bool MoveNext()
        {
            return m_enumerator.MoveNext();
        }

        public void Reset()
        {
            m_enumerator = Walk(m_startNodes.ToList()).GetEnumerator();
        }

        public void Dispose()
        {
            m_enumerator.Dispose();
        }

        private IEnumerable<TreeListNode> Walk(IEnumerable<TreeListNode> nodes)
        {
            foreach (var node in nodes)
            {
                if (m_visibleOnly && !node.IsVisible)
                    continue;
                yield return node;
                if (m_visibleOnly && !node.IsExpanded)
                    continue;
                foreach (var child in Walk(node.Nodes.ToList()))
                    yield return child;
            }
        }
    }

    public class TreeListNodeFilterEventArgs : EventArgs
    {
        public TreeListNodeFilterEventArgs(TreeListNode node)
        {
            Node = node;
            Visible = node.IsVisible;
        }

        public TreeListNode Node { get; }
        public bool Visible { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void TreeListNodeFilterEventHandler(object sender, TreeListNodeFilterEventArgs e);

    public class TreeListCustomColumnSortEventArgs : EventArgs
    {
        public TreeListCustomColumnSortEventArgs(TreeListNode node1, TreeListNode node2, ColumnBase column)
        {
            Node1 = node1;
            Node2 = node2;
            Column = column;
        }

        public TreeListNode Node1 { get; }
        public TreeListNode Node2 { get; }
        public ColumnBase Column { get; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void TreeListCustomColumnSortEventHandler(object sender, TreeListCustomColumnSortEventArgs e);

    /// <summary>The view of a tree list: its nodes (unbound mode), filter and expand state.</summary>
    public class TreeListView : DataViewBase
    {
        public static readonly DependencyProperty FilterModeProperty =
            DependencyProperty.Register("FilterMode", typeof(TreeListFilterMode), typeof(TreeListView), new PropertyMetadata(TreeListFilterMode.Default));

        private HashSet<object> m_savedExpanded;

        private bool m_rowsPending;

        static TreeListView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeListView), new FrameworkPropertyMetadata(typeof(TreeListView)));
        }

        public TreeListView()
        {
            Nodes = new TreeListNodeCollection(this);
        }

        /// <summary>The rows are shown again once the current changes to the nodes are done.</summary>
        internal void InvalidateRows()
        {
            if (m_rowsPending)
                return;
            m_rowsPending = true;
            Dispatcher.BeginInvoke(new Action(() =>
            {
                m_rowsPending = false;
                RefreshRows();
            }));
        }

        /// <summary>A row a shown node, in order: its content in a cell a shown column (the content itself when
        /// the tree has no columns), indented by its level.</summary>
        internal override void RefreshRows()
        {
            if (m_rows == null)
                return;
            var columns = VisibleColumns;
            var rows = new List<TreeListRowData>();
            foreach (var node in VisibleNodes())
            {
                var row = new TreeListRowData { Node = node, Row = node.Content, View = this, RowHandle = new RowHandle { Value = rows.Count } };
                row.CellData = columns.Count == 0
                    ? new List<EditGridCellData> { new EditGridCellData { RowData = row, Value = node.Content } }
                    : columns.Select(c => new EditGridCellData { RowData = row, Column = c,
                        Value = string.IsNullOrEmpty(c.FieldName) ? null : DevExpress.Data.Filtering.CriteriaOperator.PropertyValue(node.Content, c.FieldName) }).ToList();
                rows.Add(row);
            }
            var top = TopRowIndex;
            m_rows.ItemsSource = rows;
            ScrollViewer?.ScrollToVerticalOffset(top);
        }

        public TreeListFilterMode FilterMode
        {
            get { return (TreeListFilterMode)GetValue(FilterModeProperty); }
            set { SetValue(FilterModeProperty, value); }
        }

        public TreeListNodeCollection Nodes { get; }

        protected override IEnumerable<ColumnBase> ViewColumns => (DataControl as TreeListControl)?.Columns ?? Enumerable.Empty<ColumnBase>();

        public event TreeListNodeFilterEventHandler CustomNodeFilter;

        public event TreeListCustomColumnSortEventHandler CustomColumnSort;

        private IEnumerable<TreeListNode> AllNodes()
        {
            foreach (var node in Nodes)
            {
                yield return node;
                foreach (var d in node.Descendants())
                    yield return d;
            }
        }

        private List<TreeListNode> VisibleNodes()
        {
            var result = new List<TreeListNode>();
            var iterator = new TreeListNodeIterator(Nodes, true);
            while (iterator.MoveNext())
                result.Add(iterator.Current);
            return result;
        }

        internal int IndexOfVisible(TreeListNode node)
        {
            var index = VisibleNodes().IndexOf(node);
            return index < 0 ? GridViewHitInfoBase.InvalidRowHandle : index;
        }

        public TreeListNode GetNodeByRowHandle(int rowHandle)
        {
            var visible = VisibleNodes();
            return rowHandle >= 0 && rowHandle < visible.Count ? visible[rowHandle] : null;
        }

        public TreeListNode GetNodeByVisibleIndex(int visibleIndex)
        {
            return GetNodeByRowHandle(visibleIndex);
        }

        public TreeListNode GetNodeByContent(object content)
        {
            return AllNodes().FirstOrDefault(n => Equals(n.Content, content));
        }

        public void ExpandAllNodes()
        {
            foreach (var node in AllNodes())
                node.IsExpanded = true;
            UpdateRows();
        }

        public void CollapseAllNodes()
        {
            foreach (var node in AllNodes())
                node.IsExpanded = false;
            UpdateRows();
        }

        /// <summary>Remembers which nodes are expanded (by content).</summary>
        public void SaveNodesState()
        {
            m_savedExpanded = new HashSet<object>(AllNodes().Where(n => n.IsExpanded).Select(n => n.Content));
        }

        /// <summary>Drops the child nodes of node so they are made again from its content.</summary>
        public void ReloadChildNodes(TreeListNode node)
        {
            // Nothing in this stub rebuilds the children, so the node is left with none. In
            // DevExpress, ReloadChildNodes creates the child nodes again from the node's data.
            node.Nodes.Clear();
        }

        public TreeListViewHitInfo CalcHitInfo(DependencyObject d)
        {
            var handle = RowHandleOf(d, out var column);
            return new TreeListViewHitInfo(handle, column, handle != GridViewHitInfoBase.InvalidRowHandle && column == null);
        }

        public TreeListViewHitInfo CalcHitInfo(Point point)
        {
            var element = InputHitTest(point) as DependencyObject;
            return CalcHitInfo(element);
        }

        /// <summary>Applies CustomNodeFilter to every node: a handled call sets whether it is shown; a node no handler
        /// decides on (all of them without a handler) is shown.</summary>
        internal void UpdateRows()
        {
            var handler = CustomNodeFilter;
            foreach (var node in AllNodes().ToList())
            {
                var e = new TreeListNodeFilterEventArgs(node);
                handler?.Invoke(this, e);
                node.IsVisible = e.Handled ? e.Visible : true;
            }
            // Default, Smart and ParentBranch all keep just the nodes the handlers chose. In
            // DevExpress, ParentBranch also shows the parents of a shown node; here only
            // EntireBranch adds parents and descendants.
            if (FilterMode == TreeListFilterMode.EntireBranch)
            {
                // a shown node shows its parents and its whole branch below it
                foreach (var node in AllNodes().Where(n => n.IsVisible).ToList())
                {
                    for (var p = node.ParentNode; p != null; p = p.ParentNode)
                        p.IsVisible = true;
                    foreach (var d in node.Descendants())
                        d.IsVisible = true;
                }
            }
        }

        /// <summary>Sorts the nodes through CustomColumnSort.</summary>
        internal void SortBy(ColumnBase column)
        {
            var handler = CustomColumnSort;
            if (handler == null)
                return;
            Nodes.SortNodes(Comparer<TreeListNode>.Create((a, b) =>
            {
                var e = new TreeListCustomColumnSortEventArgs(a, b, column);
                handler(this, e);
                return e.Handled ? e.Result : 0;
            }));
        }
    }

    /// <summary>A tree of rows shown by a TreeListView.</summary>
    public class TreeListControl : DataControlBase
    {
        public static readonly DependencyProperty ViewProperty =
            DependencyProperty.Register("View", typeof(TreeListView), typeof(TreeListControl), new PropertyMetadata(null,
                (d, e) =>
                {
                    if (e.OldValue is DataViewBase oldView)
                        oldView.DataControl = null;
                    if (e.NewValue is DataViewBase newView)
                        newView.DataControl = (DataControlBase)d;
                }));

        private readonly Dictionary<int, DependencyObject> m_rowStates = new Dictionary<int, DependencyObject>();

        static TreeListControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeListControl), new FrameworkPropertyMetadata(typeof(TreeListControl)));
        }

        public TreeListControl()
        {
            View = new TreeListView();
        }

        public TreeListView View
        {
            get { return (TreeListView)GetValue(ViewProperty); }
            set { SetValue(ViewProperty, value); }
        }

        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();

        /// <summary>
        /// This stub only re-runs the node filter and never builds nodes from ItemsSource, so only
        /// nodes added to View.Nodes are shown. In DevExpress, a bound tree list builds its nodes
        /// from ItemsSource.
        /// </summary>
        public override void RefreshData()
        {
            View?.UpdateRows();
        }

        internal override int RowCount
        {
            get
            {
                int count = 0;
                var iterator = new TreeListNodeIterator(View.Nodes, true);
                while (iterator.MoveNext())
                    count++;
                return count;
            }
        }

        public object GetRow(int rowHandle)
        {
            return View?.GetNodeByRowHandle(rowHandle)?.Content;
        }

        /// <summary>An object that keeps attached values for one row; made on first request when createNewIfNotExist.</summary>
        public DependencyObject GetRowState(int rowHandle, bool createNewIfNotExist)
        {
            if (!m_rowStates.TryGetValue(rowHandle, out var state) && createNewIfNotExist)
            {
                state = new RowState();
                m_rowStates[rowHandle] = state;
            }
            return state;
        }

        private class RowState : DependencyObject
        {
        }

        /// <summary>
        /// Without a CustomColumnSort handler, the order of the nodes stays unchanged here, and a
        /// handler that leaves Handled false counts every pair as equal. In DevExpress, the tree
        /// list sorts nodes by the column's values.
        /// </summary>
        public void SortBy(string fieldName)
        {
            var column = Columns[fieldName];
            if (column != null)
                column.SortOrder = ColumnSortOrder.Ascending;
            View?.SortBy(column);
        }
    }
}

namespace DevExpress.Xpf.Grid.TreeList
{
    internal static class NamespaceMarker
    {
    }
}
