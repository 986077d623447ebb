/*
 * Shows one or more step-line series over a time range, one pane per series, and lets the user
 * pick one time frame of that range to drill into. Set places the series into panes, passes range
 * and frame to the base control and sizes the chart, while ConfigureYAxis fixes the Y range and
 * builds its labels. With interaction on, each cursor query over a pane works out the frame under
 * the mouse on a queue, then posts SelectedFrame back to the UI thread. The change callback of
 * SelectedFrame draws a hover border and a menu of target timeframes for that frame. A mouse-up or
 * a menu click raises ObjectSelected and marks the control as loading. Diagram scroll and zoom are
 * raised again as events so another chart can follow them through SetScroll and SetZoom.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using DevExpress.Xpf.Charts;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Time;
using GALVETIX.Watch.Materials.Infrastructure.DataStructures;
using GALVETIX.Watch.Objects.Commands.Reports;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Reports.Common.Helpers;
using Period=GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils.Period;
// ReSharper disable CheckNamespace

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsChartSandbox {
  public class SandBoxChartControl : BaseChartControl {
    #region Properties

    public SeriesInfo[] SeriesList { get; private set; } = new SeriesInfo[0];
    /// <summary>
    /// Work queue for frame lookups from diag_QueryCursor; it exists only while EnableInteraction
    /// is true.
    /// </summary>
    private PCQueue m_selectQueue;
    private DataTemplate m_ylabelTemplate;
    /// <summary>
    /// Pane under the cursor, set by diag_QueryCursor and read when SelectedFrame changes, so the
    /// hover and menu are drawn in that pane.
    /// </summary>
    private Pane m_currentPane;
    private Border m_seriesHover;
    private StackPanel m_menuPanel;
    private Menu m_menu;
    private ScrollViewer m_container;

    public SandBoxChartControl() { }

    /// <summary>
    /// Template parts are fetched here, so Set, RefreshHeight and the hover and menu methods depend
    /// on Load having run first.
    /// </summary>
    protected override void Load(object sender, RoutedEventArgs args) {
      base.Load(sender, args);
      m_menuPanel = Template?.FindName("MenuPanel", this) as StackPanel;
      m_menu      = Template?.FindName("Menu", this) as Menu;
      m_seriesHover   = Template?.FindName("PART_SeriesHoverBorder", this) as Border;
      m_ylabelTemplate = FindResource("axisYLabelDataTemplate") as DataTemplate;
      m_container = Template?.FindName("ChartScroll", this) as ScrollViewer;

      // Each handler is removed before it is added, so running Load again does not attach it
      // twice.
      ChartControl.MouseMove -= ChartControlOnMouseMove;
      ChartControl.MouseMove += ChartControlOnMouseMove;
      ChartControl.LostFocus  -= ChartControl_LostFocus;
      ChartControl.LostFocus  += ChartControl_LostFocus;
      ChartControl.MouseLeave -= ChartControl_MouseLeave;
      ChartControl.MouseLeave += ChartControl_MouseLeave;
      ChartControl.MouseDown  -= ChartControlOnMouseDown;
      ChartControl.MouseDown  += ChartControlOnMouseDown;
      ChartControl.MouseLeave -= ChartControlOnMouseLeave;
      ChartControl.MouseLeave += ChartControlOnMouseLeave;
      ChartControl.CustomDrawCrosshair += ChartControl_CustomDrawCrosshair;
      m_container.SizeChanged -= container_SizeChanged;
      m_container.SizeChanged += container_SizeChanged;

      ChartControl.AutoLayout    = false;
      ChartControl.SelectionMode = ElementSelectionMode.None;
      ChartControl.AnimationMode = ChartAnimationMode.None;

      var diagram = GetDiagram2D();
      if(diagram != null) {
        diagram.Scroll -= diagram_Scroll;
        diagram.Scroll += diagram_Scroll;
        diagram.Zoom -= diagram_Zoom;
        diagram.Zoom += diagram_Zoom;
      }

      InstanceOnThemeChanged();
    }

    /// <summary>
    /// Applies the theme's chart background brush to the default pane and to each pane in Panes.
    /// </summary>
    protected override void InstanceOnThemeChanged() {
      GetDiagram2D().DefaultPane.DomainBrush
          = (SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["ANALYTICS_Chart_Background"];
      foreach(Pane pane in GetDiagram2D().Panes) {
        pane.DomainBrush = (SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["ANALYTICS_Chart_Background"];
      }
    }

    /// <summary>
    /// Null means the layout is not known yet, and RefreshHeight then leaves the height unchanged.
    /// </summary>
    private bool? m_oneSeriesMode;

    public bool? OneSeriesMode {
      get => m_oneSeriesMode;
      set {
        if(value != m_oneSeriesMode) {
          m_oneSeriesMode = value;
          RefreshHeight();
        }
      }
    }

    /// <summary>
    /// Turning this on creates the select queue and attaches the diagram handlers. Turning it off
    /// detaches them, hides the hover and disposes the queue; setting the same value again does
    /// nothing.
    /// </summary>
    private bool m_enableInteraction;
    public  bool EnableInteraction {
      get => m_enableInteraction;
      set {
        if(value != m_enableInteraction) {
          m_enableInteraction = value;
          if(value) {
            m_selectQueue = new PCQueue(1);
            SubscribeInteraction(GetDiagram2D());
          }
          else {
            UnsubscribeInteraction(GetDiagram2D());
            m_selectQueue.Dispose();
            m_selectQueue = null;
          }
        }
      }
    }
    /// <summary>
    /// Set makes this true only when one time frame spans more than a minute; SetMenu and the hand
    /// cursor depend on it.
    /// </summary>
    public bool CanInteract {get; private set;}

    /// <summary>
    /// Start of the frame under the cursor, or DateTime.MinValue when no frame is selected.
    /// </summary>
    public DateTime SelectedFrame {
      get {return (DateTime)GetValue(SelectedFrameProperty);}
      set => SetValue(SelectedFrameProperty, value);
    }

    public static readonly DependencyProperty SelectedFrameProperty =
        DependencyProperty.Register("SelectedFrame", typeof(DateTime), typeof(SandBoxChartControl),
                                    new PropertyMetadata(DateTime.MinValue, OnSelectedFrameChanged));

    /// <summary>
    /// MinValue hides the hover and the menu. Any other value spans one TimeFrame from that start,
    /// at the top of the Y range, and both are drawn in the pane recorded by the last cursor query.
    /// </summary>
    private static void OnSelectedFrameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
      SandBoxChartControl chart = d as SandBoxChartControl;
      if(chart != null) {
        DateTime from = (DateTime)e.NewValue;
        if(from == DateTime.MinValue) {
          chart.HideSeriesHover();
          chart.HideMenu();
        } else {
          DateTime till = from + chart.TimeFrame.GetSpan();
          double value = chart.GetDiagram2D().AxisY.ActualWholeRange.ActualMaxValueInternal;
          SeriesPoint point1 = new SeriesPoint(from, value);
          SeriesPoint point2 = new SeriesPoint(till, value);
          chart.SetSeriesHover(point1, point2, chart.m_currentPane);
          chart.SetMenu(point1, point2, chart.m_currentPane);
        }
      }
    }

    public string NoDataText {
      get {return (string)GetValue(NoDataTextTextProperty);}
      set => SetValue(NoDataTextTextProperty, value);
    }

    public static readonly DependencyProperty NoDataTextTextProperty =
        DependencyProperty.Register("NoDataText", typeof(string), typeof(SandBoxChartControl), new PropertyMetadata(default(string)));


    public bool ChartVisible {
      get {return (bool)GetValue(ChartVisibleProperty);}
      set => SetValue(ChartVisibleProperty, value);
    }

    public static readonly DependencyProperty ChartVisibleProperty =
        DependencyProperty.Register("ChartVisible", typeof(bool), typeof(SandBoxChartControl), new PropertyMetadata(default(bool)));


    #endregion

    #region Events

    public event XYDiagram2DScrollEventHandler Scroll;

    private void OnScroll(XYDiagram2DScrollEventArgs e) { Scroll?.Invoke(this, e); }

    public event XYDiagram2DZoomEventHandler Zoom;

    private void OnZoom(XYDiagram2DZoomEventArgs e) { Zoom?.Invoke(this, e); }

    /// <summary>
    /// Explicit add/remove over a private delegate field; OnObjectSelected raises it.
    /// </summary>
    public event EventHandler<PeriodEventArgs> ObjectSelected {
      add    => m_objectSelectedEventHandler += value;
      remove => m_objectSelectedEventHandler -= value;
    }

    private EventHandler<PeriodEventArgs> m_objectSelectedEventHandler;

    private void OnObjectSelected(DateTimeEx from, DateTimeEx to, TimeFrame target) {
      OnObjectSelected(new Period(from, to), target);
    }

    /// <summary>
    /// After the handlers have run, IsLoading is set, so diag_MouseUp ignores further clicks until
    /// IsLoading is reset.
    /// </summary>
    private void OnObjectSelected(Period period, TimeFrame target) {
      PeriodEventArgs e = new PeriodEventArgs(period, target);
      m_objectSelectedEventHandler?.Invoke(this, e);
      IsLoading = true;
    }

    public bool EnableScroll {
      get {return (bool)GetValue(EnableScrollProperty);}
      set => SetValue(EnableScrollProperty, value);
    }

    /// <summary>
    /// When scrolling is switched off, the X visual range goes back to automatic, which drops any
    /// scroll or zoom still in place.
    /// </summary>
    public static readonly DependencyProperty EnableScrollProperty =
        DependencyProperty.Register("EnableScroll", typeof(bool), typeof(SandBoxChartControl),
                                    new PropertyMetadata(false,
                                                         (o, args) => {
                                                             XYDiagram2D diag = ((SandBoxChartControl)o).GetDiagram2D();
                                                             if(!(bool)args.NewValue) {
                                                               diag.ActualAxisX.ActualVisualRange.SetAuto();
                                                             }
                                                           }
                                                        ));

    /// <summary>
    /// Copies another chart's new X range so this chart shows the same window when scrolled.
    /// </summary>
    public void SetScroll(XYDiagram2DScrollEventArgs e) {
      GetDiagram2D().AxisX.VisualRange.MinValue = e.NewXRange.MinValue;
      GetDiagram2D().AxisX.VisualRange.MaxValue =  e.NewXRange.MaxValue;
    }

    public void SetZoom(XYDiagram2DZoomEventArgs e) {
      GetDiagram2D()?.AxisX.VisualRange.SetMinMaxValues(e.NewXRange.MinValue, e.NewXRange.MaxValue);
    }

    #endregion

    /// <summary>
    /// Needs at least one series and throws InvalidOperationException for none. The first series,
    /// and any series flagged IsDefaultPane, goes in the default pane; each other series gets a new
    /// themed pane of its own. For example, three series with none flagged give the default pane
    /// plus two added panes.
    /// </summary>
    public void Set(Period range, TimeFrame frame, params SeriesInfo[] seriesParams) {
      XYDiagram2D diag = GetDiagram2D();
      List<SeriesInfo> seriesList = seriesParams.ToList();
      if(!seriesList.Any()) throw new InvalidOperationException();
      SeriesList = seriesParams;
      
      for(var i = 0; i < seriesList.Count; i++) {
        SeriesInfo si = seriesList[i];
        LineStepSeries2D series = si.Series;
        if(i == 0 || si.IsDefaultPane) {
          series.Pane = diag.DefaultPane;
          ConfigureTitle(diag.DefaultPane, si);
        } else {
          Pane pane = new Pane {
                                   EnableAxisXNavigation = false,
                                   DomainBrush =
                                       (SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme[
                                           "ANALYTICS_Chart_Background"]
                               };
          diag.Panes.Add(pane);
          series.Pane = pane;
          ConfigureTitle(pane, si);
        }
        diag.Series.Add(series);
      }

      // SetParameters must run before CanInteract is computed, because TimeFrame comes from it.
      SetParameters(range, frame);

      OneSeriesMode = seriesList.Count <= 1;
      RefreshHeight();
      CanInteract = TimeFrame.GetSpan() > TimeSpan.FromMinutes(1);
    }

    public void RemoveAllSeries() {
      ChartControl.Diagram.Series.Clear();
      ((XYDiagram2D)ChartControl.Diagram).Panes.Clear();
    }

    public void ConfigureYAxis(
        double max,
        int    labelCount,
        Func<double, string> formatter,
        bool showPercents,
        double shiftInPercents = 2
    ) {
      // A zero max is treated as 1, so the range and the label step never rest on zero.
      if(max == 0d) max = 1d;
      // Whole-number values get at most one label per unit; max 3 with labelCount 5 gives
      // labelCount 3, so the step is 1.
      if(labelCount > max && !showPercents) {
        labelCount = (int)max;
      }
      // Pads the range by shiftInPercents of max on both sides; max 10 with the default of 2 gives
      // -0.2 to 10.2.
      double shift = max * (shiftInPercents*0.01);
      double minLimit = -shift;
      double maxLimit = max + shift;
      XYDiagram2D diag = GetDiagram2D();

      diag.ActualAxisY.WholeRange = new Range {
                                                  MinValue         = minLimit,
                                                  MaxValue         = maxLimit,
                                                  AutoSideMargins  = false,
                                                  SideMarginsValue = 0,
                                              };
      // The actual whole range and the visual range are set to the same limits, so the axis shows
      // exactly the padded range.
      diag.ActualAxisY.ActualWholeRange.SetMinMaxValues(diag.AxisY.WholeRange.MinValue,
                                                        diag.AxisY.WholeRange.MaxValue);
      diag.AxisY.VisualRange = new Range {
                                             MinValue = diag.AxisY.WholeRange.MinValue,
                                             MaxValue = diag.AxisY.WholeRange.MaxValue
                                         };

      List<Tuple<double, string>> labels = new List<Tuple<double, string>>();
      // Labels start at zero, because minLimit + shift is 0. With max 10 and labelCount 4, the
      // step Math.Ceiling(2.5) = 3 gives labels 0, 3, 6 and 9. At max 1 or less the step is not
      // rounded, so max 0.5 with 5 labels steps by 0.1.
      var pos = minLimit + shift;
      while(pos <= max) {
        labels.Add(Tuple.Create(pos, formatter(pos)));
        if(max > 1) {
          pos += Math.Ceiling(max / labelCount);
        } else {
          pos += max / labelCount;
        }
      }

      diag.AxisY.CustomLabelItemsSource = labels;
      diag.AxisY.CustomLabelItemTemplate = m_ylabelTemplate;
    }

    #region Handlers

    private void diag_MouseMove(object sender, MouseEventArgs e) {
    }

    /// <summary>
    /// Runs only while interaction is on and a range is set, and not while the left button is held
    /// down. Outside a pane the cursor is an arrow and the selection is cleared. Inside a pane it
    /// records the pane and the date under the pointer, and shows a hand when CanInteract is true.
    /// </summary>
    private void diag_QueryCursor(object sender, QueryCursorEventArgs e) {
      if(EnableInteraction) {
        if(Range == null) {
          return;
        }
        if(Mouse.LeftButton == MouseButtonState.Pressed) {
          return;
        }
        ChartHitInfo hitInfo = ChartControl.CalcHitInfo(e.GetPosition(ChartControl));
        if(hitInfo != null) {
          DateTime arg = DateTime.MinValue;
          m_currentPane = null;
          e.Cursor = Cursors.Arrow;
          if(hitInfo.InPane) {
            arg           = GetDiagram2D().PointToDiagram(e.GetPosition(ChartControl)).DateTimeArgument;
            m_currentPane = hitInfo.Pane;
            if(CanInteract) {
              e.Cursor = Cursors.Hand;
            }
          }
          // The frame start is computed on the queue and posted back to the UI thread, because
          // SelectedFrame is a dependency property.
          m_selectQueue?.Enqueue(() => {
            if(arg != DateTime.MinValue) {
              var ticks = TimeFrame.GetSpan().Ticks;
              // Both are taken as local time: the axis holds local dates, while DateTimeEx.Ticks are UTC.
              var shifted = arg.Ticks - Range.Begin.LocalDateTime.Ticks;
              // Snaps the date to the start of its frame by integer division. With a one-hour
              // frame and a range starting at 10:00, a pointer at 12:37 gives 2h37m, which becomes
              // 2h, so the frame starts at 12:00.
              var ph = Range.Begin + TimeSpan.FromTicks(shifted / ticks * ticks);
              
              Framework.UI.PostNormal(() => SelectedFrame = (DateTime)ph);
            } else {
              Framework.UI.PostNormal(() => SelectedFrame = DateTime.MinValue);
            }
          }, CancellationToken.None);
        }
      }
    }

    /// <summary>
    /// A click with Control held, or while a selection is still loading, does nothing, and neither
    /// does a click with a day time frame. Otherwise it selects the hovered frame, using the first
    /// timeframe offered for that span as the target, so at least one must be offered.
    /// </summary>
    private void diag_MouseUp(object sender, MouseButtonEventArgs e) {
      if(Keyboard.Modifiers == ModifierKeys.Control || IsLoading) {
        return;
      }
      if(TimeFrame.Value == DatePart.Day) {
        return;
      }
      if(SelectedFrame != DateTime.MinValue) {
        DateTimeEx begin = SelectedFrame;
        DateTimeEx end = begin + TimeFrame.GetSpan();
        TimeFrame target = TimeFrame.GetPossibleTimeframesForRange(begin, end).First();
        OnObjectSelected(begin, end, target);
      }
    }

    private void diag_LostFocus(object sender, RoutedEventArgs e) {
      SelectedFrame = DateTime.MinValue;
    }

    /// <summary>
    /// The selection is kept while the pointer moves from the chart onto the menu, so the menu
    /// stays usable.
    /// </summary>
    private void diag_MouseLeave(object sender, MouseEventArgs e) {
      if(m_menu.IsMouseOver) {return;}
      SelectedFrame = DateTime.MinValue;
    }

    private void Menu_MouseLeave(object sender, MouseEventArgs e) {
        SelectedFrame = DateTime.MinValue;
    }

    private void ChartControl_LostFocus(object sender, RoutedEventArgs e) { }

    private void ChartControl_MouseLeave(object sender, MouseEventArgs e) { }

    private void ChartControlOnMouseLeave(object sender, MouseEventArgs e) { }

    private void ChartControlOnMouseDown(object sender, MouseButtonEventArgs e) {
      
    }

    private void ChartControlOnMouseMove(object sender, MouseEventArgs e) {
      
    }

    /// <summary>
    /// Hides crosshair labels for points whose value is NaN or negative.
    /// </summary>
    private void ChartControl_CustomDrawCrosshair(object sender, CustomDrawCrosshairEventArgs e) {
      foreach(CrosshairElementGroup group in e.CrosshairElementGroups) {
        foreach(CrosshairElement element in group.CrosshairElements) {
          element.Visible = !double.IsNaN(element.SeriesPoint.Value) && element.SeriesPoint.Value>= 0;
        }
      }
    }

    /// <summary>
    /// The height depends on the scroll viewer's current height, so it is worked out again on each
    /// resize.
    /// </summary>
    private void container_SizeChanged(object sender, SizeChangedEventArgs e) { RefreshHeight(); }

    private void diagram_Scroll(object sender, XYDiagram2DScrollEventArgs e) {
      OnScroll(e);
    }

    private void diagram_Zoom(object sender, XYDiagram2DZoomEventArgs e) {
      OnZoom(e);
    }
    #endregion

    #region Implementation

    #region Series

    /// <summary>
    /// A binding in Title takes priority over TitleStr. With neither set, the pane's title is
    /// removed.
    /// </summary>
    private void ConfigureTitle(Pane pane, SeriesInfo si) {
      if(si.Title == null && string.IsNullOrWhiteSpace(si.TitleStr)) {
        pane.Title = null;
        return;
      }
      if(pane.Title == null) pane.Title = CreatePaneTitle();
      
      if(si.Title != null)
        pane.Title.SetBinding(TitleBase.ContentProperty, si.Title);
      else if(!string.IsNullOrWhiteSpace(si.TitleStr))
        pane.Title.Content = si.TitleStr;
    }

    private PaneTitle CreatePaneTitle() {
      PaneTitle title = new PaneTitle {
        Style = Application.Current.FindResource("PaneTitleStyle") as Style
      };
      return title;
    }

    /// <summary>
    /// Detaches first, so enabling twice does not add the handlers twice.
    /// </summary>
    private void SubscribeInteraction(XYDiagram2D diag) {
      UnsubscribeInteraction(diag);
      diag.MouseMove        += diag_MouseMove;
      diag.MouseUp          += diag_MouseUp;
      diag.MouseLeave       += diag_MouseLeave;
      diag.LostFocus        += diag_LostFocus;
      diag.QueryCursor      += diag_QueryCursor;
    }

    private void UnsubscribeInteraction(XYDiagram2D diag) {
      diag.MouseMove        -= diag_MouseMove;
      diag.MouseUp          -= diag_MouseUp;
      diag.MouseLeave       -= diag_MouseLeave;
      diag.LostFocus        -= diag_LostFocus;
      diag.QueryCursor      -= diag_QueryCursor;
      HideSeriesHover();
    }

    /// <summary>
    /// The menu panel is kept as tall as the chart so the menu can be placed anywhere over it.
    /// </summary>
    private void SetHeight(double value) {
      ChartControl.Height = value;
      m_menuPanel.Height  = value;
    }

    /// <summary>
    /// One series fills the viewer. Otherwise each pane gets 200 px, counting the default pane as
    /// one more than Panes: two added panes give 600 px, and if the viewer is 450 px tall the chart
    /// becomes 600 px and scrolls.
    /// </summary>
    private void RefreshHeight() {
      if(OneSeriesMode == null) {
        return;
      }
      if(OneSeriesMode == true) {
        SetHeight(m_container.ActualHeight);
      }
      else {
        var paneHeight = 200;
        var panesHeight = (GetDiagram2D().Panes.Count + 1) * paneHeight;
        var minHeight = m_container.ActualHeight;
        var max = panesHeight > minHeight ? panesHeight : minHeight;
        SetHeight(max);
      }
    }
    #endregion

    /// <summary>
    /// The default pane is replaced when isDefault is true; otherwise a new pane is added. Range
    /// stops -1, .001 and 1 color segments near zero apart from those above it, using Palette.
    /// </summary>
    private void CreateSeries(string title, List<ValueArgumentPoint> points, bool isDefault, bool isScroll) {
      XYDiagram2D diagram = (XYDiagram2D)ChartControl.Diagram;
      Pane pane = new Pane { 
                             AxisXScrollBarOptions = new ScrollBarOptions { Visible = isScroll},
                             DomainBrush = (SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["ANALYTICS_Chart_Background"], 
                             Title = new PaneTitle { Content = title, Style = Application.Current.FindResource("PaneTitleStyle") as Style } 
                           };
      if(isDefault) diagram.DefaultPane = pane;
      else diagram.Panes.Add(pane);

      LineStepSeries2D series = new LineStepSeries2D {
                                                    Pane                = pane,
                                                    ArgumentScaleType   = ScaleType.DateTime,
                                                    ValueScaleType      = ScaleType.Numerical,
                                                    ShowInLegend        = false,
                                                    ToolTipEnabled      = false,
                                                    CrosshairLabelPattern = "Load: {V:p}",
                                                    SegmentColorizer = new RangeSegmentColorizer {
                                                                                                   RangeStops = new DoubleCollection(new[] { -1, .001, 1 }),
                                                                                                   Palette = Palette
                                                                                                 },
                                                    PointOptions = new PointOptions {
                                                                                      ArgumentNumericOptions = new NumericOptions {
                                                                                                                                    Format = NumericFormat.Percent,
                                                                                                                                    Precision = 2
                                                                                                                                  }
                                                                                    }
                                                  };
      // Negative values are drawn as zero.
      foreach(var p in points) series.Points.Add(new SeriesPoint((DateTime)p.Argument, p.Value>0?p.Value:0));
      // Adds one more point one frame after the last, so the final step is drawn to the end of its
      // frame; points must not be empty, because Last throws on an empty list.
      var lastPoint = points.Last();
      series.Points.Add(new SeriesPoint((DateTime)(lastPoint.Argument + TimeFrame.GetSpan()),
                                        lastPoint.Value > 0 ? lastPoint.Value : 0));
      diagram.Series.Add(series);
    }

    #region SeriesHover

    /// <summary>
    /// point1 marks the top-left corner (frame start, top of the range) and point2 the bottom-right
    /// (frame end, value 0). Both are clamped to the pane bounds and the border is inset by 1–2 px.
    /// If nothing remains after that, the hover is hidden.
    /// </summary>
    private void SetSeriesHover(SeriesPoint point1, SeriesPoint point2, Pane pane) {
      if(m_seriesHover == null || point1 == null || point2 == null || pane == null) return;
      XYDiagram2D diag = (XYDiagram2D)ChartControl.Diagram;
      Point dPoint1 = diag.DiagramToPoint(point1.Argument, point1.Value, diag.AxisX, diag.AxisY, pane).Point;
      Point dPoint2 = diag.DiagramToPoint(point2.Argument, 0, diag.AxisX, diag.AxisY, pane).Point;
      Rect bounds = pane.GetBounds();
      if(dPoint1.X < bounds.X) dPoint1.X = bounds.X;
      if(dPoint1.Y < bounds.Y) dPoint1.Y = bounds.Y;
      if(dPoint2.X > bounds.Right) dPoint2.X = bounds.Right;
      if(dPoint2.Y > bounds.Bottom) dPoint2.Y = bounds.Bottom;
      double width = dPoint2.X - dPoint1.X - 2;
      double height = dPoint2.Y - dPoint1.Y - 2;
      if(width <= 0 || height <= 0) {
        HideSeriesHover();
      } else {
        m_seriesHover.Width  = width;
        m_seriesHover.Height = height;
        m_seriesHover.Visibility = Visibility.Visible;
        Canvas.SetLeft(m_seriesHover, dPoint1.X + 1);
        Canvas.SetTop(m_seriesHover, dPoint1.Y + 2);
      }
    }

    private void HideSeriesHover() {
      if(m_seriesHover != null) {
          m_seriesHover.Visibility = Visibility.Hidden;
      }
    }
    #endregion

    #region Menu

    /// <summary>
    /// Nothing is shown outside a pane or when frames are too short to interact with. The panel is
    /// placed at the top-right corner of the frame. The first menu item's children are rebuilt on
    /// each call, one per timeframe offered for the span, each tagged with the period and that
    /// timeframe.
    /// </summary>
    private void SetMenu(SeriesPoint point1, SeriesPoint point2, Pane pane) {
      if(pane == null) {
        return;
      }
      if(!CanInteract) {
        return;
      }
      XYDiagram2D diagram = GetDiagram2D();
      m_menuPanel.Visibility = Visibility.Visible;
      Point p = diagram.DiagramToPoint(point2.Argument, diagram.AxisY.ActualVisualRange.ActualMaxValueInternal,
                                       diagram.AxisX, diagram.AxisY, pane).Point;
      Canvas.SetLeft(m_menuPanel, p.X);
      Canvas.SetTop(m_menuPanel, p.Y);
      DateTimeEx from = (DateTimeEx)point1.DateTimeArgument;
      DateTimeEx till = (DateTimeEx)point2.DateTimeArgument;
      List<TimeFrame> frames = TimeFrame.GetPossibleTimeframesForRange(from, till).ToList();
      Period period = new Period(from, till);
      MenuItem item = (MenuItem)m_menu.Items[0];
      // Leaving the submenu clears the selection. The handler is removed before it is added, so it
      // is attached only once.
      item.MouseLeave -= Menu_MouseLeave;
      item.MouseLeave += Menu_MouseLeave;
      item.Items.Clear();
      foreach(TimeFrame frame in frames) {
        string name = string.Format(Properties.Resources.text_Format_GoToTimeframe, frame.Localize());
        Tuple<Period, TimeFrame> tag = Tuple.Create(period, frame);
        MenuItem newItem = new MenuItem {Tag = tag, Header = name};
        newItem.Click += MenuItemClick;
        item.Items.Add(newItem);
      }
    }

    /// <summary>
    /// Reverses SetMenu: it detaches the leave handler, drops the generated items and hides the
    /// panel.
    /// </summary>
    private void HideMenu() {
      MenuItem item = (MenuItem)m_menu.Items[0];
      item.MouseLeave -= Menu_MouseLeave;
      item.Items.Clear();
      m_menuPanel.Visibility = Visibility.Hidden;
    }

    /// <summary>
    /// The tag set in SetMenu carries both the period and the target timeframe for ObjectSelected.
    /// </summary>
    private void MenuItemClick(object sender, EventArgs e) {
      var tag = (Tuple<Period, TimeFrame>)((MenuItem)sender).Tag;
      OnObjectSelected(tag.Item1, tag.Item2);
    }

    #endregion

    #endregion
  }
}
