/*
 * Draws channel load over time as step lines, one pane per series, and turns hovering and clicking
 * on a step into drill-down requests for a shorter time frame. RefreshData drives the rebuild:
 * UpdateSeries clears the diagram, adds an average pane from AvgUsage and channel panes from
 * UsageByChannelMap titled through SystemNames, and records each pane's series in m_series. The
 * mouse handlers look series up in that map, find the step under the cursor, draw a highlight
 * border over it and place a menu of target time frames at its right edge. Choosing a menu item or
 * clicking a step raises ObjectSelected with a period and a time frame. Theme changes recolour
 * panes and series through the same two-colour palette.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Xpf.Charts;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Common.WPF.Helpers;
using GALVETIX.Watch.Objects.Commands.Reports;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using GALVETIX.Watch.Reports;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Reports.Common.TimeSpanChartControl
{
    using Grid = System.Windows.Controls.Grid;
    public class TimeSpanChartControl : BaseChartControl
    {
        #region Fields
        /// <summary>
        /// Button size in pixels; SetMenu uses the width both to shift the menu panel left of the
        /// hovered step's end and, halved, to centre it vertically on the 0.5 value line.
        /// </summary>
        private const int c_buttonWidth = 32;
        private const int c_buttonHeight = 32;

        /// <summary>
        /// Point that starts the step last highlighted; the mouse-move handler compares against it
        /// to skip redrawing while the cursor stays on the same step, and clears it whenever the
        /// highlight is hidden.
        /// </summary>
        private SeriesPoint m_nearestPoint;

        /// <summary>
        /// Maps each pane to its one series; CreateSeries fills it, and the mouse and theme
        /// handlers read it to reach the series of a pane.
        /// </summary>
        private Dictionary<Pane, LineStepSeries2D> m_series;

        /// <summary>
        /// Template part drawn over the hovered step; it may be null, and the hover methods then do
        /// nothing.
        /// </summary>
        private Border m_seriesHover;

        /// <summary>
        /// Backing delegate for ObjectSelected, invoked by ForwardClick and MenuItemClick.
        /// </summary>
        private EventHandler<PeriodEventArgs> m_objectSelectedEventHandler;
        #endregion

        #region DependencyProperty

        public static readonly DependencyProperty NoDataTextTextProperty =
            DependencyProperty.Register("NoDataText", typeof(string), typeof(TimeSpanChartControl),
                new PropertyMetadata(null));

        /// <summary>
        /// Set by RefreshData: true only when the chart part exists and channel data is present.
        /// </summary>
        public static readonly DependencyProperty ChartVisibleProperty =
            DependencyProperty.Register("ChartVisible", typeof(bool), typeof(TimeSpanChartControl),
                new PropertyMetadata(null));

        public static readonly DependencyProperty EnableScrollProperty =
        DependencyProperty.Register("EnableScroll", typeof(bool), typeof(TimeSpanChartControl), new PropertyMetadata(false,(o, args) =>
        {
            // Any change of EnableScroll, to true or false, resets the visible X range to the
            // axis's whole range, which drops any zoom or scroll; before the chart part exists it
            // does nothing.
            var control = (TimeSpanChartControl) o;
            if (control.ChartControl == null)
                return;
            ((Axis2D) ((XYDiagram2D) control.ChartControl.Diagram).ActualAxisX).VisualRange = new Range()
            {
                MinValue = ((XYDiagram2D)control.ChartControl.Diagram).AxisX.WholeRange.MinValue,
                MaxValue = ((XYDiagram2D)control.ChartControl.Diagram).AxisX.WholeRange.MaxValue
            };
        }));
        #endregion

        #region	Properties

        /// <summary>
        /// Load points per channel id; every key must also be in SystemNames, which UpdateSeries
        /// uses for pane titles. An empty map makes RefreshData hide the chart even when AvgUsage
        /// has points.
        /// </summary>
        public Dictionary<Guid, List<ValueArgumentPoint>> UsageByChannelMap { get; set; } = new Dictionary<Guid, List<ValueArgumentPoint>>();

        #endregion
        #region Constructors

        /// <summary>
        /// Both constructors start with empty collections; this one also passes the header binding
        /// to the base.
        /// </summary>
        public TimeSpanChartControl(Binding header) : base(header)
        {
            m_series = new Dictionary<Pane, LineStepSeries2D>();
            AvgUsage = new List<ValueArgumentPoint>();
            UsageByChannelMap = new Dictionary<Guid, List<ValueArgumentPoint>>();
            SystemNames = new Dictionary<Guid, string>();
        }


        public TimeSpanChartControl()
        {
            m_series = new Dictionary<Pane, LineStepSeries2D>();
            AvgUsage = new List<ValueArgumentPoint>();
            SystemNames = new Dictionary<Guid, string>();
            
        }
        #endregion

        /// <summary>
        /// Theme brushes are read at the moment of the call, so existing panes and series are
        /// updated here; SetPalette runs first because each new colorizer takes the current Palette
        /// value.
        /// </summary>
        protected override void InstanceOnThemeChanged()
        {
            SetPalette();
            foreach (Pane pane in m_series.Keys)
            {
                pane.DomainBrush = (SolidColorBrush) GlobalThemeHelper.Instance.CurrentTheme["ANALYTICS_Chart_Background"];
            }
            foreach (LineStepSeries2D series in m_series.Values)
            {
                // Range stops -1, 0.001 and 1 give two bands: values below 0.001 (no load) take
                // the first palette colour and values from 0.001 up take the second, matching the
                // order in which SetPalette adds them.
                series.SegmentColorizer = new RangeSegmentColorizer()
                {
                    RangeStops = new DoubleCollection
                    {
                        -1,
                        0.001,
                        1
                    },
                    Palette = Palette
                };
            }
        }

        /// <summary>
        /// Colour order matters: index 0 is the disconnected colour and index 1 the busy colour,
        /// mapped to the two colorizer bands. SetCurrentValue keeps any binding on Palette in
        /// place.
        /// </summary>
        public override void SetPalette()
        {
            var palette = new CustomPalette();
            palette.Colors.Add(((SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme[@"ANALYTICS_Lines_DisconnectedVisible"]).Color);
            palette.Colors.Add(((SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme[@"ANALYTICS_Lines_BusyVisible"]).Color);
            SetCurrentValue(PaletteProperty, palette);
        }

        /// <summary>
        /// Reapplies the axis range through the base SetRange without rebuilding series.
        /// </summary>
        public void RefreshRange()
        {
            SetRange();
        }

        #region Control	Overrides And Handlers
        /// <summary>
        /// Template parts are looked up after the base load, and any that are missing stay unset.
        /// RefreshData runs last because UpdateSeries needs ChartPanel and MenuPanel for sizing.
        /// </summary>
        protected override void Load(object sender, RoutedEventArgs args)
        {
            base.Load(sender, args);
            if (Template?.FindName("MenuPanel", this) is StackPanel panel)
            {
                MenuPanel = panel;
            }

            if (Template?.FindName("Menu", this) is Menu menu)
            {
                Menu = menu;
            }

            if (Template?.FindName("ChartPanel", this) is Grid chartpanel)
            {
                ChartPanel = chartpanel;
                // Shows a hand cursor over the plot area, where clicks drill down.
                ChartPanel.FindChild<DomainPanel>().Cursor = Cursors.Hand;
            }

            m_seriesHover = Template?.FindName("PART_SeriesHoverBorder", this) as Border;

            RefreshData();
        }

        #endregion

        #region Property
        public StackPanel MenuPanel { get; set; }
        public Grid ChartPanel { get; set; }
        public Menu Menu { get; set; }

        /// <summary>
        /// SystemNames maps channel ids to pane titles; AvgUsage feeds the average pane, which is
        /// shown only when it is neither null nor empty.
        /// </summary>
        public Dictionary<Guid, string> SystemNames { get; set; }
        public List<ValueArgumentPoint> AvgUsage { get; set; }
        #endregion

        #region Events
        public event EventHandler<PeriodEventArgs> ObjectSelected
        {
            add { m_objectSelectedEventHandler += value; }
            remove { m_objectSelectedEventHandler -= value; }
        }
        #endregion

        #region Public

        public string NoDataText
        {
            get { return (string)GetValue(NoDataTextTextProperty); }
            set { SetValue(NoDataTextTextProperty, value); }
        }

        public bool ChartVisible
        {
            get { return (bool)GetValue(ChartVisibleProperty); }
            set { SetValue(ChartVisibleProperty, value); }
        }

        public bool EnableScroll
        {
            get { return (bool)GetValue(EnableScrollProperty); }
            set { SetValue(EnableScrollProperty, value); }
        }

        /// <summary>
        /// Hides the chart when the chart part is not loaded yet or there is no channel data;
        /// otherwise rebuilds the series first and only then calls SetRange, so the range applies
        /// to the new series.
        /// </summary>
        public void RefreshData()
        {
            if (ChartControl == null || !UsageByChannelMap.Any())
            {
                ChartVisible = false;
                return;
            }
            ChartVisible = true;
            UpdateSeries();
            SetRange();
        }

        /// <summary>
        /// Clears series and extra panes; the default pane is a separate property and stays on the
        /// diagram until CreateSeries replaces it.
        /// </summary>
        public void RemoveAllSeries()
        {
            ChartControl.Diagram.Series.Clear();
            ((XYDiagram2D)ChartControl.Diagram).Panes.Clear();
        }

        protected override WatchReport CreateReport(bool showPages = true, string pageFormat = null)
        {
            // Takes each filter setting from the enclosing analysis control, preferring
            // ActualFilter and falling back to Filter.
            var baseAnalysisControl = this.FindAncestor<BaseAnalysisControl>();
            var wrb = new WatchReportBuilder()
            {
                Title = HeaderText,
                ReportSettings = ReportSettings,
                Filter =baseAnalysisControl.ActualFilter?.Model??baseAnalysisControl.Filter.Model,
                ShowSubscribersSource = baseAnalysisControl.ActualFilter?.ShowSubscribersSource ?? baseAnalysisControl.Filter.ShowSubscribersSource,
                ShowSubscribersTarget = baseAnalysisControl.ActualFilter?.ShowSubscribersTarget ?? baseAnalysisControl.Filter.ShowSubscribersTarget,
                ShowObjects = baseAnalysisControl.ActualFilter?.ShowObjects ?? baseAnalysisControl.Filter.ShowObjects
            };
            var panes = ReportElement.FindChild<XYDiagram2DPanesPanel>();
            // With more than one pane, the element under each pane's DXBorder is added separately;
            // with one pane, or none found, the whole ReportElement is added as a single element.
            if(panes!=null && panes.Children.Count>1)
                foreach (DependencyObject child in panes.Children.OfType<DependencyObject>())
                {
                    DevExpress.Xpf.Core.DXBorder border = child.FindChild<DevExpress.Xpf.Core.DXBorder>();
                    if (border != null)
                    {
                        var diagram = border.Child as FrameworkElement;
                        if (diagram != null)
                        {
                            wrb.AddFe(true, null, showPages, pageFormat, false, diagram);
                        }
                    }
                }
            else
            {
                wrb.AddFe(false, null, showPages, pageFormat, false, ReportElement);
            }

            return wrb.Report;
        }
        #endregion

        #region Private
        /// <summary>
        /// Adds one pane holding one step series; isDefault makes it the diagram's default pane
        /// instead of an extra pane, and isScroll shows that pane's X scroll bar. points must hold
        /// at least one element, since Last() throws on an empty list.
        /// </summary>
        private void CreateSeries(string title, List<ValueArgumentPoint> points, bool isDefault, bool isScroll)
        {
            XYDiagram2D diagram = (XYDiagram2D) ChartControl.Diagram;
            var pane = new Pane
            {
                AxisXScrollBarOptions = new ScrollBarOptions() { Visible = isScroll },
                DomainBrush = (SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["ANALYTICS_Chart_Background"],
                Title = new PaneTitle()
                {
                    Content = title,
                    Style = Application.Current.FindResource("PaneTitleStyle") as Style
                }
            };
            if (isDefault)
            {
                diagram.DefaultPane = pane;
            }
            else
            {
                diagram.Panes.Add(pane);
            }

            var series = new LineStepSeries2D
            {
                Pane = pane,
                ArgumentScaleType = ScaleType.DateTime,
                ValueScaleType = ScaleType.Numerical,
                ShowInLegend = false,
                ToolTipEnabled = false,
                CrosshairLabelPattern = "Load: {V:p}",
                SegmentColorizer = new RangeSegmentColorizer()
                {
                    RangeStops = new DoubleCollection
                    {
                        -1,
                        0.001,
                        1
                    },
                    Palette = Palette
                },
                PointOptions = new PointOptions()
                {
                    ArgumentNumericOptions = new NumericOptions
                    {
                        Format = NumericFormat.FixedPoint,
                        Precision = 2
                    }
                }
            };

            foreach (ValueArgumentPoint point in points)
            {
                // Negative values are drawn as 0, so they fall into the disconnected colour band.
                series.Points.Add(new SeriesPoint((DateTime)point.Argument, point.Value > 0 ? point.Value : 0));
            }

            // A step series holds each value until the next point, so an extra point one time
            // frame after the last argument gives the final step its width. Example: with an
            // hourly frame and a last point at 10:00 with 0.4, a point at 11:00 with 0.4 is added.
            var lastPoint = points.Last();
            series.Points.Add(new SeriesPoint((DateTime)(lastPoint.Argument + TimeFrame.GetSpan()), lastPoint.Value > 0 ? lastPoint.Value : 0));
                m_series.Add(pane,series);
            diagram.Series.Add(series);
        }

        private void UpdateSeries()
        {
            // Move and down handlers are detached before the rebuild and attached again only once
            // channel panes are created.
            ChartControl.MouseMove -= ChartControlOnMouseMove;
            ChartControl.MouseDown -= ChartControlOnMouseUp;
            RemoveAllSeries();
            if (AvgUsage!=null && AvgUsage.Any())
            {
                CreateSeries(Properties.Resources.Reports_ChannelAvgUsage, AvgUsage, true, true);
            }

            var isAddAvgChannel = AvgUsage != null && AvgUsage.Any() ? 1:0;
            // Each pane gets 200 pixels: the average pane counts once and channels count only when
            // there are two or more. Example: the average plus 3 channels gives (1 + 3) * 200 =
            // 800; the average with one channel gives 200. The chart and the menu panel take this
            // height or the panel's current height, whichever is larger.
            var height = (isAddAvgChannel + (UsageByChannelMap.Count>1 ? UsageByChannelMap.Count : 0))*200;

            ChartControl.Height = height > ChartPanel.ActualHeight ? height : ChartPanel.ActualHeight;
            MenuPanel.Height = height > ChartPanel.ActualHeight ? height : ChartPanel.ActualHeight;

            // With at most one channel and an average, only the average pane is shown and the
            // mouse handlers are not attached again, so that view has no hover highlight, menu or
            // click drill-down.
            if (UsageByChannelMap.Count <= 1 && AvgUsage != null && AvgUsage.Any())
            {
                return;
            }

            // The first channel becomes the default pane only when there is no average pane; a
            // scroll bar goes on that pane and on the last channel pane. Example: no average and
            // channels A, B, C give A as default with a scroll bar, B plain and C with a scroll
            // bar. Dictionary enumeration order decides which channel is first and last.
            for (int index = 0; index < UsageByChannelMap.Count; index++)
            {
                CreateSeries(SystemNames[UsageByChannelMap.ElementAt(index).Key], UsageByChannelMap.ElementAt(index).Value, index==0 && (AvgUsage == null || !AvgUsage.Any()), index ==0 && (AvgUsage == null || !AvgUsage.Any()) || index == UsageByChannelMap.Count - 1);
            }
            ChartControl.MouseMove += ChartControlOnMouseMove;
            ChartControl.MouseDown += ChartControlOnMouseUp;
            ChartControl.MouseLeave += ChartControlOnMouseLeave;
        }

#region MouseHandlers
        /// <summary>
        /// When the hit test still reports a diagram, the state is kept; otherwise the cached step,
        /// the highlight and the menu are cleared.
        /// </summary>
        private void ChartControlOnMouseLeave(object sender, MouseEventArgs e)
        {
            ChartControl chart = (ChartControl) sender;
            ChartHitInfo hitInfo = chart.CalcHitInfo(e.GetPosition(chart));
            if (hitInfo.Diagram != null)
                return;
            m_nearestPoint = null;
            HideSeriesHover();
            MenuPanel.Visibility = Visibility.Hidden;
        }

        private void ChartControlOnMouseMove(object sender, MouseEventArgs e)
        {
            // Holding Ctrl leaves the current highlight and menu as they are.
            if (Keyboard.Modifiers == ModifierKeys.Control)
                return;
            var chart = (ChartControl)sender;
            ChartHitInfo hitInfo = chart.CalcHitInfo(e.GetPosition(chart));
            if (hitInfo == null)
            {
                return;
            }

            // Hits on any other series type are ignored.
            if (hitInfo.Series != null && !(hitInfo.Series is LineStepSeries2D))
                return;

            SeriesPoint nearestPoint = null;
            SeriesPoint nearestPoint2 = null;
            LineStepSeries2D series = null;
            // A hit pane selects its series; outside any pane the series is used only when there
            // is exactly one.
            if (hitInfo.Pane != null)
            {
                series = m_series[hitInfo.Pane];
            }
            else if (m_series.Count == 1)
            {
                series = m_series.First().Value;
            }
            if (series != null)
            {
                // The found point starts the step under the cursor and the following point ends
                // it; the last point has no follower because it only closes the final step.
                int? points = GetIndexNearestPoint(e, series);

                if (points != null)
                {
                    nearestPoint = series.Points[points.Value];
                    if (points != series.Points.Count - 1)
                        nearestPoint2 = series.Points[points.Value + 1];
                }

                // Still on the same step, so the highlight and menu need no move.
                if (m_nearestPoint != null && m_nearestPoint == nearestPoint)
                    return;

                // No step, the closing point or a zero-load step hides the highlight and menu, so
                // only busy steps offer drill-down.
                if (nearestPoint == null || nearestPoint2 == null || nearestPoint.Value == 0)
                {
                    m_nearestPoint = null;
                    HideSeriesHover();
                    MenuPanel.Visibility = Visibility.Hidden;
                    return;
                }

                m_nearestPoint = nearestPoint;

                // Copies with value 1 go to SetMenu, which takes the period start from the first
                // and the X position from the second.
                var nearestPoint3 = new SeriesPoint(nearestPoint.Argument, 1);
                var nearestPoint4 = new SeriesPoint(nearestPoint2.Argument, 1);

                SetSeriesHover(nearestPoint, nearestPoint2);
                // The menu goes on the hit pane, or on the default pane when the cursor is outside
                // every pane.
                SetMenu(nearestPoint3, nearestPoint4, hitInfo.Pane??((XYDiagram2D)chart.Diagram).DefaultPane);
            }
            else
            {
                MenuPanel.Visibility = Visibility.Hidden;
                HideSeriesHover();
            }
        }

        /// <summary>
        /// The highlight spans from the step's start at its value to the next point's argument at
        /// value 0, clipped to the pane bounds and inset by 1 and 2 pixel margins. Example: corners
        /// (100, 50) and (160, 200) give width 58, height 148, left 101 and top 52.
        /// </summary>
        private void SetSeriesHover(SeriesPoint point, SeriesPoint point2)
        {
            if (m_seriesHover == null)
                return;
            if (point == null || point2 == null)
                return;

            Pane pane = (Pane) point.Series.Pane;
            XYDiagram2D diagram = (XYDiagram2D)ChartControl.Diagram;
            ControlCoordinates coordinates = diagram.DiagramToPoint(point.Argument, point.Value, diagram.AxisX, diagram.AxisY, pane);
            ControlCoordinates coordinates2 = diagram.DiagramToPoint(point2.Argument, 0, diagram.AxisX, diagram.AxisY, pane);
            Rect bounds = pane.GetBounds();
            Point start = coordinates.Point;
            Point end = coordinates2.Point;

            if (start.X < bounds.X)
                start.X = bounds.X;
            if (start.Y < bounds.Y)
                start.Y = bounds.Y;

            if (end.X > bounds.Right)
                end.X = bounds.Right;
            if (end.Y > bounds.Bottom)
                end.Y = bounds.Bottom;

            var width = end.X - start.X - 2;
            var height = end.Y - start.Y - 2;
            // A step clipped out of view, or too thin, gives a non-positive size, so the highlight
            // is hidden instead.
            if (width <= 0 || height <= 0)
            {
                HideSeriesHover();
                return;
            }

            m_seriesHover.Width = width;
            m_seriesHover.Height = height;
            m_seriesHover.Visibility = Visibility.Visible;
            Canvas.SetLeft(m_seriesHover, start.X + 1);
            Canvas.SetTop(m_seriesHover, start.Y + 2);
        }

        private void HideSeriesHover()
        {
            if (m_seriesHover == null)
                return;
            m_seriesHover.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Wired to MouseDown despite the name. Clicks outside a pane or with Ctrl held do nothing;
        /// otherwise the step under the cursor is forwarded as a drill-down.
        /// </summary>
        private void ChartControlOnMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (Keyboard.Modifiers == ModifierKeys.Control)
                return;
            ChartHitInfo hitInfo = ChartControl.CalcHitInfo(e.GetPosition(ChartControl));

            if (hitInfo?.Pane != null)
            {
                LineStepSeries2D series = m_series[hitInfo.Pane];
                int? points = GetIndexNearestPoint(e, series);

                if (points != null)
                {
                    SeriesPoint nearestPoint = series.Points[points.Value];

                    ForwardClick(nearestPoint);
                }
            }
        }

        /// <summary>
        /// Returns the index of the point whose X position is at or left of the cursor and closest
        /// to it, which is the start of the step the cursor is over. Example: points at X 100, 160
        /// and 220 with the cursor at 190 give distances 90 and 30, and the third lies right of the
        /// cursor, so index 1. With no point at or left of the cursor the index stays 0; it never
        /// returns null.
        /// </summary>
        private int? GetIndexNearestPoint(MouseEventArgs e, Series series)
        {
            Point point = e.GetPosition(ChartControl);
            var diagram = (XYDiagram2D)ChartControl.Diagram;
            var valueDistance = double.MaxValue;
            var index = 0;
            for (var i = 0; i < series.Points.Count; i++)
            {
                SeriesPoint p = series.Points[i];
                ControlCoordinates c = diagram.DiagramToPoint(p.Argument, p.Value, diagram.AxisX, diagram.AxisY);
                if (c.Point.X <= point.X)
                {
                    if (point.X - c.Point.X < valueDistance)
                    {
                        valueDistance = point.X - c.Point.X;
                        index = i;
                    }
                }
            }
            diagram.DiagramToPoint(series.Points[index].Argument, series.Points[index].Value, diagram.AxisX, diagram.AxisY);
            return index;
        }

        /// <summary>
        /// Raises ObjectSelected for the clicked step: the period runs from the point's time for
        /// one time frame span, and the target frame is the first one GetPossibleTimeframesForRange
        /// offers for it.
        /// </summary>
        private void ForwardClick(SeriesPoint point)
        {
            // Auto time frames have no fixed span, so a click cannot work out a drill-down
            // period.
            if (TimeFrame.IsAuto)
                return;
            var st = (DateTime)point.DateTimeArgument;
            // Example: an hourly frame and a point at 10:00 give the period 10:00 to 11:00.
            var en = st + TimeFrame.GetSpan();
            
            var eventArgs = new PeriodEventArgs(  new Period(st,en),
                                                  TimeFrame.GetPossibleTimeframesForRange(st,en).ToList().First()
                                                 );

            m_objectSelectedEventHandler?.Invoke(this, eventArgs);
        }
#endregion
        /// <summary>
        /// Shows the menu panel with its left edge one button width before the step's end, centred
        /// on the 0.5 value line, and refills the first menu item's submenu with one entry per
        /// possible time frame for the step's period.
        /// </summary>
        private void SetMenu(SeriesPoint point, SeriesPoint point2, Pane pane)
        {
            var diagram = (XYDiagram2D)ChartControl.Diagram;
            MenuPanel.Visibility = Visibility.Visible;
            Point startpoint = diagram.DiagramToPoint(point2.Argument, point2.Value, diagram.AxisX, diagram.AxisY, pane).Point;
            Point middleEndPoint = diagram.DiagramToPoint(point2.Argument, 0.5, diagram.AxisX, diagram.AxisY, pane).Point;

            Canvas.SetLeft(MenuPanel, startpoint.X - c_buttonWidth);
            Canvas.SetTop(MenuPanel, middleEndPoint.Y - c_buttonWidth / 2);

            var st = (DateTime)point.DateTimeArgument;
            var en = st + TimeFrame.GetSpan();
            List<TimeFrame> timeframes = TimeFrame.GetPossibleTimeframesForRange(st,en).ToList();
            var period = new Period(st,en);

            // Old entries are cleared on each new step; each new entry carries its period and
            // frame in Tag for MenuItemClick.
            var menuitem = (System.Windows.Controls.MenuItem)Menu.Items[0];
            menuitem.Items.Clear();
            foreach (TimeFrame tf in timeframes)
            {
                var header = string.Format(Properties.Resources.text_Format_GoToTimeframe, tf.Localize());

                var tag = Tuple.Create(period,tf);
                var newItem = new System.Windows.Controls.MenuItem { Tag = tag, Header = header };
                newItem.Click += MenuItemClick;
                menuitem.Items.Add(newItem);
            }
        }

        /// <summary>
        /// Reads the period and time frame that SetMenu stored in Tag and raises ObjectSelected
        /// with them.
        /// </summary>
        private void MenuItemClick(object sender, EventArgs e)
        {
            Tuple<Period,TimeFrame> item = (Tuple<Period, TimeFrame>)((System.Windows.Controls.MenuItem)sender).Tag;
            var eventArgs = new PeriodEventArgs(item.Item1,item.Item2);
            m_objectSelectedEventHandler?.Invoke(this,eventArgs);
        }
        #endregion
    }
}
