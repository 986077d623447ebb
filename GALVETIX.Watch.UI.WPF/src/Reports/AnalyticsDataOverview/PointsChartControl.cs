/*
 * Draws a step chart of time-bucketed values and lets the user drill into a shorter time frame.
 * RefreshData copies Items into the step series and fits both axes; UpdateUsageSeries attaches the
 * mouse handlers only while Items is non-empty. When the pointer moves over a step, a hover
 * rectangle and a menu of finer time frames appear for it. A click with no drag between press and
 * release, or a menu entry, raises ObjectSelected with the step's period and a target time frame.
 * IsLoading blocks further clicks until something resets it.
 */
using DevExpress.Xpf.Charts;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Helpers;
using GALVETIX.Watch.Objects.Commands.Reports;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsDataOverview
{
  public class PointsChartControl : BaseChartControl
  {
    public static readonly DependencyProperty UsagePointsProperty =
      DependencyProperty.Register("UsagePoints", typeof(List<ValueArgumentPoint>), typeof(PointsChartControl), new PropertyMetadata(null));

    public static readonly DependencyProperty UsageConnectsPointsProperty =
      DependencyProperty.Register("UsageConnectsPoints", typeof(List<ValueArgumentPoint>), typeof(PointsChartControl), new PropertyMetadata(null));

    /// <summary>
    /// Any change of the value resets the visible X range to the whole X range, so the view returns
    /// to the full period.
    /// </summary>
    public static readonly DependencyProperty EnableScrollProperty = DependencyProperty.Register(
      "EnableScroll", typeof(bool), typeof(PointsChartControl), new PropertyMetadata(false, (o, args) =>
      {
        PointsChartControl control = (PointsChartControl)o;
        control.m_diagram.ActualAxisX.VisualRange = new Range
        {
          MinValue = control.m_diagram.AxisX.WholeRange.MinValue,
          MaxValue = control.m_diagram.AxisX.WholeRange.MaxValue,
        };
      }));

    /// <summary>
    /// The point whose menu was last shown. While the pointer stays on it, mouse moves do no work;
    /// null means no menu is tied to a point.
    /// </summary>
    private SeriesPoint m_nearestPoint = null;

    private XYDiagram2D m_diagram;

    private Border m_seriesHover;

    public ObservableCollection<Tuple<double, string>> YLabels { get; set; } = new ObservableCollection<Tuple<double, string>>();

    private List<ValueArgumentPoint> m_items;

    EventHandler<PeriodEventArgs> m_objectSelectedEventHandler;

    #region Ctors

    /// <summary>
    /// All three lists start empty rather than null, so RefreshData can run from Load before any
    /// data is supplied.
    /// </summary>
    public PointsChartControl(Binding header) : base(header)
    {
      Items = new List<ValueArgumentPoint>();
      UsagePoints = new List<ValueArgumentPoint>();
      UsageConnectsPoints = new List<ValueArgumentPoint>();
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Locates the template parts and the diagram that the mouse handlers and SetRange use, then
    /// draws any data already set.
    /// </summary>
    protected override void Load(object sender, RoutedEventArgs args)
    {
      base.Load(sender, args);

      MenuItemCmd = CommandHelper.Instance.NewCmd(MenuItemClick);
      m_diagram = (XYDiagram2D)ChartControl.Diagram;
      VisualHelper.FindChild<DomainPanel>(m_diagram).Cursor = Cursors.Hand;

      UsageSeries = Template?.FindName("PART_UsageSeries", this) as LineStepSeries2D;
      MenuPanel = Template?.FindName("PART_MenuPanel", this) as StackPanel;
      Menu = Template?.FindName("PART_Menu", this) as System.Windows.Controls.Menu;
      m_seriesHover = Template?.FindName("PART_SeriesHoverBorder", this) as Border;

      if (Items != null)
      {
        RefreshData();
      }
    }

    #endregion

    public LineStepSeries2D UsageSeries { get; set; }

    public StackPanel MenuPanel { get; set; }

    public System.Windows.Controls.Menu Menu { get; set; }

    public TimeFrame TimeFrame { get; set; }


    /// <summary>
    /// Setting the list also sets the empty flag, which is true when the new list has no items.
    /// </summary>
    public List<ValueArgumentPoint> Items
    {
      get => m_items;
      set
      {
        m_items = value;
        SetValue(EmptuItemsProperty, !m_items.Any());
      }
    }

    public event EventHandler<PeriodEventArgs> ObjectSelected
    {
      add => m_objectSelectedEventHandler += value;
      remove => m_objectSelectedEventHandler -= value;
    }

    public ICommand MenuItemCmd { get; set; }

    public List<ValueArgumentPoint> UsagePoints
    {
      get { return (List<ValueArgumentPoint>)GetValue(UsagePointsProperty); }
      set
      {
        SetValue(UsagePointsProperty, value);
      }
    }

    public List<ValueArgumentPoint> UsageConnectsPoints
    {
      get { return (List<ValueArgumentPoint>)GetValue(UsageConnectsPointsProperty); }
      set
      {
        SetValue(UsageConnectsPointsProperty, value);
      }
    }

    public bool EnableScroll
    {
      get { return (bool)GetValue(EnableScrollProperty); }
      set { SetValue(EnableScrollProperty, value); }
    }

    #region Methods

    public void RefreshData()
    {
      // Items is dereferenced without a null check, so RefreshData needs a non-null Items. An
      // empty list clears the series and detaches the mouse handlers, but leaves the ranges in
      // place.
      if (ChartControl == null)
      {
        return;
      }

      UpdateUsageSeries();

      if (!Items.Any())
      {
        return;
      }

      SetRange();
    }

    /// <summary>
    /// Clears only the drawn points; Items, the axis ranges and the mouse handlers stay as they
    /// are.
    /// </summary>
    public void RemoveAllSeries()
    {
      if (UsageSeries?.Points != null)
      {
        UsageSeries.Points.Clear();
      }
    }

    #region Handlers

    /// <summary>
    /// A leave event whose position still hits the diagram keeps the hover and the menu; otherwise
    /// both are hidden and the remembered point is dropped.
    /// </summary>
    private void ChartControlOnMouseLeave(object sender, MouseEventArgs e)
    {
      ChartControl chart = ChartControl;
      var hit = chart.CalcHitInfo(e.GetPosition(chart));

      if (hit.Diagram != null)
      {
        return;
      }

      HideSeriesHover();

      m_nearestPoint = null;
      MenuPanel.Visibility = Visibility.Hidden;
    }

    /// <summary>
    /// With Ctrl held, moves are ignored. Outside the diagram only the hover is hidden, and the
    /// menu stays. A point hit directly wins; otherwise the nearest point at or left of the pointer
    /// is taken, so the whole width of a step belongs to that step.
    /// </summary>
    private void ChartControlOnMouseMove(object sender, MouseEventArgs e)
    {
      if (Keyboard.Modifiers == ModifierKeys.Control)
      {
        return;
      }

      ChartControl chart = (ChartControl)sender;
      var hit = chart.CalcHitInfo(e.GetPosition(chart));

      if (!hit.InDiagram)
      {
        HideSeriesHover();

        return;
      }

      SeriesPoint point = null;
      SeriesPoint nextPoint = null;


      if (hit?.SeriesPoint != null)
      {
        point = hit.SeriesPoint;
        // The next point gives the right edge of the step. The last point has no next point, so it
        // gets neither hover nor menu.
        int nextIndex = UsageSeries.Points.IndexOf(point);
        if (nextIndex != UsageSeries.Points.Count - 1)
        {
          nextPoint = UsageSeries.Points[nextIndex + 1];
        }
      }
      else
      {
        int? index = GetIndexNearestPoint(e);

        if (index != null)
        {
          point = UsageSeries.Points[index.Value];

          if (index != UsageSeries.Points.Count - 1)
          {
            nextPoint = UsageSeries.Points[index.Value + 1];
          }
        }
      }

      if (m_nearestPoint != null && m_nearestPoint == point)
      {
        return;
      }

      SetSeriesHover(point, nextPoint);

      // A step needs a right edge and a nonzero height to offer a menu. The menu is hidden unless
      // the pointer is over it, so moving from the step onto the menu keeps it open.
      if (point == null || nextPoint == null || point.Value == 0)
      {
        m_nearestPoint = null;

        if (!MenuPanel.IsMouseOver)
        {
          MenuPanel.Visibility = Visibility.Hidden;
        }

        return;
      }

      m_nearestPoint = point;
      SetMenu(point, nextPoint);
    }

    private void HideSeriesHover()
    {
      if (m_seriesHover == null)
      {
        return;
      }

      m_seriesHover.Visibility = Visibility.Hidden;
    }

    /// <summary>
    /// Covers the area under one step: from the point's top-left to the next point's argument at
    /// value zero. Both corners are clamped to the pane, then inset by one pixel at the left and
    /// two at the top. Example: corners (50,20) and (90,200) give width 38, height 178, placed at
    /// left 51, top 22. An empty or negative size hides the rectangle.
    /// </summary>
    private void SetSeriesHover(SeriesPoint point, SeriesPoint point2)
    {
      if (m_seriesHover == null || point == null || point2 == null)
      {
        return;
      }

      Point screenPoint1 = m_diagram.DiagramToPoint(point.Argument, point.Value, m_diagram.AxisX, m_diagram.AxisY).Point;
      Point screenPoint2 = m_diagram.DiagramToPoint(point2.Argument, 0.0, m_diagram.AxisX, m_diagram.AxisY).Point;

      Rect bounds = m_diagram.DefaultPane.GetBounds();

      if (screenPoint1.X < bounds.X)
      {
        screenPoint1.X = bounds.X;
      }

      if (screenPoint1.Y < bounds.Y)
      {
        screenPoint1.Y = bounds.Y;
      }

      if (screenPoint2.X > bounds.Right)
      {
        screenPoint2.X = bounds.Right;
      }

      if (screenPoint2.Y > bounds.Bottom)
      {
        screenPoint2.Y = bounds.Bottom;
      }

      double width = screenPoint2.X - screenPoint1.X - 2;
      double height = screenPoint2.Y - screenPoint1.Y - 2;

      if (width <= 0 || height <= 0)
      {
        HideSeriesHover();
        return;
      }

      m_seriesHover.Width = width;
      m_seriesHover.Height = height;

      m_seriesHover.Visibility = Visibility.Visible;

      Canvas.SetLeft(m_seriesHover, screenPoint1.X + 1);
      Canvas.SetTop(m_seriesHover, screenPoint1.Y + 2);
    }

    /// <summary>
    /// Fills the first item of Menu, which must be a MenuItem, with one entry for each time frame
    /// that fits the step's period [start, start + span]. Each entry carries its period and frame
    /// in Tag and passes itself as CommandParameter, so MenuItemClick can read them back.
    /// </summary>
    private void SetMenu(SeriesPoint point, SeriesPoint nextPoint)
    {

      DateTime start = point.DateTimeArgument;

      DateTime end = start + TimeFrame.GetSpan();

      List<TimeFrame> frames = TimeFrame.GetPossibleTimeframesForRange(start, end).ToList();

      Period period = new Period(start, end);

      MenuItem rootMenuItem = (MenuItem)Menu.Items[0];

      rootMenuItem.Items.Clear();

      foreach (TimeFrame timeFrame in frames)
      {
        string text = string.Format(Properties.Resources.text_Format_GoToTimeframe, timeFrame.Localize());

        Tuple<Period, TimeFrame> tag = Tuple.Create(period, timeFrame);

        MenuItem menuItem = new MenuItem
        {
          Tag = tag,
          Header = text,
          Command = MenuItemCmd
        };

        menuItem.CommandParameter = menuItem;

        rootMenuItem.Items.Add(menuItem);
      }

      // With no frames to offer, the panel is neither moved nor shown.
      if (rootMenuItem.Items.Count <= 0)
      {
        return;
      }


      Point bottomLeftDiagramPoint = m_diagram.DiagramToPoint(point.Argument, 0.0, m_diagram.AxisX, m_diagram.AxisY).Point;
      Point topRightDiagramPoint = m_diagram.DiagramToPoint(nextPoint.Argument, nextPoint.Value, m_diagram.AxisX, m_diagram.AxisY).Point;
      Point topLeftDiagramPoint = m_diagram.DiagramToPoint(point.Argument, point.Value, m_diagram.AxisX, m_diagram.AxisY).Point;

      // The panel's left edge sits at the step's right edge, and its top sits at the step's top.
      Canvas.SetLeft(MenuPanel, topRightDiagramPoint.X);
      Canvas.SetTop(MenuPanel, topLeftDiagramPoint.Y);

      Size menuSize = Menu.DesiredSize;

      // The menu's Tag holds its vertical alignment: Bottom when the step is taller than the menu,
      // otherwise Top.
      if (bottomLeftDiagramPoint.Y - topLeftDiagramPoint.Y > menuSize.Height)
      {
        Menu.SetValue(TagProperty, VerticalAlignment.Bottom);
      }
      else
      {
        Menu.SetValue(TagProperty, VerticalAlignment.Top);
      }

      // DesiredSize can change once the new entries are laid out, so the alignment is worked out
      // again on the next LayoutUpdated. The handler then removes itself, so it runs once.
      EventHandler menuLayoutHandler = null;
      void layoutHandler(object sender, EventArgs args)
      {
        MenuPanel.LayoutUpdated -= menuLayoutHandler;

        Size dSize = Menu.DesiredSize;

        if (bottomLeftDiagramPoint.Y - topLeftDiagramPoint.Y > dSize.Height)
        {
          Menu.SetValue(TagProperty, VerticalAlignment.Bottom);
        }
        else
        {
          Menu.SetValue(TagProperty, VerticalAlignment.Top);
        }
      }
      menuLayoutHandler = layoutHandler;

      MenuPanel.LayoutUpdated -= menuLayoutHandler;
      MenuPanel.LayoutUpdated += layoutHandler;

      MenuPanel.Visibility = Visibility.Visible;
    }

    /// <summary>
    /// Returns the index of the item whose screen X is closest to the pointer without being right
    /// of it. If every item lies right of the pointer, the index stays 0. UpdateUsageSeries adds
    /// one series point per item, in order, so the index also fits UsageSeries.Points.
    /// </summary>
    private int? GetIndexNearestPoint(MouseEventArgs e)
    {
      Point mousePoint = e.GetPosition(ChartControl);

      double minimalDistance = double.MaxValue;

      int index = 0;

      for (int i = 0; i < Items.Count; i++)
      {
        ValueArgumentPoint item = Items[i];

        ControlCoordinates pointPosition = m_diagram.DiagramToPoint(item.Argument, item.Value, m_diagram.AxisX, m_diagram.AxisY);

        if (pointPosition.Point.X > mousePoint.X)
        {
          continue;
        }

        if (mousePoint.X - pointPosition.Point.X < minimalDistance)
        {
          minimalDistance = mousePoint.X - pointPosition.Point.X;
          index = i;
        }
      }

      ValueArgumentPoint nearestPoint = Items[index];
      ControlCoordinates nearestPointPosition =
        m_diagram.DiagramToPoint(nearestPoint.Argument, nearestPoint.Value, m_diagram.AxisX, m_diagram.AxisY);

      return index;
    }

    private Point? m_clickStart = null;

    /// <summary>
    /// Records the press position only for a plain left press inside the diagram while not loading.
    /// Any other press leaves it null, so the matching release is not taken as a click.
    /// </summary>
    private void ChartControlOnMouseDown(object sender, MouseButtonEventArgs e)
    {
      m_clickStart = null;

      if (Keyboard.Modifiers == ModifierKeys.Control || IsLoading)
      {
        return;
      }

      if (e.ChangedButton != MouseButton.Left)
      {
        return;
      }

      var chart = (ChartControl)sender;
      var hit = chart.CalcHitInfo(e.GetPosition(chart));
      
      if (!hit.InDiagram)
      {
        return;
      }

      m_clickStart = e.GetPosition(this);
    }


    /// <summary>
    /// A right release opens the time-frame submenu. A left release counts as a click only if the
    /// position equals the recorded press position exactly, so any drag cancels it.
    /// </summary>
    private void ChartControlOnMouseUp(object sender, MouseButtonEventArgs e)
    {
      if (Keyboard.Modifiers == ModifierKeys.Control || IsLoading)
      {
        return;
      }

      if (e.ChangedButton == MouseButton.Right)
      {
        MenuItem rootMenuItem = (Menu?.Items[0] as MenuItem);

        if (rootMenuItem != null)
        {
          rootMenuItem.IsSubmenuOpen = true;
        }

        return;
      }

      if (e.ChangedButton != MouseButton.Left || m_clickStart != e.GetPosition(this))
      {
        return;
      }

      var hit = ChartControl.CalcHitInfo(e.GetPosition(ChartControl));
      SeriesPoint point = hit?.SeriesPoint;

      if (hit?.SeriesPoint == null)
      {
        int? index = GetIndexNearestPoint(e);
        
        if (index == null)
        {
          return;
        }
        
        point = UsageSeries.Points[index.Value];
      }
      
      // IsLoading is set before the event is raised, so clicks are ignored until it is reset.
      IsLoading = true;

      ForwardClick(point);
    }

    #endregion

    /// <summary>
    /// A value of -1 is drawn as 0.
    /// </summary>
    private static SeriesPoint NormalizePoint(ValueArgumentPoint point)
    {
      return point.Value == -1
        ? new SeriesPoint((DateTime)point.Argument, 0)
        : new SeriesPoint((DateTime)point.Argument, point.Value);
    }

    /// <summary>
    /// Rebuilds the series from Items. Handlers are removed before they are added, so repeated
    /// refreshes leave each handler attached once.
    /// </summary>
    private void UpdateUsageSeries()
    {
      UsageSeries.Points.Clear();

      IList<ValueArgumentPoint> usagePoints = Items ?? Items.ToList();

      foreach (ValueArgumentPoint item in usagePoints)
      {
        UsageSeries.Points.Add(NormalizePoint(item));

        // The last item gets a closing point one time frame later with the same value, so its step
        // has a width. An item of -1 gets none.
        if (item == usagePoints.Last() && item.Value != -1)
        {
          UsageSeries.Points.Add(new SeriesPoint((DateTime)(item.Argument + TimeFrame.GetSpan()), item.Value));
        }
      }

      if (Items.Any())
      {
        ChartControl.MouseMove -= ChartControlOnMouseMove;
        ChartControl.MouseMove += ChartControlOnMouseMove;

        ChartControl.MouseDown -= ChartControlOnMouseDown;
        ChartControl.MouseDown += ChartControlOnMouseDown;

        ChartControl.MouseUp -= ChartControlOnMouseUp;
        ChartControl.MouseUp += ChartControlOnMouseUp;

        ChartControl.MouseLeave -= ChartControlOnMouseLeave;
        ChartControl.MouseLeave += ChartControlOnMouseLeave;
      }
      else
      {
        ChartControl.MouseMove -= ChartControlOnMouseMove;
        ChartControl.MouseDown -= ChartControlOnMouseDown;
        ChartControl.MouseUp -= ChartControlOnMouseUp;
        ChartControl.MouseLeave -= ChartControlOnMouseLeave;
      }
    }

    /// <summary>
    /// The Y axis runs from 0 to the largest value, with labels at quarter steps shown as
    /// percentages to two decimals. For example, a maximum of 0.8 gives labels at 0, 0.2, 0.4, 0.6
    /// and 0.8. A maximum of 0 gives no labels.
    /// </summary>
    protected override void SetRange()
    {
      var diagram2D = (XYDiagram2D)ChartControl.Diagram;

      YLabels.Clear();

      double minValue = 0;
      double maxValue = Items.Max(x => x.Value);

      if (minValue != maxValue)
      {
        for (double n = minValue; n <= maxValue; n += (maxValue - minValue) / 4)
        {
          YLabels.Add(Tuple.Create(n, n.ToString("P2")));
        }
      }

      diagram2D.AxisY.WholeRange = new Range
      {
        MinValue = minValue,
        MaxValue = maxValue
      };

      diagram2D.ActualAxisY.ActualWholeRange.SetMinMaxValues(diagram2D.AxisY.WholeRange.MinValue,
                                                             diagram2D.AxisY.WholeRange.MaxValue);

      diagram2D.AxisY.VisualRange = new Range
      {
        MinValue = diagram2D.AxisY.WholeRange.MinValue,
        MaxValue = diagram2D.AxisY.WholeRange.MaxValue
      };

      // The X axis spans the report range in local time with no side margins, so the first and
      // last steps touch the edges.
      diagram2D.AxisX.WholeRange = new Range
      {
        MinValue = Range.Begin.LocalDateTime,
        MaxValue = Range.End.LocalDateTime,
        AutoSideMargins = false
      };

      diagram2D.ActualAxisX.ActualWholeRange.SetMinMaxValues(diagram2D.AxisX.WholeRange.MinValue,
                                                             diagram2D.AxisX.WholeRange.MaxValue);
    }

    /// <summary>
    /// Text is the absolute span for the point's time bucket, followed by the value as a percentage
    /// on a new line.
    /// </summary>
    string GetTooltip(SeriesPoint point)
    {


      var frame = TimeFrame.GetAbsoluteSpan(point.DateTimeArgument);
      return $"{frame.Item1} - {frame.Item2}" +
            Environment.NewLine +

            $"Load: {point.Value:P}";
    }

    void ForwardClick(SeriesPoint point)
    {
      // At the coarsest (week) frame a plain click does nothing, so nothing will clear IsLoading:
      // it is cleared here. Drill-down is still possible from the menu.
      if (TimeFrame.Value == DatePart.Week) //Rewind disabled if timeframe is the coarsest (week)
      {
        IsLoading = false;
        return;
      }

      DateTime start = point.DateTimeArgument;

      DateTime end = start + TimeFrame.GetSpan();

      // The event carries the step's period and the first time frame offered for it, the same
      // first entry that SetMenu would list.
      var pea = new PeriodEventArgs(new Period(start, end), TimeFrame.GetPossibleTimeframesForRange(start, end).ToList().First());

      m_objectSelectedEventHandler(this, pea);
    }

    /// <summary>
    /// The parameter is the MenuItem built in SetMenu; its Tag holds the period and time frame that
    /// are sent out unchanged.
    /// </summary>
    public void MenuItemClick(object param)
    {
      var menuItem = (MenuItem)param;

      Tuple<Period, TimeFrame> tag = (Tuple<Period, TimeFrame>)menuItem.Tag;

      PeriodEventArgs pea = new PeriodEventArgs(tag.Item1, tag.Item2);

      m_objectSelectedEventHandler(this, pea);
    } 

    #endregion

  }
}
