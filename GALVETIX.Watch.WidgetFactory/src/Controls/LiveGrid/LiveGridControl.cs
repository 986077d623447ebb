/*
 * Hosts a live log-record grid whose rows come from a FilteredIndexedQueue obtained from
 * Envr.DefaultNetwork.RecordsSource and bound through the Calls dependency property. Changing
 * WindowLength, the selected channels or AdditionalFilter makes the control forget the current
 * queue and create a new one, built with a predicate that reads the current channel set and extra
 * filter. Queue BeginUpdate/EndUpdate events are turned into grid BeginDataUpdate/EndDataUpdate
 * calls, keeping the selection across each batch. Commands toggle IsPaused, clear, reload and
 * reset the grid, and a saved layout is held until the template's grid has loaded.
 * LiveGridRowBorderColorConverter gives the row just above a selected or highlighted row that
 * row's border brush.
 */
using GALVETIX.Grid.WPF;
using GALVETIX.Watch.Materials.Infrastructure.DataStructures;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Config;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using GALVETIX.Watch.UI.WPF.Converters.Reports;
using IValueConverter = System.Windows.Data.IValueConverter;
using System.Linq;
using System.Text;
using System.Xml;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;
using GALVETIX.Watch.UI.WPF;
using GALVETIX.Watch.UI.WPF.Converters.IM;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.WidgetFactory.Properties;
using GALVETIX.Shared.Monitoring;
using GALVETIX.Watch.UI.WPF.Converters;
using UiResources = GALVETIX.Grid.WPF.UiResources;
using IDxResources = GALVETIX.Common.WPF.Framework.UiResourceLoader.IDxResources;

namespace GALVETIX.Watch.WidgetFactory.Controls.LiveGrid
{
    public class LiveGridControl : System.Windows.Controls.Control
    {
        /// <summary>
        /// Average records per minute, used by CreateCollection to size the filtered queue from the
        /// window length.
        /// </summary>
        public const int C_AVG_MESSAGES_PER_MIN = 3000;
        /// <summary>
        /// Bubbling notifications raised from the IsPaused and ShowLegend change callbacks and from
        /// the clear and reload commands.
        /// </summary>
        public static readonly RoutedEvent RunEvent = EventManager.RegisterRoutedEvent("Run", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LiveGridControl));
        public static readonly RoutedEvent PauseEvent = EventManager.RegisterRoutedEvent("Pause", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LiveGridControl));
        public static readonly RoutedEvent ClearEvent = EventManager.RegisterRoutedEvent("Clear", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LiveGridControl));
        public static readonly RoutedEvent ReloadEvent = EventManager.RegisterRoutedEvent("Reload", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LiveGridControl));
        public static readonly RoutedEvent ShowLegendEvent = EventManager.RegisterRoutedEvent("ShowLegend", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LiveGridControl));
        public static readonly DependencyProperty CallsProperty = DependencyProperty.Register("Calls", typeof(FilteredIndexedQueue<LogRecord>), typeof(LiveGridControl), new PropertyMetadata(null, OnCallsChanged));
        public static readonly DependencyProperty IsPausedProperty = DependencyProperty.Register("IsPaused", typeof(bool), typeof(LiveGridControl), new PropertyMetadata(false, OnIsPausedChanged));
        public static readonly DependencyProperty ShowLegendProperty = DependencyProperty.Register("ShowLegend", typeof(bool), typeof(LiveGridControl), new PropertyMetadata(true, OnShowLegendChanged));
        /// <summary>
        /// Attached to the grid view by HighlightingRowChangedCallback so that row templates can
        /// read which row is being highlighted.
        /// </summary>
        public static readonly DependencyProperty HighlightedRowProperty = DependencyProperty.RegisterAttached("HighlightedRow", typeof(RowControl), typeof(LiveGridControl), new PropertyMetadata(null));
        public static readonly DependencyProperty DurationFormatProperty = DependencyProperty.Register("DurationFormat", typeof(DurationFormat), typeof(LiveGridControl), new PropertyMetadata(default(DurationFormat)));
        /// <summary>
        /// Attached to a RowControl; its change callback copies the new value onto that row's view
        /// as HighlightedRow.
        /// </summary>
        public static readonly DependencyProperty HighlightingRowProperty = DependencyProperty.RegisterAttached("HighlightingRow", typeof(RowControl), typeof(LiveGridControl), new PropertyMetadata(null, HighlightingRowChangedCallback));
        public ICommand RunCmd { get; private set; }
        public ICommand PauseCmd { get; private set; }
        public ICommand ClearCmd { get; private set; }
        public ICommand ReloadCmd { get; private set; }
        /// <summary>
        /// Channels whose records pass GetFilter; starts empty, so no record passes until
        /// SetSelectedNodes is called.
        /// </summary>
        private HashSet<ChannelKey> m_selectedChannels;
        private XGridControl m_grid;
        private TableView m_view;
        /// <summary>
        /// Layout held by RestoreLayoutFromXml until OnApplyTemplate can apply it to the grid.
        /// </summary>
        private XmlNode m_gridLayout;
        private TimeSpan m_windowLength;
        /// <summary>
        /// True between a queue BeginUpdate and its EndUpdate, so nested begin or end calls post
        /// grid work only once.
        /// </summary>
        private bool m_inUpdate;
        /// <summary>
        /// Grid selection saved before a data update and restored after it.
        /// </summary>
        private object m_selectedObject;
        private Predicate<LogRecord> m_additionalFilter;

        public LiveGridControl()
        {
            RunCmd = CommandHelper.Instance.NewCmd(OnRunCmd, CanRunCmd, Properties.Resources.LiveGrid_Start);
            PauseCmd = CommandHelper.Instance.NewCmd(OnPauseCmd, CanPauseCmd, Properties.Resources.LiveGrid_Pause);
            ClearCmd = CommandHelper.Instance.NewCmd(OnClearCmd, CanClearCmd, Properties.Resources.LiveGrid_Clear);
            ReloadCmd = CommandHelper.Instance.NewCmd(OnReloadCmd, CanReloadCmd, Properties.Resources.LiveGrid_Reload);
            FilterCmd = CommandHelper.Instance.NewCmd(OnFilterCmd, CanFilterCmd, Properties.Resources.LiveGrid_Filter);
            GroupCmd = CommandHelper.Instance.NewCmd(OnGroupCmd, CanGroupCmd, Properties.Resources.LiveGrid_Group);
            RestoreDefaultsCmd = CommandHelper.Instance.NewCmd(OnRestoreDefaultsCmd, CanRestoreDefaultsCmd, Properties.Resources.LiveGrid_Reset);
            m_selectedChannels = new HashSet<ChannelKey>();
            Loaded += OnLoaded;
        }

        /// <summary>
        /// Runs once: the handler detaches itself, then applies the live-grid UI resources to the
        /// template's grid if one is found.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Loaded -= OnLoaded;
            var grid = Template?.FindName("grid", this) as XGridControl;
            if (grid != null)
            {
                GALVETIX.Common.WPF.Framework.UiResourceLoader.UiResourceLoader.InitDxControl(new UiResources(), grid, new UiResourcesForLiveGrid());
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The template is expected to contain an XGridControl named "grid"; the following
            // lines dereference it without a null check.
            m_grid = GetTemplateChild("grid") as XGridControl;
            m_grid.Resources = Resources;
            // The saved layout is applied only after the grid has loaded; the handler removes
            // itself first so the layout is restored once.
            if (m_gridLayout != null)
            {
                RoutedEventHandler loaded = null;
                loaded = (a, b) =>
                    {
                        m_grid.Loaded -= loaded;
                        m_grid.RestoreLayoutFromXml(m_gridLayout);
                    };
                m_grid.Loaded += loaded;
            }

            m_view = (TableView) m_grid.View;
            // Detaching before attaching keeps a single subscription when the template is applied
            // more than once.
            m_view.RowDoubleClick -= ViewOnRowDoubleClick;
            m_view.RowDoubleClick += ViewOnRowDoubleClick;
            m_view.ShowFilterPopup -= ViewOnShowFilterPopup;
            m_view.ShowFilterPopup += ViewOnShowFilterPopup;
        }

        private void ViewOnShowFilterPopup(object sender, FilterPopupEventArgs e)
        {
            // The slot column shows its filter values through SlotConverter; every other column
            // uses the localized description when one is found and otherwise keeps the grid's own
            // text.
            if ("PART_slotColumn".Equals(e.Column.Name))

            {
                if (e?.ComboBoxEdit?.ItemsSource is List<object> customComboBoxItems)
                    foreach (var item in customComboBoxItems.OfType<CustomComboBoxItem>())
                    {
                        item.DisplayValue = SlotConverter.Convert(item.EditValue, null);
                    }
            }
            else
            {
                if (e?.ComboBoxEdit?.ItemsSource is List<object> customComboBoxItem)
                    foreach (var item in customComboBoxItem.OfType<CustomComboBoxItem>())
                    {
                        var value = LocalizableDescriptionHelper.GetValue(item.EditValue);
                        if (!string.IsNullOrWhiteSpace(value))
                            item.DisplayValue = value;
                    }
            }
        }

        private void ViewOnRowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            var record = m_grid.CurrentItem as LogRecord;
            // Only WiSUN statistics records react; their payload bytes are decoded as UTF-8 and
            // shown in a new plain window.
            if (record == null || record.ProtocolSubType != GALVETIX.Watch.Objects.NotifyMessages.NotifySubClass.WiSUN_Statistics)
                return;

            var window = new Window();
            var textBlock = new System.Windows.Controls.TextBlock();
            textBlock.Text = Encoding.UTF8.GetString(record.Data);
            window.Content = textBlock;
            window.Show();

        }

        private bool CanRunCmd(object obj)
        {
            return IsPaused;
        }

        private void OnRunCmd(object obj)
        {
            IsPaused = false;
        }

        private bool CanPauseCmd(object obj)
        {
            return !IsPaused;
        }

        private void OnPauseCmd(object obj)
        {
            IsPaused = true;
        }

        /// <summary>
        /// Clearing is refused while paused or when the current queue is empty; with no queue at
        /// all it is allowed.
        /// </summary>
        private bool CanClearCmd(object obj)
        {
            if (IsPaused)
                return false;
            if (Calls != null && (Calls.Count < 1))
                return false;
            return true;
        }

        /// <summary>
        /// Releases the current queue from the records source and replaces it with one from
        /// CreateCollectionEmpty, then raises ClearEvent.
        /// </summary>
        private void OnClearCmd(object obj)
        {
            if (Calls != null)
                Envr.DefaultNetwork.RecordsSource.ForgetCollection(Calls);
            Calls = CreateCollection(WindowLength, true);
            RaiseEvent(new RoutedEventArgs(ClearEvent));
        }

        private bool CanReloadCmd(object obj)
        {
            return !IsPaused;
        }

        /// <summary>
        /// Same as clear but builds the replacement with CreateCollection, then raises ReloadEvent.
        /// </summary>
        private void OnReloadCmd(object obj)
        {
            if (Calls != null)
                Envr.DefaultNetwork.RecordsSource.ForgetCollection(Calls);
            Calls = CreateCollection(WindowLength, false);
            RaiseEvent(new RoutedEventArgs(ReloadEvent));
        }

        public ICommand GroupCmd { get; private set; }

        private bool CanGroupCmd(object obj)
        {
            return true;
        }

        /// <summary>
        /// Expects the grid as the command parameter and only removes existing grouping.
        /// </summary>
        private void OnGroupCmd(object obj)
        {
            if (obj is GridControl grid)
            {
                if (grid.IsGrouped)
                    grid.ClearGrouping();
            }
        }

        public ICommand FilterCmd { get; private set; }

        private bool CanFilterCmd(object obj)
        {
            return true;
        }

        /// <summary>
        /// Expects the grid as the command parameter and only clears a non-empty filter string.
        /// </summary>
        private void OnFilterCmd(object obj)
        {
            if (obj is GridControl grid)
            {
                if (!string.IsNullOrEmpty(grid.FilterString))
                    grid.FilterString = "";
            }
        }

        public ICommand RestoreDefaultsCmd
        {
            get;
            private set;
        }

        private bool CanRestoreDefaultsCmd(object obj)
        {
            return true;
        }

        /// <summary>
        /// Order: reset the grid layout, reload the queue, resume and show the legend; if the
        /// control was paused, setting IsPaused false creates one more queue through
        /// OnIsPausedChanged.
        /// </summary>
        private void OnRestoreDefaultsCmd(object obj)
        {
            if (!(obj is XGridControl grid))
            {
                return;
            }

            grid.RestoreDefaultsCmd.Execute(null);
            ReloadCmd.Execute(obj);
            IsPaused = false;
            ShowLegend = true;
        }

        public TimeSpan WindowLength
        {
            get
            {
                return m_windowLength;
            }
            // Setting the same value does nothing. Otherwise the old queue is released; while
            // paused no new queue is made and Calls still refers to the released one, and a zero
            // window sets Calls to null.
            set
            {
                if (value == m_windowLength)
                    return;
                m_windowLength = value;
                if (Calls != null)
                    Envr.DefaultNetwork.RecordsSource.ForgetCollection(Calls);
                if (IsPaused)
                    return;
                Calls = value == TimeSpan.Zero ? null : CreateCollection(value, false);
            }
        }

        public FilteredIndexedQueue<LogRecord> Calls
        {
            get
            {
                return (FilteredIndexedQueue<LogRecord>) GetValue(CallsProperty);
            }
            set
            {
                SetValue(CallsProperty, value);
            }
        }

        /// <summary>
        /// Moves the BeginUpdate/EndUpdate subscriptions from the old queue to the new one so that
        /// only the bound queue drives grid updates.
        /// </summary>
        private static void OnCallsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is LiveGridControl value))
                return;
            var oldItems = (FilteredIndexedQueue<LogRecord>) e.OldValue;
            var newItems = (FilteredIndexedQueue<LogRecord>) e.NewValue;
            if (oldItems != null)
            {
                oldItems.BeginUpdate -= value.items_BeginUpdate;
                oldItems.EndUpdate -= value.items_EndUpdate;
            }

            if (newItems == null)
                return;
            newItems.BeginUpdate += value.items_BeginUpdate;
            newItems.EndUpdate += value.items_EndUpdate;
        }

        /// <summary>
        /// The flag is set right away, while capturing the selection and BeginDataUpdate are
        /// deferred through UI.PostNormal.
        /// </summary>
        private void items_BeginUpdate(object sender, EventArgs e)
        {
            if (m_inUpdate)
                return;
            GALVETIX.Watch.UI.WPF.Framework.UI.PostNormal(() =>
            {
                m_selectedObject = m_grid.SelectedItem;
                m_grid.BeginDataUpdate();
            });
            m_inUpdate = true;
        }

        /// <summary>
        /// Mirrors items_BeginUpdate: EndDataUpdate and the selection restore are deferred through
        /// UI.PostNormal, and an end without a matching begin is ignored.
        /// </summary>
        private void items_EndUpdate(object sender, EventArgs e)
        {
            if (!m_inUpdate)
                return;
            GALVETIX.Watch.UI.WPF.Framework.UI.PostNormal(() =>
            {
                m_grid.EndDataUpdate();
                m_grid.SelectedItem = m_selectedObject;
            });
            m_inUpdate = false;
        }

        public bool IsPaused
        {
            get
            {
                return (bool) GetValue(IsPausedProperty);
            }
            set
            {
                SetValue(IsPausedProperty, value);
            }
        }

        /// <summary>
        /// Raises PauseEvent or RunEvent first; pausing releases the queue from the records source,
        /// and resuming builds a new one for the current window.
        /// </summary>
        private static void OnIsPausedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is LiveGridControl liveGrit))
                return;
            bool flag = (bool) e.NewValue;
            liveGrit.RaiseEvent(flag ? new RoutedEventArgs(PauseEvent) : new RoutedEventArgs(RunEvent));
            if (flag)
            {
                Envr.DefaultNetwork.RecordsSource.ForgetCollection(liveGrit.Calls);
            }
            else
            {
                liveGrit.Calls = liveGrit.CreateCollection(liveGrit.WindowLength, false);
            }
        }

        public bool ShowLegend
        {
            get
            {
                return (bool) GetValue(ShowLegendProperty);
            }
            set
            {
                SetValue(ShowLegendProperty, value);
            }
        }

        private static void OnShowLegendChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as LiveGridControl)?.RaiseEvent(new RoutedEventArgs(ShowLegendEvent));
        }

        public Predicate<LogRecord> AdditionalFilter
        {
            get
            {
                return m_additionalFilter;
            }
            set
            {
                // Only a different delegate instance triggers RefreshGrid, which rebuilds the
                // queue with the new filter.
                if (m_additionalFilter == value)
                    return;
                m_additionalFilter = value;
                RefreshGrid();
            }
        }

        public static void SetHighlightedRow(UIElement element, RowControl value)
        {
            element.SetValue(HighlightedRowProperty, value);
        }

        public static RowControl GetHighlightedRow(UIElement element)
        {
            return (RowControl) element.GetValue(HighlightedRowProperty);
        }

        public DurationFormat DurationFormat
        {
            get
            {
                return (DurationFormat) GetValue(DurationFormatProperty);
            }
            set
            {
                SetValue(DurationFormatProperty, value);
            }
        }

        public RowControl HighlightingRow
        {
            get
            {
                return (RowControl) GetValue(HighlightingRowProperty);
            }
            set
            {
                SetValue(HighlightingRowProperty, value);
            }
        }

        private static void HighlightingRowChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (((RowControl) d)?.DataContext as RowData)
                ?.
                View.SetValue(HighlightedRowProperty, e.NewValue as RowControl);
        }

        /// <summary>
        /// Replaces the channel set used by GetFilter and rebuilds the queue so the change takes
        /// effect.
        /// </summary>
        public void SetSelectedNodes(List<ChannelKey> keys)
        {
            m_selectedChannels.Clear();
            m_selectedChannels = new HashSet<ChannelKey>(keys);
            RefreshGrid();
        }

        /// <summary>
        /// Example: a 10-minute window gives 10 * 3000 = 30000, below 60000, so the cache size is
        /// 30000; a 30-minute window gives 90000, so the cache is capped at 1.1 * 60000 = 66000.
        /// TotalMinutes is truncated, so 90 seconds counts as 1 minute and under a minute gives 0.
        /// </summary>
        private FilteredIndexedQueue<LogRecord> CreateCollection(TimeSpan value, bool empty)
        {
            // ожидаемое количество записей во всем массиве
            int globalSize = 60000;
            // ожидаемое количество записей в отфильтрованном массиве
            // чем больше выбрано данных, тем больше записей в массиве 
            int queueSize = (int) value.TotalMinutes * C_AVG_MESSAGES_PER_MIN;
            // чтобы не выделять слишком много памяти даже на выбор за недели
            int condCacheSize = queueSize >= globalSize ? (int) (1.1 * globalSize) : queueSize;

            // The empty flag only chooses CreateCollectionEmpty over CreateCollection; both get
            // the same window, sizes and filter.
            return empty ? Envr.DefaultNetwork.RecordsSource.CreateCollectionEmpty(value, condCacheSize, globalSize, GetFilter()) 
                         : Envr.DefaultNetwork.RecordsSource.CreateCollection(value, condCacheSize, globalSize, GetFilter());
        }

        /// <summary>
        /// Setting zero releases the queue and sets Calls to null, then restoring the length builds
        /// a fresh queue; if WindowLength is already zero both assignments are no-ops and nothing
        /// is rebuilt.
        /// </summary>
        private void RefreshGrid()
        {
            TimeSpan windowLength = WindowLength;
            WindowLength = TimeSpan.Zero;
            WindowLength = windowLength;
        }

        /// <summary>
        /// The predicate reads m_selectedChannels and AdditionalFilter on each call, so it always
        /// tests against the values current when the record is checked.
        /// </summary>
        private Predicate<LogRecord> GetFilter()
        {
            return x =>
            {
                if (!m_selectedChannels.Contains(x.Key.ChannelKey))
                    return false;
                return AdditionalFilter == null || AdditionalFilter(x);
            };
        }

        public void SaveLayoutToXml(XmlNode propertiesNode)
        {
            var gridLayout = m_grid.SaveLayoutToXml();
            // The grid's layout lives in its own document, so its first child is imported into the
            // owner document before it can be appended.
            propertiesNode.AppendChild(propertiesNode.OwnerDocument.ImportNode(gridLayout.FirstChild, true));
        }

        /// <summary>
        /// Only stores a standalone copy of the node; the grid receives it in OnApplyTemplate after
        /// loading.
        /// </summary>
        public void RestoreLayoutFromXml(XmlNode propertiesNode)
        {
            var xmlDocument = new XmlDocument();
            xmlDocument.AppendChild(xmlDocument.ImportNode(propertiesNode, true));
            m_gridLayout = xmlDocument;
        }
    }

    /// <summary>
    /// Gives the row directly above a selected or highlighted row that row's border brush, so the
    /// shared border between them matches.
    /// </summary>
    public class LiveGridRowBorderColorConverter : IMultiValueConverter
    {

        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // два параметра для выделение каждой строки (2 и 3), 0 параметр по умолчанию, 1 - RowData

            if (values != null && values.Length >= 4)
            {
                // Expected inputs: values[0] is the default brush, values[1] the row's RowData,
                // values[2] the grid and values[3] the highlighted RowControl.
                var rowData = (values[1] as RowData);

                if (rowData!= null)
                {
                    var selectedRow = (values[2] as GridControl);
                    if (selectedRow != null)
                    {
                        var selectedRows = selectedRow.GetSelectedRowHandles();
                        // Example: for the row with handle 4, a first selected handle of 5
                        // matches, and the border brush of row 5's element is returned.
                        if (selectedRows != null && selectedRows.Length > 0 &&
                            selectedRows[0] == rowData.RowHandle.Value + 1)
                        {
                            if (selectedRow.View.GetRowElementByRowHandle(selectedRows[0]) is System.Windows.Controls.Control rowElement)
                            {
                                return rowElement.BorderBrush;
                            }
                        }

                        // When the selection does not match, the highlighted row is checked the
                        // same way, one handle below this row.
                        var grid = values[3] as RowControl;
                        if (grid != null)
                        {
                            var row = grid.DataContext as RowData;
                            if ((row != null) && (row.RowHandle.Value == rowData.RowHandle.Value + 1))
                            {
                                return (grid as System.Windows.Controls.Control).BorderBrush;
                            }
                        }
                    }
                }
            }

            // Fallback: the default brush, or the values array itself when it is null or empty.
            return values?.Length > 0 ? values[0] : values;
        }

    public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Conversion is one-way only.
            throw new System.NotSupportedException();
        }
    }
}
