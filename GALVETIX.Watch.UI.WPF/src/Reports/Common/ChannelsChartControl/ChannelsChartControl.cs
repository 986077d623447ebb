/*
 * Plots time-stepped channel counts (disconnected, busy, both combined, and all-channels-busy) on
 * a DevExpress XY chart, lets the user hover over and click time slots, and raises events carrying
 * the chosen period and timeframe. Load picks the initial series mode, resolves named template
 * parts, hooks mouse handlers and forwards diagram scroll and zoom, then calls RefreshData, which
 * recalculates the Y axis through SetRange. The four point collections are copied into their chart
 * series only by UpdatePoints. Hovering finds the slot under the cursor by stepping from
 * Range.Begin in TimeFrame spans, highlights it through SelectSeries and fills a timeframe menu. A
 * click, or a pick from that menu, raises ObjectSelected.
 */
namespace GALVETIX.Watch.UI.WPF.Reports.Common.ChannelsChartControl
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using Enums;
    using GALVETIX.Common.WPF.Framework.Commands;
    using GALVETIX.Common.WPF.Helpers;
    using GALVETIX.Time;
    using GALVETIX.Watch.Objects.Commands.Reports;
    using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
    using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
    using DevExpress.Xpf.Charts;
    using DevExpress.Xpf.Editors;
    using Properties;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    public class ChannelsChartControl : BaseChartControl
    {
        #region Private fields

        /// <summary>
        /// Start of the slot that is highlighted now, or null when nothing is highlighted; mouse
        /// move compares against it so it rebuilds the highlight and menu only when the cursor
        /// enters a different slot.
        /// </summary>
        private DateTimeEx? m_nearestArgument;
        /// <summary>
        /// Only the width is read, in SetMenu, to shift the menu panel left of the slot's right
        /// edge.
        /// </summary>
        private const int c_buttonWidth = 32;
        private const int c_buttonHeight = 32;

        #endregion

        #region .ctor

        /// <summary>
        /// Commands and empty point collections are created here, before any template exists, so
        /// UpdatePoints, SetRange and ClearData can enumerate the collections at any time; AllBusy
        /// is left out of SeriesTypes and is reached only through Load.
        /// </summary>
        public ChannelsChartControl(Binding header) : base(header)

        {
            GoToLoadingLevelsCmd = CommandHelper.Instance.NewCmd(OnGoToLoadingLevelsCmd, CanGoToLoadingLevelsCmd);
            GoToBlackoutsCmd = CommandHelper.Instance.NewCmd(OnGoToBlackouts, CanGoToBlackouts);
            BusyPoints = new ObservableCollection<ValueArgumentPoint>();
            DisconnectedPoints = new ObservableCollection<ValueArgumentPoint>();
            DisconnectedAndBusyPoints = new ObservableCollection<ValueArgumentPoint>();
            AllChannelsBusyPoints = new ObservableCollection<ValueArgumentPoint>();
            SeriesTypes = new List<ChannelsSeriesType>
            {
                ChannelsSeriesType.All,
                ChannelsSeriesType.Busy,
                ChannelsSeriesType.Disconnected
            };
        }

        #endregion

        #region Private methods
        

        /// <summary>
        /// The series mode is set before base.Load runs; in the AllBusy case the change callback
        /// clears the other three visibility flags. DisconnectedAndBusyVisible is also set directly
        /// because WPF raises no change callback when the selected type already equals All.
        /// </summary>
        protected override void Load(object sender, RoutedEventArgs args)
        {
            if (IsAllChannelsBusy)
            {
                AllChannelsBusyVisible = true;
                SelectedChannelsSeriesType = ChannelsSeriesType.AllBusy;
            }
            else
            {
                DisconnectedAndBusyVisible = true;
                SelectedChannelsSeriesType = ChannelsSeriesType.All;
            }

            base.Load(sender, args);

            // Clicks are handled on mouse press, through the handler named OnMouseUp.
            ChartControl.MouseMove += ChartControlOnMouseMove;
            ChartControl.MouseDown += ChartControlOnMouseUp;
            ChartControl.MouseLeave +=ChartControlOnMouseLeave;

            // Each template part is looked up by name and kept only if it has the expected type;
            // otherwise the property keeps its previous value. ToolTip is used right below, and
            // the mouse handlers use MenuPanel, Menu and SelectSeries directly, so the template
            // must supply them.
            if (Template?.FindName("MenuPanel", this) is StackPanel stackPanel)
                MenuPanel = stackPanel;

            if (Template?.FindName("Menu", this) is Menu menu)
                Menu = menu;

            if (Template?.FindName("ToolTip", this) is Popup toolTip)
                ToolTip = toolTip;

            if (Template?.FindName("ToolTipText", this) is TextBlock text)
                ToolTipText = text;

            // Moving over the popup runs the leave handler, which clears the highlight only if
            // that point is outside the diagram.
            ToolTip.MouseMove += ChartControlOnMouseLeave;

            if (Template?.FindName("SelectSeries", this) is AreaStepStackedSeries2D selectSeries)
                SelectSeries = selectSeries;

            if (Template?.FindName("DisconnectedSeries", this) is LineStepSeries2D disconnectedSeries)
                DisconnectedSeries = disconnectedSeries;

            if (Template?.FindName("BusySeries", this) is LineStepSeries2D busySeries)
                BusySeries = busySeries;

            if (Template?.FindName("DisconnectedAndBusySeries", this) is LineStepSeries2D disconnectedAndBusySeries)
                DisconnectedAndBusySeries = disconnectedAndBusySeries;

            if (Template?.FindName("AllChannelsBusySeries", this) is LineStepSeries2D allChannelsBusySeries)
                AllChannelsBusySeries = allChannelsBusySeries;

            // Diagram scroll and zoom are re-raised through this control's Scroll and Zoom events
            // with the control as sender; the hand cursor on the plotting area marks slots as
            // clickable.
            if (ChartControl.Diagram is XYDiagram2D diag)
            {
                diag.Scroll += (o, eventArgs) => { m_scrollHandler?.Invoke(this, eventArgs); };
                diag.Zoom += (o, eventArgs) => { m_zoomHandler?.Invoke(this, eventArgs); };
                var rect =diag.FindChild<DomainPanel>() as FrameworkElement;

                rect.Cursor =Cursors.Hand;
            }
            
            // Runs last so the Y range is computed once the chart and template parts exist.
            RefreshData();
        }

        public LineStepSeries2D DisconnectedSeries { get; set; }

        public LineStepSeries2D BusySeries { get; set; }

        public LineStepSeries2D DisconnectedAndBusySeries { get; set; }

        public LineStepSeries2D AllChannelsBusySeries { get; set; }

        public AreaStepStackedSeries2D SelectSeries { get; set; }

        public StackPanel MenuPanel { get; set; }

        public Menu Menu { get; set; }

        public Popup ToolTip { get; set; }

        public TextBlock ToolTipText { get; set; }

        public ComboBoxEdit SeriesTypesComboBox { get; set; }

        /// <summary>
        /// Read only in Load, so it must be set before the control loads to start in AllBusy mode.
        /// </summary>
        public bool IsAllChannelsBusy { get; set; }

        public bool IsScrollEnabled { get; set; }

        #endregion

        #region Public properties

         /// <summary>
         /// The explicit accessors store handlers in private delegate fields so the control can
         /// invoke them directly from its mouse and command handlers.
         /// </summary>
         public event EventHandler<PeriodEventArgs> ObjectSelected
        {
            add => m_objectSelectedEventHandler += value;
            remove => m_objectSelectedEventHandler -= value;
        }

        public event EventHandler<PeriodEventArgs> GoToLoadingLevels
        {
            add => m_goToLoadingLevelsHandler += value;
            remove => m_goToLoadingLevelsHandler -= value;
        }

        public event EventHandler<PeriodEventArgs> GoToBlackouts
        {
            add => m_goToBlackoutsHandler += value;
            remove => m_goToBlackoutsHandler -= value;
        }

        public event XYDiagram2DScrollEventHandler Scroll
        {
            add => m_scrollHandler += value;
            remove => m_scrollHandler -= value;
        }

        public event XYDiagram2DZoomEventHandler Zoom
        {
            add => m_zoomHandler += value;
            remove => m_zoomHandler -= value;
        }


        private EventHandler<PeriodEventArgs> m_objectSelectedEventHandler;
        private EventHandler<PeriodEventArgs> m_goToLoadingLevelsHandler;
        private EventHandler<PeriodEventArgs> m_goToBlackoutsHandler;
        private XYDiagram2DScrollEventHandler m_scrollHandler;
        private XYDiagram2DZoomEventHandler m_zoomHandler;

        public string NoDataText
        {
            get { return (string)GetValue(NoDataTextTextProperty); }
            set { SetValue(NoDataTextTextProperty, value); }
        }

        public string ThresholdText
        {
            get { return (string)GetValue(ThresholdTextProperty); }
            set { SetValue(ThresholdTextProperty, value); }
        }

        public double ThresholdValue
        {
            get { return (double)GetValue(ThresholdValueProperty); }
            set { SetValue(ThresholdValueProperty, value); }
        }

        public bool ThresholdVisible
        {
            get { return (bool)GetValue(ThresholdVisibleProperty); }
            set { SetValue(ThresholdVisibleProperty, value); }
        }

        public bool DisconnectedVisible
        {
            get { return (bool)GetValue(DisconnectedVisibleProperty); }
            set { SetValue(DisconnectedVisibleProperty, value); }
        }

        public bool BusyVisible
        {
            get { return (bool)GetValue(BusyVisibleProperty); }
            set { SetValue(BusyVisibleProperty, value); }
        }

        public bool DisconnectedAndBusyVisible
        {
            get { return (bool)GetValue(DisconnectedAndBusyVisibleProperty); }
            set { SetValue(DisconnectedAndBusyVisibleProperty, value); }
        }

        public bool AllChannelsBusyVisible
        {
            get { return (bool)GetValue(AllChannelsBusyVisibleProperty); }
            set { SetValue(AllChannelsBusyVisibleProperty, value); }
        }

        public List<ChannelsSeriesType> SeriesTypes
        {
            get { return (List<ChannelsSeriesType>)GetValue(SeriesTypesProperty); }
            set { SetValue(SeriesTypesProperty, value); }
        }

        public ChannelsSeriesType SelectedChannelsSeriesType
        {
            get { return (ChannelsSeriesType)GetValue(SelectedChannelsSeriesTypeProperty); }
            set { SetValue(SelectedChannelsSeriesTypeProperty, value); }
        }

        /// <summary>
        /// Maps the selected type onto three visibility flags: Disconnected, Busy and All each turn
        /// on exactly their own flag. Any other value, such as AllBusy, turns all three off.
        /// AllChannelsBusyVisible is never changed here.
        /// </summary>
        private static void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ChannelsChartControl chartControl)
            {
                var type = (ChannelsSeriesType) e.NewValue;
                chartControl.DisconnectedVisible = type == ChannelsSeriesType.Disconnected;
                chartControl.BusyVisible = type == ChannelsSeriesType.Busy;
                chartControl.DisconnectedAndBusyVisible = type == ChannelsSeriesType.All;
            }
        }

        /// <summary>
        /// The field name differs from the registered name; bindings use the registered name
        /// "NoDataText".
        /// </summary>
        public static readonly DependencyProperty NoDataTextTextProperty =
            DependencyProperty.Register("NoDataText", typeof(string),
                typeof(ChannelsChartControl), new PropertyMetadata(null));

        public static readonly DependencyProperty ThresholdTextProperty =
            DependencyProperty.Register("ThresholdText", typeof(string),
                typeof(ChannelsChartControl), new PropertyMetadata(null));

        public static readonly DependencyProperty ThresholdValueProperty =
            DependencyProperty.Register("ThresholdValue", typeof(double),
                typeof(ChannelsChartControl), new PropertyMetadata(null));

        public static readonly DependencyProperty ThresholdVisibleProperty =
            DependencyProperty.Register("ThresholdVisible", typeof(bool),
                typeof(ChannelsChartControl), new PropertyMetadata(null));

        public static readonly DependencyProperty DisconnectedVisibleProperty =
            DependencyProperty.Register("DisconnectedVisible", typeof(bool),
                typeof(ChannelsChartControl), new PropertyMetadata(null));

        public static readonly DependencyProperty BusyVisibleProperty =
            DependencyProperty.Register("BusyVisible", typeof(bool),
                typeof(ChannelsChartControl), new PropertyMetadata(null));

        public static readonly DependencyProperty DisconnectedAndBusyVisibleProperty =
            DependencyProperty.Register("DisconnectedAndBusyVisible", typeof(bool),
                typeof(ChannelsChartControl), new PropertyMetadata(null));

        public static readonly DependencyProperty AllChannelsBusyVisibleProperty =
            DependencyProperty.Register("AllChannelsBusyVisible", typeof(bool),
                typeof(ChannelsChartControl), new PropertyMetadata(null));

        public static readonly DependencyProperty SeriesTypesProperty =
            DependencyProperty.Register("SeriesTypes", typeof(List<ChannelsSeriesType>),
                typeof(ChannelsChartControl), new PropertyMetadata(null));

        /// <summary>
        /// Only a change callback is given, so the default is the enum's default value and the
        /// callback fires only on real changes.
        /// </summary>
        public static readonly DependencyProperty SelectedChannelsSeriesTypeProperty =
            DependencyProperty.Register("SelectedChannelsSeriesType", typeof(ChannelsSeriesType),
                typeof(ChannelsChartControl), new PropertyMetadata(PropertyChangedCallback));

        public ObservableCollection<ValueArgumentPoint> DisconnectedPoints
        {
            get { return (ObservableCollection<ValueArgumentPoint>)GetValue(DisconnectedPointsProperty); }
            set { SetValue(DisconnectedPointsProperty, value); }
        }

        public static readonly DependencyProperty DisconnectedPointsProperty =
            DependencyProperty.Register("DisconnectedPoints",
                typeof(ObservableCollection<ValueArgumentPoint>), typeof(ChannelsChartControl),
                new PropertyMetadata(null));

        public ObservableCollection<ValueArgumentPoint> BusyPoints
        {
            get { return (ObservableCollection<ValueArgumentPoint>)GetValue(BusyPointsProperty); }
            set { SetValue(BusyPointsProperty, value); }
        }

        public static readonly DependencyProperty BusyPointsProperty =
            DependencyProperty.Register("BusyPoints",
                typeof(ObservableCollection<ValueArgumentPoint>), typeof(ChannelsChartControl),
                new PropertyMetadata(null));

        public ObservableCollection<ValueArgumentPoint> DisconnectedAndBusyPoints
        {
            get { return (ObservableCollection<ValueArgumentPoint>)GetValue(DisconnectedAndBusyPointsProperty); }
            set { SetValue(DisconnectedAndBusyPointsProperty, value); }
        }

        public static readonly DependencyProperty DisconnectedAndBusyPointsProperty =
            DependencyProperty.Register("DisconnectedAndBusyPoints",
                typeof(ObservableCollection<ValueArgumentPoint>), typeof(ChannelsChartControl),
                new PropertyMetadata(null));

        public ObservableCollection<ValueArgumentPoint> AllChannelsBusyPoints
        {
            get { return (ObservableCollection<ValueArgumentPoint>)GetValue(AllChannelsBusyPointsProperty); }
            set { SetValue(AllChannelsBusyPointsProperty, value); }
        }

        public static readonly DependencyProperty AllChannelsBusyPointsProperty =
            DependencyProperty.Register("AllChannelsBusyPoints",
                typeof(ObservableCollection<ValueArgumentPoint>), typeof(ChannelsChartControl),
                new PropertyMetadata(null));

        public bool EnableScroll
        {
            get { return (bool)GetValue(EnableScrollProperty); }
            set { SetValue(EnableScrollProperty, value); }
        }

        /// <summary>
        /// Every change, to true or to false, resets the visible X range to the whole X range and
        /// so undoes any zoom or scroll. The direct casts require the chart's diagram to be an
        /// XYDiagram2D.
        /// </summary>
        public static readonly DependencyProperty EnableScrollProperty =
            DependencyProperty.Register("EnableScroll", typeof(bool),
                typeof(ChannelsChartControl),
                new PropertyMetadata(false, (o, args) =>
                {
                    var ctrl = (ChannelsChartControl)o;
                    ((XYDiagram2D)ctrl.ChartControl.Diagram).ActualAxisX.VisualRange = new Range()
                    {
                        MinValue = ((XYDiagram2D)ctrl.ChartControl.Diagram).AxisX.WholeRange.MinValue,
                        MaxValue = ((XYDiagram2D)ctrl.ChartControl.Diagram).AxisX.WholeRange.MaxValue
                    };
                })
            );
        
        public static readonly DependencyProperty GoToBlackoutsCmdProperty =
            DependencyProperty.Register(nameof(GoToBlackoutsCmd), typeof(ICommand), typeof(ChannelsChartControl));

        public ICommand GoToBlackoutsCmd
        {
            get => (ICommand)GetValue(GoToBlackoutsCmdProperty);
            set => SetValue(GoToBlackoutsCmdProperty, value);
        }



        /// <summary>
        /// Always executable, so the bound button is never disabled.
        /// </summary>
        private bool CanGoToBlackouts(object obj)
        {
            return true;
        }

        /// <summary>
        /// Raises GoToBlackouts with null event data; handlers must not read the period from it.
        /// </summary>
        private void OnGoToBlackouts(object obj)
        {
            m_goToBlackoutsHandler?.Invoke(this, null);
        }

        public static readonly DependencyProperty GoToLoadingLevelsCmdProperty =
            DependencyProperty.Register(nameof(GoToLoadingLevelsCmd), typeof(ICommand), typeof(ChannelsChartControl));

        public ICommand GoToLoadingLevelsCmd
        {
            get => (ICommand)GetValue(GoToLoadingLevelsCmdProperty);
            set => SetValue(GoToLoadingLevelsCmdProperty, value);
        }

     

        private bool CanGoToLoadingLevelsCmd(object obj)
        {
            return true;
        }

        /// <summary>
        /// Raises GoToLoadingLevels with null event data, just like the blackouts command.
        /// </summary>
        private void OnGoToLoadingLevelsCmd(object obj)
        {
            m_goToLoadingLevelsHandler?.Invoke(this, null);
        }

        #endregion

        #region PublicMethods

        /// <summary>
        /// Does nothing until both the chart and Range are set, so calls made before Load or before
        /// a range is assigned are ignored.
        /// </summary>
        public void RefreshData()
        {
            if (ChartControl == null || Range == null)
                return;

            SetRange();
        }

        /// <summary>
        /// The series are not bound to the collections, so new points appear only after this call.
        /// Each series is cleared and refilled from its collection, with every argument cast to
        /// DateTime. It needs all four series to have been resolved from the template.
        /// </summary>
        public void UpdatePoints()
        {
            DisconnectedSeries.Points.Clear();
            foreach (var point in DisconnectedPoints)
                DisconnectedSeries.Points.Add(new SeriesPoint((DateTime)point.Argument, point.Value));

            BusySeries.Points.Clear();
            foreach (var point in BusyPoints)
                BusySeries.Points.Add(new SeriesPoint((DateTime)point.Argument, point.Value));

            DisconnectedAndBusySeries.Points.Clear();
            foreach (var point in DisconnectedAndBusyPoints)
                DisconnectedAndBusySeries.Points.Add(new SeriesPoint((DateTime)point.Argument, point.Value));

            AllChannelsBusySeries.Points.Clear();
            foreach (var point in AllChannelsBusyPoints)
                AllChannelsBusySeries.Points.Add(new SeriesPoint((DateTime)point.Argument, point.Value));
        }

        /// <summary>
        /// Empties only the source collections; the series keep showing their points until
        /// UpdatePoints runs.
        /// </summary>
        public void ClearData()
        {
            BusyPoints.Clear();
            DisconnectedPoints.Clear();
            DisconnectedAndBusyPoints.Clear();
            AllChannelsBusyPoints.Clear();
        }

        /// <summary>
        /// Changes the existing X visual range in place; does nothing if the diagram is not an
        /// XYDiagram2D.
        /// </summary>
        public void SetXVisualRange(RangeInfo range)
        {
            if (!(ChartControl.Diagram is XYDiagram2D diagram))
                return;

            diagram.AxisX.VisualRange.MinValue = range.MinValue;
            diagram.AxisX.VisualRange.MaxValue = range.MaxValue;
        }

        /// <summary>
        /// The Y scale uses the maximum over all four collections, not just the visible series, so
        /// switching the series type does not rescale the axis.
        /// </summary>
        protected override void SetRange()
        {
            base.SetRange();

            if (!(ChartControl.Diagram is XYDiagram2D diagram))
                return;

            var disconnectedMaxY = DisconnectedPoints.Any() ? DisconnectedPoints.Max(el => el.Value) : 0;
            var busyMaxY = BusyPoints.Any() ? BusyPoints.Max(el => el.Value) : 0;
            var disconnectedAndBusyMaxY = DisconnectedAndBusyPoints.Any()
                ? DisconnectedAndBusyPoints.Max(el => el.Value)
                : 0;
            var allChannelsBusyMaxY = AllChannelsBusyPoints.Any() ? AllChannelsBusyPoints.Max(el => el.Value) : 0;

            var maxY = Math.Max(Math.Max(disconnectedMaxY, busyMaxY), Math.Max(disconnectedAndBusyMaxY, allChannelsBusyMaxY));

            // All collections empty or all maxima zero: a fixed range from -0.01 to 1.1 keeps an
            // axis visible.
            if (maxY == 0)
            {
                diagram.AxisY.WholeRange = new Range
                {
                    MinValue = -0.01,
                    MaxValue = 1.1,
                    SideMarginsValue = 0
                };
            }
            else
            {
                // A small margin below zero keeps the zero line clear of the edge, plus 10%
                // headroom above; for example, maxY 600 gives a range from -2 to 660.
                diagram.AxisY.WholeRange = new Range
                {
                    MinValue = 0 - maxY / 300,
                    MaxValue = maxY + maxY / 10,
                    SideMarginsValue = 0
                };
            }

            // For small counts (including the zero case) the gridlines fall on every integer, e.g.
            // maxY 3 gives lines at 0, 1, 2 and 3. For larger values the existing scale options
            // are left unchanged.
            if (maxY <= 5)
                diagram.AxisY.NumericScaleOptions =
                    new ContinuousNumericScaleOptions
                    {
                        GridSpacing = 1
                    };

            // The visible Y range is reset to the whole range on every call, so any vertical zoom
            // is undone.
            diagram.AxisY.VisualRange = new Range
            {
                MinValue = diagram.AxisY.WholeRange.MinValue,
                MaxValue = diagram.AxisY.WholeRange.MaxValue,
                SideMarginsValue = 0
            };
        }

        #endregion

        #region Events

        /// <summary>
        /// If the pointer is still over the diagram (for example, moving onto the popup above it),
        /// the highlight stays. Otherwise the highlight, menu and tooltip are cleared and
        /// m_nearestArgument is reset, so the next hover rebuilds them.
        /// </summary>
        private void ChartControlOnMouseLeave(object sender, MouseEventArgs e)
        {
            var chart = ChartControl;
            var pos = e.GetPosition(chart);
            if (chart.CalcHitInfo(pos).Diagram != null)
                return;

            SelectSeries.Points.Clear();

            MenuPanel.Visibility = Visibility.Collapsed;
            ToolTip.IsOpen = false;
            m_nearestArgument = null;
        }

        /// <summary>
        /// While Control is held the hover state freezes: nothing is highlighted or cleared.
        /// </summary>
        private void ChartControlOnMouseMove(object sender, MouseEventArgs e)
        {
            if (Keyboard.Modifiers == ModifierKeys.Control)
                return;

            var chart = (ChartControl)sender;
            var diagram = (XYDiagram2D)chart.Diagram;

            var point = e.GetPosition(ChartControl);
            if (chart.CalcHitInfo(e.GetPosition(chart))?.Diagram == null)
            {
                SelectSeries.Points.Clear();

                MenuPanel.Visibility = Visibility.Collapsed;
                ToolTip.IsOpen = false;
                m_nearestArgument = null;
                return;
            }

            // Steps from Range.Begin by one TimeFrame span until a slot start's pixel X reaches
            // the cursor, then steps back one span. For example, with an hourly frame starting at
            // 00:00 and the cursor between the 02:00 and 03:00 pixels, the loop stops at 03:00 and
            // the slot becomes 02:00. The work grows with the number of slots left of the cursor.
            var tempPeriod = Range.Begin;
            var cctemp = diagram.DiagramToPoint(tempPeriod, 0, diagram.AxisX, diagram.AxisY);
            while (cctemp.Point.X < point.X)
            {
                tempPeriod = tempPeriod + TimeFrame.GetSpan();
                cctemp = diagram.DiagramToPoint(tempPeriod, 0, diagram.AxisX, diagram.AxisY);
            }

            // If the cursor is left of Range.Begin's pixel the loop never runs, and this gives one
            // span before Begin; the check below catches that.
            tempPeriod = tempPeriod - TimeFrame.GetSpan();

            // The cursor is still in the same slot, so the highlight and menu already match.
            if (m_nearestArgument.HasValue && m_nearestArgument == tempPeriod)
                return;

            // Cleared before the range check so the old highlight also disappears when the cursor
            // falls before the range.
            SelectSeries.Points.Clear();

            if (tempPeriod < Range.Begin.LocalDateTime)
            {
                MenuPanel.Visibility = Visibility.Collapsed;
                ToolTip.IsOpen = false;
                m_nearestArgument = null;
                return;
            }

            var tempPeriod2 = tempPeriod + TimeFrame.GetSpan();

            m_nearestArgument = tempPeriod;

            // The highlight spans the slot from start to end at the top of the visible Y range, so
            // the stepped area fills the full plot height across the slot.
            var value = diagram.AxisY.ActualVisualRange.ActualMaxValueInternal;
            var newSeriesPoint = new SeriesPoint((DateTime)tempPeriod, value);
            var newSeriesPoint2 = new SeriesPoint((DateTime)tempPeriod2, value);
            SelectSeries.Points.Add(newSeriesPoint);
            SelectSeries.Points.Add(newSeriesPoint2);

            SetMenu(newSeriesPoint, newSeriesPoint2);
        }

        private void ChartControlOnMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Clicks are ignored while Control is held or while a previous click is still loading.
            if (Keyboard.Modifiers == ModifierKeys.Control || IsLoading)
                return;

            // The coarsest (week) frame is treated as having no finer period to open on click.
            if (TimeFrame.Value == DatePart.Week)
                return;

            var chart = (ChartControl)sender;
            var diagram = (XYDiagram2D)chart.Diagram;

            var point = e.GetPosition(ChartControl);
            if (chart.CalcHitInfo(e.GetPosition(chart))?.Diagram == null)
                return;

            // Same slot search as in mouse move: the slot start is the last step whose pixel X is
            // left of the cursor.
            var tempPeriod = Range.Begin;
            var cctemp = diagram.DiagramToPoint(tempPeriod, 0, diagram.AxisX, diagram.AxisY);
            while (cctemp.Point.X < point.X)
            {
                tempPeriod = tempPeriod + TimeFrame.GetSpan();
                cctemp = diagram.DiagramToPoint(tempPeriod, 0, diagram.AxisX, diagram.AxisY);
            }

            tempPeriod = tempPeriod - TimeFrame.GetSpan();
            var tempPeriod2 = tempPeriod + TimeFrame.GetSpan();

            // IsLoading is set after forwarding, so further clicks are ignored until IsLoading is
            // cleared again.
            ForwardClick(tempPeriod, tempPeriod2);

            IsLoading = true;
        }

        /// <summary>
        /// Uses the first timeframe that GetPossibleTimeframesForRange offers for the slot; First
        /// throws if that sequence is empty.
        /// </summary>
        private void ForwardClick(DateTimeEx from, DateTimeEx to)
        {
            var args = new PeriodEventArgs(new Period(from, to), TimeFrame.GetPossibleTimeframesForRange(from, to).ToList().First());

            m_objectSelectedEventHandler?.Invoke(this, args);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The panel's X is the slot end's pixel X minus the button width. Its Y is half the pixel
        /// Y of the axis minimum, i.e. halfway between the chart top and the plot bottom: a bottom
        /// at 400 pixels puts the panel at 200.
        /// </summary>
        private void SetMenu(SeriesPoint point, SeriesPoint point2)
        {
            var diagram = (XYDiagram2D)ChartControl.Diagram;

            MenuPanel.Visibility = Visibility.Visible;

            var firstPointer = diagram.DiagramToPoint(point2.Argument, point2.Value, diagram.AxisX, diagram.AxisY);
            var secondPointer = diagram.DiagramToPoint(point2.Argument, diagram.AxisY.ActualVisualRange.ActualMinValueInternal, diagram.AxisX, diagram.AxisY);

            var x = firstPointer.Point.X - c_buttonWidth;
            var y = secondPointer.Point.Y / 2;

            Canvas.SetLeft(MenuPanel, x);
            Canvas.SetTop(MenuPanel, y);

            var arg = point.DateTimeArgument;
            var arg2 = point2.DateTimeArgument;

            // The first item of Menu is rebuilt for each new slot, with one entry per candidate
            // timeframe. Each entry's Tag holds the slot period and the timeframe for
            // MenuItemClick.
            var list = TimeFrame.GetPossibleTimeframesForRange(arg, arg2).ToList();

            var period = new Period(arg, arg2);
            var goToTimeFrame = (MenuItem) Menu.Items[0];
            goToTimeFrame.Items.Clear();
            foreach (var item in list)
            {
                var header = string.Format(Properties.Resources.text_Format_GoToTimeframe, item.Localize());
                var tag = Tuple.Create(period, item);
                var menuItem = new MenuItem
                {
                    Tag = tag,
                    Header = header
                };
                menuItem.Click += MenuItemClick;
                goToTimeFrame.Items.Add(menuItem);
            }
        }

        /// <summary>
        /// Reads back the period and timeframe that SetMenu stored in the item's Tag and raises
        /// ObjectSelected with them.
        /// </summary>
        private void MenuItemClick(object sender, EventArgs e)
        {
            var tag = (Tuple<Period, TimeFrame>) ((MenuItem)sender).Tag;
            var args = new PeriodEventArgs(tag.Item1, tag.Item2);
            m_objectSelectedEventHandler.Invoke(this, args);
        }

        #endregion
    }
}
