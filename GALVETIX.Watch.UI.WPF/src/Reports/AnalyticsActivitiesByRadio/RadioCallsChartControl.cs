/*
 * Draws a stepped per-interval chart of one radio's activity: either calls split into common,
 * group and private, or data packets split into six kinds, plotted either as counts or as total
 * duration. Callers fill ItemsCall or ItemsData, set IsCall and IsLoadedForDuration, and call
 * RefreshData. RefreshData clears the nine point collections, rebuilds the points with tooltips,
 * and then sizes both axes from the inherited Range and TimeFrame. Load takes the chart, menu
 * panel and menu from the control template and wires the mouse and crosshair handlers; until then,
 * RefreshData treats the chart as empty. Hovering a point shows a menu of the timeframes TimeFrame
 * offers for that interval, and clicking a point or a menu entry raises ObjectSelected with the
 * interval as a Period. When the range holds more than twenty frames, the X axis shows a
 * twenty-frame window near the first data point and EnableScroll is turned on.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using DevExpress.Xpf.Charts;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Commands.Reports;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByRadio;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using GALVETIX.Watch.Objects.NotifyMessages;
using GALVETIX.Watch.UI.WPF.Framework.Language;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Reports.Common.Helpers;
namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsActivitiesByRadio

{
    /// <summary>
    /// Класс графика активности ТА.
    /// </summary>
    public class RadioCallsChartControl : BaseChartControl
    {
        private const int c_buttonWidth = 32;
        private const int c_buttonHeight = 32;
        /// <summary>
        /// These dependency properties back the CLR wrappers further down so they can be bound from
        /// XAML. Only EnableScroll registers a change callback, so setting any of the others does
        /// not redraw the chart until RefreshData runs. RadioId also feeds the header multi-binding
        /// built in the constructor.
        /// </summary>
        public static readonly DependencyProperty RadioIdProperty =
            DependencyProperty.Register(nameof(RadioId), typeof(int), typeof(RadioCallsChartControl), new PropertyMetadata(null));

        public static readonly DependencyProperty NoDataTextTextProperty =
            DependencyProperty.Register(nameof(NoDataText), typeof(string), typeof(RadioCallsChartControl), new PropertyMetadata(null));

        public static readonly DependencyProperty ChartVisibleProperty =
            DependencyProperty.Register(nameof(ChartVisible), typeof(bool), typeof(RadioCallsChartControl), new PropertyMetadata(null));

        public static readonly DependencyProperty IsCallProperty =
            DependencyProperty.Register(nameof(IsCall), typeof(bool), typeof(RadioCallsChartControl), new PropertyMetadata(null));

        public static readonly DependencyProperty IsLoadedForDurationProperty =
            DependencyProperty.Register(nameof(IsLoadedForDuration), typeof(bool), typeof(RadioCallsChartControl), new PropertyMetadata(null));

        public static readonly DependencyProperty CommonCallsPointsProperty =
            DependencyProperty.Register(nameof(CommonCallsPoints), typeof(ObservableCollection<ValueArgumentPoint>), typeof(RadioCallsChartControl), new PropertyMetadata(null));

        public static readonly DependencyProperty GroupCallsPointsProperty =
           DependencyProperty.Register(nameof(GroupCallsPoints), typeof(ObservableCollection<ValueArgumentPoint>), typeof(RadioCallsChartControl), new PropertyMetadata(null));

        public static readonly DependencyProperty PrivateCallsPointsProperty =
           DependencyProperty.Register(nameof(PrivateCallsPoints), typeof(ObservableCollection<ValueArgumentPoint>), typeof(RadioCallsChartControl), new PropertyMetadata(null));

        public static readonly DependencyProperty LocationPackagesPointsProperty =
           DependencyProperty.Register(nameof(LocationPackagesPoints), typeof(ObservableCollection<ValueArgumentPoint>), typeof(RadioCallsChartControl), new PropertyMetadata(null));

        public static readonly DependencyProperty RegistrationPackagesPointsProperty =
           DependencyProperty.Register(nameof(RegistrationPackagesPoints), typeof(ObservableCollection<ValueArgumentPoint>), typeof(RadioCallsChartControl), new PropertyMetadata(null));

        public static readonly DependencyProperty SystemPackagesPointsProperty =
           DependencyProperty.Register(nameof(SystemPackagesPoints), typeof(ObservableCollection<ValueArgumentPoint>), typeof(RadioCallsChartControl), new PropertyMetadata(null));

        public static readonly DependencyProperty TelemetryPackagesPointsProperty =
           DependencyProperty.Register(nameof(TelemetryPackagesPoints), typeof(ObservableCollection<ValueArgumentPoint>), typeof(RadioCallsChartControl), new PropertyMetadata(null));

        public static readonly DependencyProperty TextMessagesPackagesPointsProperty =
           DependencyProperty.Register(nameof(TextMessagesPackagesPoints), typeof(ObservableCollection<ValueArgumentPoint>), typeof(RadioCallsChartControl), new PropertyMetadata(null));

        public static readonly DependencyProperty UserPackagesPointsProperty =
           DependencyProperty.Register(nameof(UserPackagesPoints), typeof(ObservableCollection<ValueArgumentPoint>), typeof(RadioCallsChartControl), new PropertyMetadata(null));

        /// <summary>
        /// Turning scroll on recomputes the twenty-frame window through SetVisibleAxisXRange.
        /// Turning it off sets the actual X visual range back to the whole X range, so every frame
        /// is visible at once.
        /// </summary>
        public static readonly DependencyProperty EnableScrollProperty =
            DependencyProperty.Register(nameof(EnableScroll), typeof(bool), typeof(RadioCallsChartControl),
                new PropertyMetadata(false, (o, args) =>
                {
                    var model = (RadioCallsChartControl)o;

                    if (args.NewValue is bool enable)
                    {
                        if (enable)
                        {
                            // Passing false stops SetVisibleAxisXRange from writing EnableScroll
                            // again while this callback for that same property is still running.
                            model.SetVisibleAxisXRange(false);
                        }
                        else
                        {
                            (model.ChartControl.Diagram as XYDiagram2D).ActualAxisX.VisualRange = new Range
                            {
                                MinValue = (model.ChartControl.Diagram as XYDiagram2D).AxisX.WholeRange.MinValue,
                                MaxValue = (model.ChartControl.Diagram as XYDiagram2D).AxisX.WholeRange.MaxValue
                            };
                        }
                    }
                }));

        public ObservableCollection<Tuple<double, string>> YLabels { get; set; } = new ObservableCollection<Tuple<double, string>>();
        

        /// <summary>
        /// Every point collection and record list is created here, so ClearPoints, UpdatePoints and
        /// RefreshData use them without null checks and assume they stay non-null.
        /// </summary>
        public RadioCallsChartControl(Binding header)
        {
            ItemsCall = new List<RadioTrafficResultCallRecord>();
            ItemsData = new List<RadioTrafficResultDataRecord>();

            CommonCallsPoints = new ObservableCollection<ValueArgumentPoint>();
            GroupCallsPoints = new ObservableCollection<ValueArgumentPoint>();
            PrivateCallsPoints = new ObservableCollection<ValueArgumentPoint>();

            LocationPackagesPoints = new ObservableCollection<ValueArgumentPoint>();
            RegistrationPackagesPoints = new ObservableCollection<ValueArgumentPoint>();
            SystemPackagesPoints = new ObservableCollection<ValueArgumentPoint>();
            TelemetryPackagesPoints = new ObservableCollection<ValueArgumentPoint>();
            TextMessagesPackagesPoints = new ObservableCollection<ValueArgumentPoint>();
            UserPackagesPoints = new ObservableCollection<ValueArgumentPoint>();

            // Binds to this control's own RadioId so the header text follows changes to the id.
            var radioIdBinding = new Binding
            {
                Path = new PropertyPath(nameof(RadioId)),
                Source = this,
            };

            var multiBinding = new MultiBinding();
            
            // The header text is recomputed by RadioCallsHeaderConverter whenever the caller's
            // header binding, RadioId or the application culture changes. The converter receives
            // the three values in the order they are added here.
            multiBinding.Bindings.Add(header);
            multiBinding.Bindings.Add(radioIdBinding);
            multiBinding.Bindings.Add(LanguageResourceExtension.GetApplicationCultureBinding());
            multiBinding.Converter = new RadioCallsHeaderConverter();

            SetBinding(HeaderTextProperty, multiBinding);
        }

        /// <summary>
        /// Each template part is looked up by name and kept only when found, so a template lacking
        /// one leaves the earlier value in place. The data is then rebuilt against the chart just
        /// found.
        /// </summary>
        protected override void Load(object sender, RoutedEventArgs args)
        {
            var chart = Template?.FindName("chartControl", this) as ChartControl;
            if (chart != null)
            {
                // When a chart was already attached, its mouse handlers are removed first, so
                // repeated Loads on the same chart do not stack duplicate mouse handlers.
                if (ChartControl != null)
                {
                    ChartControl.MouseMove -= ChartControlOnMouseMove;
                    ChartControl.MouseDown -= ChartControlOnMouseUp;
                    ChartControl.MouseLeave -= ChartControlOnMouseLeave;
                    ChartControl.CustomDrawCrosshair -= ChartControlOnCustomDrawCrosshair;
                    ChartControl.CustomDrawCrosshair += ChartControlOnCustomDrawCrosshair;
                }

                ChartControl = chart;
                ChartControl.MouseMove += ChartControlOnMouseMove;
                // The mouse-down event is routed to ChartControlOnMouseUp, so a drill-down fires
                // when the button is pressed rather than released.
                ChartControl.MouseDown += ChartControlOnMouseUp;
                ChartControl.MouseLeave += ChartControlOnMouseLeave;
                ChartControl.CustomDrawCrosshair += ChartControlOnCustomDrawCrosshair;
            }

            var panel = Template?.FindName("MenuPanel", this) as StackPanel;
            if (panel != null)
            {
                MenuPanel = panel;
            }

            var menu = Template?.FindName("Menu", this) as Menu;
            if (menu != null)
            {
                Menu = menu;
            }

            // Points are rebuilt only after the chart is known, because RefreshData treats a
            // missing chart the same as having no data.
            RefreshData();
        }

        /// <summary>
        /// Each crosshair group header shows the interval its first point covers, from the point's
        /// argument to the argument plus one TimeFrame span, in semi-bold weight 600.
        /// </summary>
        private void ChartControlOnCustomDrawCrosshair(object sender, CustomDrawCrosshairEventArgs e)
        {
            foreach (CrosshairElementGroup spg in e.CrosshairElementGroups)
            {
                if (spg.HeaderElement.SeriesPoints.Any())
                {
                    var argument = spg.HeaderElement.SeriesPoints.First().DateTimeArgument;
                    spg.HeaderElement.Text = $"{argument} - {argument.Add(TimeFrame.GetSpan())}";
                    spg.HeaderElement.FontWeight = FontWeight.FromOpenTypeWeight(600);
                }
            }

            // In duration mode the raw value is divided by 10,000 to get milliseconds, so it is
            // taken to be in 100-nanosecond ticks. The {V} placeholder in the series' label
            // pattern is then replaced with minutes and seconds. Example: 1,234,000,000 becomes
            // 123,400 ms, which is 2 min 3.4 s and reads 02:03.
            if (IsLoadedForDuration)
            {
                foreach (var el in e.CrosshairElements)
                {
                    // The cast assumes every series shown in the crosshair is an XYSeries2D.
                    var pattern = (el.Series as XYSeries2D).CrosshairLabelPattern;
                    var timeSpan = TimeSpan.FromMilliseconds(el.SeriesPoint.Value / 10000);
                    el.LabelElement.Text =
                        pattern.Replace("{V}", $"{timeSpan.Minutes:00}:{timeSpan.Seconds:00}");
                }
            }
        }

        #region Parameters

        /// <summary>
        /// Серия графика
        /// </summary>
        public AreaStepStackedSeries2D SelectUsageSeries { get; set; }

        /// <summary>
        /// Панель меню.
        /// </summary>
        public StackPanel MenuPanel { get; set; }

        /// <summary>
        /// Меню.
        /// </summary>
        public Menu Menu { get; set; }

        /// <summary>
        /// Записи звонков
        /// </summary>
        public List<RadioTrafficResultCallRecord> ItemsCall { get; set; }

        /// <summary>
        /// Записи пакетов
        /// </summary>
        public List<RadioTrafficResultDataRecord> ItemsData { get; set; }

        private EventHandler<PeriodEventArgs> m_objectSelectedEventHandler;
        /// <summary>
        /// Raised with an interval and a target timeframe when the user presses a point or picks an
        /// entry in the hover menu.
        /// </summary>
        public event EventHandler<PeriodEventArgs> ObjectSelected
        {
            add { m_objectSelectedEventHandler += value; }
            remove { m_objectSelectedEventHandler -= value; }
        }

        public int RadioId
        {
            get => (int)GetValue(RadioIdProperty);
            set => SetValue(RadioIdProperty, value);
        }

        public string NoDataText
        {
            get => (string)GetValue(NoDataTextTextProperty);
            set => SetValue(NoDataTextTextProperty, value);
        }

        public bool ChartVisible
        {
            get => (bool)GetValue(ChartVisibleProperty);
            set => SetValue(ChartVisibleProperty, value);
        }

        /// <summary>
        /// Selects which record list RefreshData checks and which series UpdatePoints fills:
        /// ItemsCall with three call series when true, ItemsData with six packet series when false.
        /// </summary>
        public bool IsCall
        {
            get => (bool)GetValue(IsCallProperty);
            set => SetValue(IsCallProperty, value);
        }

        /// <summary>
        /// When true, point values are tick durations and zero-duration points are skipped. When
        /// false, values are counts and zero-count points are skipped. It also switches the
        /// crosshair label format and the Y grid mode in SetRange.
        /// </summary>
        public bool IsLoadedForDuration
        {
            get => (bool)GetValue(IsLoadedForDurationProperty);
            set => SetValue(IsLoadedForDurationProperty, value);
        }

        public ObservableCollection<ValueArgumentPoint> CommonCallsPoints
        {
            get => (ObservableCollection<ValueArgumentPoint>)GetValue(CommonCallsPointsProperty);
            set => SetValue(CommonCallsPointsProperty, value);
        }

        public ObservableCollection<ValueArgumentPoint> GroupCallsPoints
        {
            get => (ObservableCollection<ValueArgumentPoint>)GetValue(GroupCallsPointsProperty);
            set => SetValue(GroupCallsPointsProperty, value);
        }

        public ObservableCollection<ValueArgumentPoint> PrivateCallsPoints
        {
            get => (ObservableCollection<ValueArgumentPoint>)GetValue(PrivateCallsPointsProperty);
            set => SetValue(PrivateCallsPointsProperty, value);
        }

        public ObservableCollection<ValueArgumentPoint> LocationPackagesPoints
        {
            get => (ObservableCollection<ValueArgumentPoint>)GetValue(LocationPackagesPointsProperty);
            set => SetValue(LocationPackagesPointsProperty, value);
        }

        public ObservableCollection<ValueArgumentPoint> RegistrationPackagesPoints
        {
            get => (ObservableCollection<ValueArgumentPoint>)GetValue(RegistrationPackagesPointsProperty);
            set => SetValue(RegistrationPackagesPointsProperty, value);
        }

        public ObservableCollection<ValueArgumentPoint> SystemPackagesPoints
        {
            get => (ObservableCollection<ValueArgumentPoint>)GetValue(SystemPackagesPointsProperty);
            set => SetValue(SystemPackagesPointsProperty, value);
        }

        public ObservableCollection<ValueArgumentPoint> TelemetryPackagesPoints
        {
            get => (ObservableCollection<ValueArgumentPoint>)GetValue(TelemetryPackagesPointsProperty);
            set => SetValue(TelemetryPackagesPointsProperty, value);
        }

        public ObservableCollection<ValueArgumentPoint> TextMessagesPackagesPoints
        {
            get => (ObservableCollection<ValueArgumentPoint>)GetValue(TextMessagesPackagesPointsProperty);
            set => SetValue(TextMessagesPackagesPointsProperty, value);
        }

        public ObservableCollection<ValueArgumentPoint> UserPackagesPoints
        {
            get => (ObservableCollection<ValueArgumentPoint>)GetValue(UserPackagesPointsProperty);
            set => SetValue(UserPackagesPointsProperty, value);
        }

        /// <summary>
        /// SetVisibleAxisXRange writes this property: true when the range spans more than twenty
        /// frames, false otherwise.
        /// </summary>
        public bool EnableScroll
        {
            get => (bool)GetValue(EnableScrollProperty);
            set => SetValue(EnableScrollProperty, value);
        }
        #endregion

        #region Update Data

        /// <summary>
        /// Entry point after the records or the mode change. The chart counts as empty when there
        /// is no ChartControl yet or when the list chosen by IsCall has no records; in that case
        /// the Y axis is pinned to 0..1 and SetRange is skipped.
        /// </summary>
        public void RefreshData()
        {
            // Points are cleared first, so stale points never carry over into either the empty or
            // the filled state.
            ClearPoints();

            if (ChartControl == null || (IsCall && !ItemsCall.Any()) || (!IsCall && !ItemsData.Any()))
            {
                EmptuItems = true;
                SetEmptyRange();
                return;
            }
            
            EmptuItems = false;
            // Points are added before SetRange because SetVisibleAxisXRange places the scroll
            // window using the earliest point the diagram's series hold.
            UpdatePoints();
            SetRange();
        }

        /// <summary>
        /// All nine collections are cleared regardless of IsCall, so switching mode does not leave
        /// the other mode's series on screen.
        /// </summary>
        private void ClearPoints()
        {
            CommonCallsPoints.Clear();
            GroupCallsPoints.Clear();
            PrivateCallsPoints.Clear();
            LocationPackagesPoints.Clear();
            RegistrationPackagesPoints.Clear();
            SystemPackagesPoints.Clear();
            TelemetryPackagesPoints.Clear();
            TextMessagesPackagesPoints.Clear();
            UserPackagesPoints.Clear();
        }

        /// <summary>
        /// For each record, one point per kind with a nonzero measure is added, all sharing the
        /// record's Day as argument. The record's sums across its kinds give the tooltip
        /// percentages. Example: 2 common, 3 group and 5 private calls give a total of 10, so the
        /// group tooltip shows 30%.
        /// </summary>
        private void UpdatePoints()
        {
            if (IsCall)
            {
                foreach (var call in ItemsCall)
                {
                    var total = call.CommonCalls + call.GroupCalls + call.PrivateCalls;
                    var totalTime = call.CommonDur + call.GroupDur + call.PrivateDur;
                    var argument = call.Day;
                    AddPointsToSeries(CommonCallsPoints, call.CommonCalls, call.CommonDur, total, totalTime, argument);
                    AddPointsToSeries(GroupCallsPoints, call.GroupCalls, call.GroupDur, total, totalTime, argument);
                    AddPointsToSeries(PrivateCallsPoints, call.PrivateCalls, call.PrivateDur, total, totalTime, argument);
                }
            }
            else
            {
                foreach (var data in ItemsData)
                {
                    var total = data.LocationPackages + data.RegistrationPackages + data.SystemPackages + data.TelemetryPackages + data.TextMessagesPackages + data.UserPackages;
                    var totalTime = data.LocationDur + data.RegistrationDur + data.SystemDur + data.TelemetryDur + data.TextMessagesDur + data.UserDur;
                    var argument = data.Day;
                    AddPointsToSeries(LocationPackagesPoints, data.LocationPackages, data.LocationDur, total, totalTime, argument);
                    AddPointsToSeries(RegistrationPackagesPoints, data.RegistrationPackages, data.RegistrationDur, total, totalTime, argument);
                    AddPointsToSeries(SystemPackagesPoints, data.SystemPackages, data.SystemDur, total, totalTime, argument);
                    AddPointsToSeries(TelemetryPackagesPoints, data.TelemetryPackages, data.TelemetryDur, total, totalTime, argument);
                    AddPointsToSeries(TextMessagesPackagesPoints, data.TextMessagesPackages, data.TextMessagesDur, total, totalTime, argument);
                    AddPointsToSeries(UserPackagesPoints, data.UserPackages, data.UserDur, total, totalTime, argument);
                }
            }
        }

        /// <summary>
        /// Adds one point with a tooltip to the given series. value and valueDur are this kind's
        /// count and duration; total and totalTime are the record's sums across all its kinds.
        /// </summary>
        private void AddPointsToSeries(ObservableCollection<ValueArgumentPoint> seriesPoints, int value, long valueDur, int total, long totalTime, DateTimeEx argument)
        {
            // A point is added only when the plotted measure is nonzero. A zero count with a
            // nonzero duration is still shown in duration mode, and the reverse holds in count
            // mode.
            if ((IsLoadedForDuration && valueDur == 0) || (!IsLoadedForDuration && value == 0))
            {
                return;
            }

            // valueDur is in ticks, and dividing by 10,000 gives milliseconds.
            var ts = TimeSpan.FromMilliseconds(valueDur / 10000);
            // days holds the total whole hours, folding whole days into hours so the tooltip reads
            // hours:minutes:seconds. Example: 27 h 5 min gives ts.Days 1 and ts.Hours 3, so 1*24+3
            // = 27 and the text 27:05:00.
            var days = 0;
            if (ts.Hours > 0 || ts.Days > 0)
            {
                days = ts.Days != 0 ? ts.Days * 24 + ts.Hours : ts.Hours;
            }

            // End of the point's interval, one TimeFrame span after its start.
            var arg2 = argument + TimeFrame.GetSpan();
            // The tooltip lines hold the interval, the series caption, the count with its share of
            // total, and the duration with its share of totalTime. Both shares use the P format,
            // which renders them as percentages in the current culture.
            var tooltip = $"{argument.ToShortDateString()} {argument.ToLongTimeString()} - {arg2.ToShortDateString()} {arg2.ToLongTimeString()}{Environment.NewLine}" +
                          $"{GetLegendText(seriesPoints)}{Environment.NewLine}" +
                          $"{Properties.Resources.TotalAmount} {value} ({(double)value / total:P}) + {Environment.NewLine}" +
                          $"{Properties.Resources.duration} {days:D2}:{ts.Minutes:D2}:{ts.Seconds:D2} ({(double)valueDur / totalTime:P})";

            // The plotted value is the tick duration or the count, depending on
            // IsLoadedForDuration.
            seriesPoints.Add(new ValueArgumentPoint(IsLoadedForDuration ? valueDur : value, argument, tooltip));
        }

        /// <summary>
        /// Picks the caption by comparing the collection reference against each series property.
        /// The argument must therefore be the same instance the property currently returns, and any
        /// other collection yields null. Call series use resource strings, while packet series use
        /// the localized NotifyClass names.
        /// </summary>
        private string GetLegendText(ObservableCollection<ValueArgumentPoint> series)
        {
            if (series == CommonCallsPoints)
            {
                return $"{Properties.Resources.RadioCallsChart_common} {Properties.Resources.RadioCallsChart_calls}";
            }
            if (series == GroupCallsPoints)
            {
                return $"{Properties.Resources.RadioCallsChart_group} {Properties.Resources.RadioCallsChart_calls}";
            }
            if (series == PrivateCallsPoints)
            {
                return $"{Properties.Resources.RadioCallsChart_private} {Properties.Resources.RadioCallsChart_calls}";
            }

            if (series == LocationPackagesPoints)
            {
                return Localizer.Localize(NotifyClass.Location);
            }
            if (series == RegistrationPackagesPoints)
            {
                return Localizer.Localize(NotifyClass.Registration);
            }
            if (series == SystemPackagesPoints)
            {
                return Localizer.Localize(NotifyClass.System);
            }
            if (series == TelemetryPackagesPoints)
            {
                return Localizer.Localize(NotifyClass.Telemetry);
            }
            if (series == TextMessagesPackagesPoints)
            {
                return Localizer.Localize(NotifyClass.TextMessages);
            }
            if (series == UserPackagesPoints)
            {
                return Localizer.Localize(NotifyClass.OptionBoard);
            }

            return null;
        }

        #endregion

        #region User interact

        /// <summary>
        /// The menu panel is hidden only when the leave position hit-tests outside the diagram;
        /// while that position is still over the diagram, the panel stays visible.
        /// </summary>
        private void ChartControlOnMouseLeave(object sender, MouseEventArgs e)
        {
            var chart = ChartControl;
            var hitInfo = chart.CalcHitInfo(e.GetPosition(chart));

            if (hitInfo.Diagram != null)
            {
                return;
            }
            
            MenuPanel.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Holding Control makes moves ignored, so the menu panel stays where it was.
        /// </summary>
        private void ChartControlOnMouseMove(object sender, MouseEventArgs e)
        {
            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                return;
            }

            var chart = (ChartControl) sender;
            var hitInfo = chart.CalcHitInfo(e.GetPosition(chart));

            // Over a series point, the menu is rebuilt and moved next to that point; anywhere else
            // the panel is hidden.
            if (hitInfo?.SeriesPoint != null)
            {
                SetMenu(hitInfo.SeriesPoint);
                return;
            }

            MenuPanel.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Pressing a mouse button on a point without Control drills into that point's interval.
        /// Presses that miss every point do nothing.
        /// </summary>
        private void ChartControlOnMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                return;
            }
            
            var hitInfo = ChartControl.CalcHitInfo(e.GetPosition(ChartControl));

            if (hitInfo?.SeriesPoint != null)
            {
                ForwardClick(hitInfo.SeriesPoint);
            }
        }
        
        /// <summary>
        /// Raises ObjectSelected for the pressed point's interval, using the first timeframe
        /// GetPossibleTimeframesForRange returns. Nothing is raised when that list is empty or no
        /// handler is attached.
        /// </summary>
        private void ForwardClick(SeriesPoint point)
        {
            // Minute is the finest frame, so there is nothing to drill into.
            if (TimeFrame.Value == DatePart.Minute)
            {
                return;
            }

            // Example with a Day frame: a point at midnight gives the interval from that midnight
            // to the next.
            var start = point.DateTimeArgument;
            var end = start + TimeFrame.GetSpan();
            var timeframes = TimeFrame.GetPossibleTimeframesForRange(start, end).ToList();

            if (!timeframes.Any())
            {
                return;
            }

            var period = new Period(start, end);
            var args = new PeriodEventArgs(period, timeframes.First());

            m_objectSelectedEventHandler?.Invoke(this, args);
        }

        /// <summary>
        /// Runs on every mouse move over a point, so the submenu is cleared and rebuilt each time.
        /// When the interval offers no timeframes, the panel is hidden instead.
        /// </summary>
        private void SetMenu(SeriesPoint point)
        {
            var start = point.DateTimeArgument;
            var end = start + TimeFrame.GetSpan();
            var timeframes = TimeFrame.GetPossibleTimeframesForRange(start, end).ToList();

            if (!timeframes.Any())
            {
                MenuPanel.Visibility = Visibility.Hidden;
                return;
            }
            
            var diagram = (XYDiagram2D)ChartControl.Diagram;

            MenuPanel.Visibility = Visibility.Visible;

            // Only the X of the point and the Y of value 0 are used. The panel goes 8 pixels right
            // of the point and 16 pixels above the zero baseline, beside the hovered point near
            // the axis.
            var topPoint = diagram.DiagramToPoint(point.DateTimeArgument, point.Value, diagram.AxisX, diagram.AxisY).Point;
            var bottomPoint = diagram.DiagramToPoint(point.Argument, 0, diagram.AxisX, diagram.AxisY).Point;

            Canvas.SetLeft(MenuPanel, topPoint.X + 8);
            Canvas.SetTop(MenuPanel, bottomPoint.Y - 16);

            var period = new Period(start, end);

            // The template's Menu must have a MenuItem as its first item, and the timeframe
            // entries become that item's children.
            var menu = (MenuItem) Menu.Items[0];
            menu.Items.Clear();

            foreach (var frame in timeframes)
            {
                var text = string.Format(Properties.Resources.text_Format_GoToTimeframe, frame.Localize());
                // Each entry carries its period and frame in Tag, which MenuItemClick reads back.
                var tag = Tuple.Create(period, frame);
                var newMenu = new MenuItem
                {
                    Tag = tag,
                    Header = text
                };

                newMenu.Click += MenuItemClick;
                menu.Items.Add(newMenu);
            }
        }

        /// <summary>
        /// Unlike ForwardClick, the target timeframe is the one the user picked rather than the
        /// first in the list.
        /// </summary>
        private void MenuItemClick(object sender, EventArgs e)
        {
            var tag = (Tuple<Period, TimeFrame>)((MenuItem)sender).Tag;
            var args = new PeriodEventArgs(tag.Item1, tag.Item2);

            m_objectSelectedEventHandler.Invoke(this, args);
        }
        #endregion

        #region Common

        /// <summary>
        /// With no data, the Y axis is fixed to 0..1 with one grid step per unit and no automatic
        /// side margins, so the empty chart keeps a fixed scale. The X axis is left unchanged.
        /// </summary>
        private void SetEmptyRange()
        {
            if ((ChartControl?.Diagram as XYDiagram2D) is XYDiagram2D diagram && diagram.AxisX != null)
            {
                diagram.AxisY.VisualRange = new Range()
                {
                    MinValue = 0, 
                    MaxValue = 1,
                    AutoSideMargins = false
                };
                diagram.ActualAxisY.ActualVisualRange.SetMinMaxValues(0, 1);
                diagram.AxisY.NumericScaleOptions = new ContinuousNumericScaleOptions()
                {
                    AutoGrid = false,
                    GridSpacing = 1
                };
            }
        }


        /// <summary>
        /// Sizes the X axis to the inherited Range and chooses date-time units and grid spacing
        /// from TimeFrame. It then places the visible window and sets the Y grid: a computed step
        /// in count mode, automatic in duration mode. It returns early when there is no XY diagram
        /// or X axis.
        /// </summary>
        protected override void SetRange()
        {
            var axes = ChartControl?.Diagram as XYDiagram2D;
            if (!(axes?.AxisX is Axis axisX))
            {
                return;
            }

            // The axis uses local time, from Range.Begin to Range.End.
            axisX.WholeRange = new Range
            {
                MinValue = Range.Begin.LocalDateTime,
                MaxValue = Range.End.LocalDateTime,
                AutoSideMargins = true
            };

            // The new whole range is also written to the actual axis.
            axes.ActualAxisX.ActualWholeRange.SetMinMaxValues(axisX.WholeRange.MinValue, axisX.WholeRange.MaxValue);

            // Hour-based frames measure in hours and minute-based frames in minutes, while Day and
            // Week set their spacing of 1 here. TimeFrame values not listed keep the previous
            // scale options.
            switch (TimeFrame.Value)
            {
                case DatePart.Hours4:
                case DatePart.Hours2:
                case DatePart.Hour:
                    axes.AxisX.DateTimeScaleOptions = new ManualDateTimeScaleOptions
                    {
                        AggregateFunction = AggregateFunction.Minimum,
                        AutoGrid = false,
                        GridAlignment = DateTimeGridAlignment.Hour,
                        MeasureUnit = DateTimeMeasureUnit.Hour,
                    };
                    break;
                case DatePart.Minutes45:
                case DatePart.Minutes30:
                case DatePart.Minutes15:
                case DatePart.Minutes5:
                case DatePart.Minute:
                    axes.AxisX.DateTimeScaleOptions = new ManualDateTimeScaleOptions
                    {
                        AggregateFunction = AggregateFunction.Minimum,
                        AutoGrid = false,
                        GridAlignment = DateTimeGridAlignment.Minute,
                        MeasureUnit = DateTimeMeasureUnit.Minute
                    };
                    break;
                case DatePart.Day:
                    axes.AxisX.DateTimeScaleOptions = new ManualDateTimeScaleOptions
                    {
                        AggregateFunction = AggregateFunction.Minimum,
                        AutoGrid = false,
                        GridAlignment = DateTimeGridAlignment.Day,
                        MeasureUnit = DateTimeMeasureUnit.Day,
                        GridSpacing = 1
                    };
                    break;
                case DatePart.Week:
                    axes.AxisX.DateTimeScaleOptions = new ManualDateTimeScaleOptions
                    {
                        AggregateFunction = AggregateFunction.Minimum,
                        GridAlignment = DateTimeGridAlignment.Week,
                        MeasureUnit = DateTimeMeasureUnit.Week,
                        GridSpacing = 1
                    };
                    break;
            }

            // Grid spacing is set separately per frame, in units of the measure unit chosen above.
            // For example, Hours2 uses 2 hours and Minutes30 uses 30 minutes.
            switch (TimeFrame.Value)
            {
                case DatePart.Hour:
                    ((ManualDateTimeScaleOptions) axes.AxisX.DateTimeScaleOptions).GridSpacing = 1;
                    break;
                case DatePart.Hours2:
                    ((ManualDateTimeScaleOptions)axes.AxisX.DateTimeScaleOptions).GridSpacing = 2;
                    break;
                case DatePart.Hours4:
                    ((ManualDateTimeScaleOptions)axes.AxisX.DateTimeScaleOptions).GridSpacing = 4;
                    break;
                case DatePart.Minute:
                    ((ManualDateTimeScaleOptions)axes.AxisX.DateTimeScaleOptions).GridSpacing = 1;
                    break;
                case DatePart.Minutes5:
                    ((ManualDateTimeScaleOptions) axes.AxisX.DateTimeScaleOptions).GridSpacing = 5;
                    break;
                case DatePart.Minutes15:
                    ((ManualDateTimeScaleOptions)axes.AxisX.DateTimeScaleOptions).GridSpacing = 15;
                    break;
                case DatePart.Minutes30:
                    ((ManualDateTimeScaleOptions)axes.AxisX.DateTimeScaleOptions).GridSpacing = 30;
                    break;
                case DatePart.Minutes45:
                    ((ManualDateTimeScaleOptions)axes.AxisX.DateTimeScaleOptions).GridSpacing = 45;
                    break;
            }

            // The minimum grid spacing length is 50 for every frame.
            axes.AxisX.DateTimeScaleOptions.MinGridSpacingLength = 50;

            // The window is placed only after the X scale is configured, and placing it may change
            // EnableScroll.
            SetVisibleAxisXRange();

            // This Y grid step applies in count mode. It stays 1 when the visible Y span is 1 or
            // less, or when its bounds are not doubles.
            var gridSpacing = 1;


            if (axes.AxisY.WholeRange != null)
            {
                axes.AxisY.WholeRange.SetAuto();
                axes.AxisY.WholeRange.AutoSideMargins = true;
            }

            if (axes.AxisY.VisualRange != null)
            {
                axes.AxisY.VisualRange.SetAuto();
                if (axes.AxisY.VisualRange.ActualMinValue is double @from &&
                    axes.AxisY.VisualRange.ActualMaxValue is double to && to - @from > 1)
                {
                    // The step is the power of ten at or below half the span. A span of 350 gives
                    // 175, log10 2.24, truncated to 2, step 100. A span of 1.5 gives 0.75, log10
                    // -0.12, truncated to 0, step 1.
                    gridSpacing = (int)(Math.Pow(10, (int) Math.Log10((to - @from) / 2)));
                }
            }

            // Duration values are tick counts, so their grid is left automatic. Counts use the
            // computed step with a minimum grid spacing length of 20.
            if (IsLoadedForDuration)
            {
                axes.AxisY.NumericScaleOptions = new ContinuousNumericScaleOptions()
                {
                    AutoGrid = true
                };
            }
            else
            {
                axes.AxisY.NumericScaleOptions = new ContinuousNumericScaleOptions()
                {
                    AutoGrid = false,
                    GridSpacing = gridSpacing,
                    MinGridSpacingLength = 20,
                };
            }
        }


        /// <summary>
        /// Chooses the visible X window. When Range holds at most twenty TimeFrame spans, the whole
        /// range is shown; otherwise a twenty-span window is placed near the earliest data point.
        /// setScroll controls whether EnableScroll is written, and it is false when this runs from
        /// that property's own callback.
        /// </summary>
        protected void SetVisibleAxisXRange(bool setScroll = true)
        {
            var axes = ChartControl?.Diagram as XYDiagram2D;
            if (axes == null || Range == null)
            {
                return;
            }

            // The actual visual range is first reset to the whole X range.
            axes.ActualAxisX.VisualRange = new Range
            {
                MinValue = axes.AxisX.WholeRange.MinValue,
                MaxValue = axes.AxisX.WholeRange.MaxValue
            };

            // Example: a one-day Range with an Hour frame holds 1440 / 60 = 24 frames, so it
            // scrolls. With Hours2 it holds 12 frames and is shown whole.
            if ((Range.End.LocalDateTime - Range.Begin.LocalDateTime).TotalMinutes / TimeFrame.GetSpan().TotalMinutes <= 20)
            {
                if (setScroll)
                {
                    // If this changes the value, the property's callback widens the actual X range
                    // before the visual range below is set.
                    SetValue(EnableScrollProperty, false);
                }

                axes.AxisX.VisualRange = new Range
                {
                    MinValue = Range.Begin.LocalDateTime,
                    MaxValue = Range.End.LocalDateTime,
                    AutoSideMargins = true,
                };
                return;
            }

            if (setScroll)
            {
                // If this changes the value, the callback runs SetVisibleAxisXRange(false) once,
                // and that call computes the same window before this call continues.
                SetValue(EnableScrollProperty, true);
            }

            // Only series that hold points count. When there are none, the whole range is shown
            // without side margins.
            var series = ChartControl.Diagram.Series.Where(el => el.Points.Any()).ToList();
            if (!series.Any())
            {
                axes.AxisX.VisualRange = new Range
                {
                    MinValue = Range.Begin.LocalDateTime,
                    MaxValue = Range.End.LocalDateTime,
                    SideMarginsValue = 0
                };

                return;
            }

            // Earliest point argument across all series.
            var firstDate = series.Min(el => el.Points.Min((p) => p.DateTimeArgument));

            // maxDate holds the window's start and min its end. The start is the earliest point
            // when it lies inside Range, otherwise Range.Begin.
            var maxDate = Range.Begin.LocalDateTime;
            if (Range.Begin.LocalDateTime <= firstDate && firstDate <= Range.End.LocalDateTime)
            {
                maxDate = firstDate;
            }

            var minutCount = 20;
            // The window is twenty frames long.
            var maxWindowSpan = TimeSpan.FromMinutes(minutCount * TimeFrame.GetSpan().TotalMinutes);

            var min = maxDate + maxWindowSpan;

            // The end moves back one frame at a time until it is no later than Range.End.
            while (min > Range.End.LocalDateTime)
            {
                min = min - TimeFrame.GetSpan();
            }

            // The start moves back one frame at a time until the full window fits before
            // Range.End, stopping once it is no later than Range.Begin.
            while (maxDate > Range.End.LocalDateTime - maxWindowSpan && maxDate > Range.Begin.LocalDateTime)
            {
                maxDate = maxDate - TimeFrame.GetSpan();
            }

            // One extra frame is added before the start, leaving a lead-in ahead of the first
            // point.
            if (maxDate > Range.Begin.LocalDateTime)
            {
                maxDate = maxDate - TimeFrame.GetSpan();
            }

            // Example on a 48-hour Range with an Hour frame. A first point at hour 10 gives end 30
            // and start 10, then 9, so the window is 9..30. A first point at hour 40 gives end 60,
            // stepped back to 48, and start 40, stepped back to 28 and then 27, so the window is
            // 27..48.
            axes.AxisX.VisualRange = new Range
            {
                MinValue = maxDate,
                MaxValue = min,
                SideMarginsValue = 0
            };
        }

        #endregion
    }
}
