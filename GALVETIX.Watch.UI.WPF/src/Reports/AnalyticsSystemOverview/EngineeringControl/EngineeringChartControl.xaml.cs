/*
 * Adds mouse-driven time-range selection to a DevExpress chart that the control finds by name in
 * its template. While no button is held, the range under the cursor is drawn on a hover canvas; a
 * click toggles that range in or out of the selection, and a press-and-drag draws a new range.
 * Selected ranges live in the view model's SelectedArea list, and each one has a Border on the
 * selection canvas whose Tag points back at it, so handlers find a range's border by scanning for
 * that Tag. OnLoaded must run after the template is applied, since it looks up the chart parts and
 * attaches the handlers that Unloaded later detaches. Size and layout changes map the stored
 * ranges back onto pixels, and selection changes raise AreaSelected.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.Printing;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.OverviewControl;
using GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.OverviewControl.Annotations;
using GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.TimeBar;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.EngineeringControl
{
    public class EngineeringChartControl : UserControl
    {
        private const int C_MIN_PIXELS = 5;
        public static readonly DependencyProperty EnableCrosshairProperty =
            DependencyProperty.Register(
                "EnableCrosshair",
                typeof(bool),
                typeof(EngineeringChartControl),
                new FrameworkPropertyMetadata());

        /// <summary>
        /// Defaults to All; the change callback passes the new value on to the view model only
        /// while DataContext is an EngineeringViewModel.
        /// </summary>
        public static readonly DependencyProperty SerieSelectionProperty =
            DependencyProperty.Register(
                "SerieSelection",
                typeof(SerieSelection),
                typeof(EngineeringChartControl),
                new FrameworkPropertyMetadata(
                    SerieSelection.All,
                    FrameworkPropertyMetadataOptions.None,
                    (DependencyObject o, DependencyPropertyChangedEventArgs args) =>
                    {
                        if (((EngineeringChartControl)o).Vm != null)
                        {
                            ((EngineeringChartControl)o).Vm.SerieSelection = (SerieSelection)args.NewValue;
                        }
                    }));
        /// <summary>
        /// The view model whose DataLoaded is currently subscribed, kept so the handler can be
        /// taken off the old one when DataContext switches to another.
        /// </summary>
        private EngineeringViewModel m_privVm;

        /// <summary>
        /// Backing delegate for AreaSelected; it is raised with true after SelectedAreaClear and at
        /// the end of every left-button release.
        /// </summary>
        private EventHandler<bool> m_areaSelectedEventHandler;
        /// <summary>
        /// Range currently under the cursor while no button is held and shown on HoverCanvas; a
        /// release toggles it, and size changes, mouse leave and release set it back to null.
        /// </summary>
        private RegionAnnotation m_curAnnotation;
        /// <summary>
        /// Range being drawn from a left-button press; null when no drag is in progress, and used
        /// by mouse move to decide whether a held button extends a selection.
        /// </summary>
        private RegionAnnotation m_newAnnotation;
        /// <summary>
        /// Time under the cursor at the press; during a drag, moving past it to the right moves
        /// Stop and moving before it moves Start.
        /// </summary>
        private GALVETIX.Time.DateTimeEx m_newAnnotationAnchor;
        private Border m_newAnnotationBorder;
        /// <summary>
        /// Reset on every press and set by the first move with the button held, so a release can
        /// tell a drag (finish the drawn range) from a plain click (toggle the hovered range).
        /// </summary>
        private bool m_selectionIsMove;

        public EngineeringChartControl() => Unloaded += OnUnloaded;

        /// <summary>
        /// Also called from OnLoaded before subscribing, so a repeated Loaded does not stack
        /// handlers; removing a handler that is not attached has no effect on a .NET event.
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            DataContextChanged -= OnDataContextChanged;
            if (MainChart == null) return;
            MainChart.MouseMove -= MainChartOnMouseMove;
            MainChart.MouseMove -= MainChartOnMouseMove;
            MainChart.MouseLeave -= MainChartOnMouseLeave;
            MainChart.MouseLeftButtonDown -= MainChartOnMouseLeftButtonDown;
            MainChart.MouseLeftButtonUp -= MainChartOnMouseLeftButtonUp;
            MainChart.SizeChanged -= MainChart_OnSizeChanged;
            MainChart.LayoutUpdated -= MainChartOnLayoutUpdated;
        }

        /// <summary>
        /// FindName yields null when there is no template or no part of that name, and without a
        /// chart nothing is attached, so the mouse handlers stay inactive.
        /// </summary>
        public void OnLoaded(object sender, RoutedEventArgs e)
        {
            MainChart = Template?.FindName("MainChart", this) as ChartControl;
            MainDiagram = Template?.FindName("MainDiagram", this) as XYDiagram2D;
            AnnotationCanvas = Template?.FindName("AnnotationCanvas", this) as Canvas;
            SelectionCanvas = Template?.FindName("SelectionCanvas", this) as Canvas;
            HoverCanvas = Template?.FindName("HoverCanvas", this) as Canvas;

            if (MainChart == null)
            {
                return;
            }

            // Detaching first means a control that is loaded again after an unload, or loaded
            // twice, starts from a known set of handlers.
            OnUnloaded(null, null);
            MainChart.MouseMove += MainChartOnMouseMove;
            MainChart.MouseMove += MainChartOnMouseMove;
            MainChart.MouseLeave += MainChartOnMouseLeave;
            MainChart.MouseLeftButtonDown += MainChartOnMouseLeftButtonDown;
            MainChart.MouseLeftButtonUp += MainChartOnMouseLeftButtonUp;
            DataContextChanged += OnDataContextChanged;

            if (Vm != null)
            {
                Vm.ChartWidth = MainChart.ActualWidth;
            }
            MainChart.SizeChanged += MainChart_OnSizeChanged;
            MainChart.LayoutUpdated += MainChartOnLayoutUpdated;
        }

        /// <summary>
        /// Dispatcher.Invoke runs synchronously on the UI thread; afterwards DataLoaded is moved
        /// from the previous view model to the new one so only the current one notifies this
        /// control.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        { 
            Dispatcher.Invoke(() => Vm.ChartWidth = MainChart.ActualWidth);
            if (m_privVm != null)
            {
                m_privVm.DataLoaded -= VmOnDataLoaded;
            }

            m_privVm = Vm;
            Vm.DataLoaded += VmOnDataLoaded;
        }

        /// <summary>
        /// Each time the view model finishes loading data, the chart's current pixel width is sent
        /// to it again from the UI thread.
        /// </summary>
        private void VmOnDataLoaded(object sender, EventArgs eventArgs)
        {
            Dispatcher.Invoke(() => 
                Vm.ChartWidth = MainChart.ActualWidth);
        }

        public event EventHandler<bool> AreaSelected
        {
            add => m_areaSelectedEventHandler += value;
            remove => m_areaSelectedEventHandler -= value;
        }

        /// <summary>
        /// Null whenever DataContext is unset or of another type, which is why most handlers check
        /// it before use.
        /// </summary>
        private EngineeringViewModel Vm => DataContext as EngineeringViewModel;

        public ChartControl MainChart { get; set; }
        public XYDiagram2D MainDiagram { get; set; }
        public Canvas AnnotationCanvas { get; set; }
        public Canvas SelectionCanvas { get; set; }
        public Canvas HoverCanvas { get; set; }

        public bool EnableCrosshair
        {
            get { return (bool)GetValue(EnableCrosshairProperty); }
            set { SetValue(EnableCrosshairProperty, value); }
        }

        public SerieSelection SerieSelection
        {
            get { return (SerieSelection)GetValue(SerieSelectionProperty); }
            set { SetValue(SerieSelectionProperty, value); }
        }

        /// <summary>
        /// The list and the canvas are cleared together so no border remains without its range, and
        /// listeners are then told the selection changed.
        /// </summary>
        public void SelectedAreaClear()
        {
            Vm.SelectedArea.Clear();
            SelectionCanvas.Children.Clear();
            m_areaSelectedEventHandler?.Invoke(this, true);
        }

        /// <summary>
        /// System.Drawing.Printing.Margins are in hundredths of an inch, so each edge gets 0.2
        /// inch; the header text is taken from the view model's Start and Stop at the moment of the
        /// call.
        /// </summary>
        public PrintableControlLink GetPrintableComponentLink()
        {
            var lnk = new PrintableControlLink(MainChart);
            lnk.Landscape = true;
            lnk.Margins = new Margins(20, 20, 20, 20);
            lnk.ReportHeaderTemplate = GanerateHeader();
            return lnk;
        }
        
        /// <summary>
        /// The hover rectangle is dropped because its pixel position no longer matches the resized
        /// chart, and the selected borders are moved to the new scale.
        /// </summary>
        private void MainChart_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            m_curAnnotation = null;
            HoverCanvas.Children.Clear();
            if (Vm != null)
            {
                UpdateSelectionPosition();
            }
        }

        /// <summary>
        /// LayoutUpdated fires often; until the X axis has a real DateTime range (not another type
        /// and not MinValue) there is nothing to map the ranges onto.
        /// </summary>
        private void MainChartOnLayoutUpdated(object sender, EventArgs e)
        {
            if (!(MainDiagram.AxisX.WholeRange.ActualMinValue is DateTime start) ||
                start == DateTime.MinValue ||
                !(MainDiagram.AxisX.WholeRange.ActualMaxValue is DateTime stop) ||
                stop == DateTime.MinValue)
            {
                return;
            }

            if (Vm != null)
            {
                UpdateSelectionPosition();
            }
        }

        /// <summary>
        /// Each range's Start is mapped at the bottom of the visible Y range and its Stop at the
        /// top, giving the bottom-left and top-right pixel corners; since pixel Y grows downward,
        /// height is bottom minus top. For example, Start at (100, 300) and Stop at (250, 20) give
        /// left 100, top 20, width 150, height 280.
        /// </summary>
        private void UpdateSelectionPosition()
        {
            var minValue = (double)MainDiagram.AxisY.ActualVisualRange.ActualMinValue;
            var maxValue = (double)MainDiagram.AxisY.ActualVisualRange.ActualMaxValue;
            foreach (RegionAnnotation annotation in Vm.SelectedArea)
            {
                Border border = null;
                // If several borders carry the same range in Tag, the last one found is the one
                // moved.
                foreach (UIElement element in SelectionCanvas.Children)
                {
                    if ((element as Border)?.Tag == annotation)
                    {
                        border = element as Border;
                    }
                }

                ControlCoordinates startPoint = MainDiagram.DiagramToPoint((DateTime)annotation.Start, minValue, MainDiagram.AxisX, MainDiagram.AxisY);
                ControlCoordinates endPoint = MainDiagram.DiagramToPoint((DateTime)annotation.Stop, maxValue, MainDiagram.AxisX, MainDiagram.AxisY);
                annotation.StartCoordX = startPoint.Point.X;
                annotation.Width = endPoint.Point.X - startPoint.Point.X;
                annotation.Height = startPoint.Point.Y - endPoint.Point.Y;
                border.Height = annotation.Height;
                border.Width = annotation.Width;
                Canvas.SetTop(border, endPoint.Point.Y);
                Canvas.SetLeft(border, annotation.StartCoordX);
            }
        }

        /// <summary>
        /// A finished drag commits the drawn range; otherwise a hovered range already in the
        /// selection is removed with its border, and any other hovered range is merged and added.
        /// The hover is cleared and listeners are notified in every case.
        /// </summary>
        private void MainChartOnMouseLeftButtonUp(object sender, MouseEventArgs e)
        {
            if (m_selectionIsMove && m_newAnnotation != null)
            {
                FinishDrawSelection();
            }
            else if (m_curAnnotation != null)
            {
                if (Vm.SelectedArea.Contains(m_curAnnotation))
                {
                    UIElement elem = null;
                    foreach (UIElement element in SelectionCanvas.Children)
                    {
                        if ((element as FrameworkElement)?.Tag == m_curAnnotation)
                        {
                            elem = element;
                        }
                    }

                    Vm.SelectedArea.Remove(m_curAnnotation);
                    RemoveChildHelper.RemoveChild(SelectionCanvas, elem);
                }
                else
                {
                    CombineSelectedArea(m_curAnnotation);
                    Vm.SelectedArea.Add(m_curAnnotation);
                    // The hovered range's Height is not set during hover, so it is worked out here
                    // from the full visible Y range before its border is created.
                    ControlCoordinates startPoint = MainDiagram.DiagramToPoint((DateTime)m_curAnnotation.Start, (double)MainDiagram.AxisY.ActualVisualRange.ActualMinValue, MainDiagram.AxisX, MainDiagram.AxisY);
                    ControlCoordinates endPoint = MainDiagram.DiagramToPoint((DateTime)m_curAnnotation.Stop, (double)MainDiagram.AxisY.ActualVisualRange.ActualMaxValue, MainDiagram.AxisX, MainDiagram.AxisY);
                    m_curAnnotation.Height = startPoint.Point.Y - endPoint.Point.Y;
                    var rect = CreateSelectedBorder(m_curAnnotation);
                    Canvas.SetTop(rect, endPoint.Point.Y);
                    Canvas.SetLeft(rect, startPoint.Point.X);
                    SelectionCanvas.Children.Add(rect);
                }
            }

            m_curAnnotation = null;
            HoverCanvas.Children.Clear();
            m_areaSelectedEventHandler?.Invoke(this, true);
        }

        /// <summary>
        /// FindResource throws when the style key is missing from the application resources; with
        /// IsHitTestVisible off, the border does not take mouse input meant for the chart.
        /// </summary>
        private Border CreateSelectedBorder(RegionAnnotation annotation)
        {
            return new Border
            {
                Style = Application.Current.FindResource("SelectedAnnotationStyle") as Style,
                Width = annotation.Width,
                Height = annotation.Height,
                Tag = annotation,
                IsHitTestVisible = false
            };
        }

        /// <summary>
        /// Turns the press point into a time, then maps that time at the bottom and top of the
        /// visible Y range to get the border's vertical extent. The new range starts with Start and
        /// Stop both equal to that time, zero width, and its left pixel at the press X, and its
        /// border is added to the canvas at once.
        /// </summary>
        private void MainChartOnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_selectionIsMove = false;
            System.Windows.Point point = e.GetPosition(MainChart);
            GALVETIX.Time.DateTimeEx dt = (GALVETIX.Time.DateTimeEx)MainDiagram.PointToDiagram(point).DateTimeArgument;
            ControlCoordinates min = MainDiagram.DiagramToPoint((DateTime)dt, (double)MainDiagram.AxisY.ActualVisualRange.ActualMinValue, MainDiagram.AxisX, MainDiagram.AxisY);
            ControlCoordinates max = MainDiagram.DiagramToPoint((DateTime)dt, (double)MainDiagram.AxisY.ActualVisualRange.ActualMaxValue, MainDiagram.AxisX, MainDiagram.AxisY);
            m_newAnnotation = new RegionAnnotation(dt, dt, point.X, 0) { Height = min.Point.Y - max.Point.Y };
            m_newAnnotationAnchor = dt;
            m_newAnnotationBorder = CreateSelectedBorder(m_newAnnotation);
            Canvas.SetTop(m_newAnnotationBorder, max.Point.Y);
            Canvas.SetLeft(m_newAnnotationBorder, min.Point.X);
            SelectionCanvas.Children.Add(m_newAnnotationBorder);
        }

        /// <summary>
        /// Leaving with the button still held is handled as a release, so a drag that goes off the
        /// chart is finished rather than left half-drawn.
        /// </summary>
        private void MainChartOnMouseLeave(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                MainChartOnMouseLeftButtonUp(sender, e);
            }

            m_curAnnotation = null;
            HoverCanvas.Children.Clear();
        }

        /// <summary>
        /// Needs a view model and an X axis that already has a real DateTime minimum; without them
        /// nothing can be converted between pixels and chart values.
        /// </summary>
        private void MainChartOnMouseMove(object sender, MouseEventArgs e)
        {
            if (Vm == null || MainChart == null || !(MainDiagram.AxisX.WholeRange.ActualMinValue is DateTime) ||
                (DateTime)MainDiagram.AxisX.WholeRange.ActualMinValue == DateTime.MinValue)
            {
                return;
            }

            System.Windows.Point point = e.GetPosition(MainChart);
            DiagramCoordinates diag = MainDiagram.PointToDiagram(point);
            if (e.LeftButton == MouseButtonState.Released)
            {
                // Points outside the diagram's time range or outside the visible value range show
                // no hover.
                if ((GALVETIX.Time.DateTimeEx)diag.DateTimeArgument == GALVETIX.Time.DateTimeEx.MinValue ||
                    diag.NumericalValue < (double)MainDiagram.AxisY.ActualVisualRange.ActualMinValue ||
                    diag.NumericalValue > (double)MainDiagram.AxisY.ActualVisualRange.ActualMaxValue)
                {
                    return;
                }

                RegionAnnotation curAnnotation = Vm.SelectedArea.FirstOrDefault(el => el.Start <= (GALVETIX.Time.DateTimeEx)diag.DateTimeArgument && el.Stop >= (GALVETIX.Time.DateTimeEx)diag.DateTimeArgument);
                // A point inside an existing selection hovers that selection; if it is already the
                // hovered one, nothing is redrawn.
                if (curAnnotation != null)
                {
                    if (m_curAnnotation != null && m_curAnnotation == curAnnotation)
                    {
                        return;
                    }
                }
                else
                {
                    // Outside any selection, the hover range runs between the neighbouring change
                    // points of the series at index 1, clamped to the view model's Start and Stop.
                    // With changes at 10:00, 10:30 and 11:00 and the cursor at 10:40, the range is
                    // 10:30 to 11:00; a cursor before 10:00 gets Vm.Start as its start.
                    var startChange = Vm.DisconnectedPercentSeries[1].Points.LastOrDefault(x => x != null && x.ChangeTime <= (GALVETIX.Time.DateTimeEx)diag.DateTimeArgument);
                    var endChange = Vm.DisconnectedPercentSeries[1].Points.FirstOrDefault(x => x != null && x.ChangeTime > (GALVETIX.Time.DateTimeEx)diag.DateTimeArgument);
                    DateTime start = startChange == null || startChange.ChangeTime < Vm.Start ? Vm.Start : (DateTime)startChange.ChangeTime;
                    DateTime stop = endChange == null || endChange.ChangeTime > Vm.Stop ? Vm.Stop : (DateTime)endChange.ChangeTime;
                    // An unchanged range returns early so the hover border is not rebuilt on every
                    // pixel of movement.
                    if (m_curAnnotation != null && m_curAnnotation.Start == start && m_curAnnotation.Stop == stop)
                    {
                        return;
                    }

                    curAnnotation = new RegionAnnotation(new GALVETIX.Time.DateTimeEx(start), new GALVETIX.Time.DateTimeEx(stop));
                }

                HoverCanvas.Children.Clear();
                m_curAnnotation = curAnnotation;
                var startPoint = MainDiagram.DiagramToPoint((DateTime)curAnnotation.Start, (double)MainDiagram.AxisY.ActualVisualRange.ActualMinValue, MainDiagram.AxisX, MainDiagram.AxisY);
                var endPoint = MainDiagram.DiagramToPoint((DateTime)curAnnotation.Stop, (double)MainDiagram.AxisY.ActualVisualRange.ActualMaxValue, MainDiagram.AxisX, MainDiagram.AxisY);
                curAnnotation.StartCoordX = startPoint.Point.X;
                curAnnotation.Width = endPoint.Point.X - startPoint.Point.X;
                // Unlike selected borders, the hover border carries no Tag and only Width and
                // StartCoordX are stored on the range.
                var moreStyle = Application.Current.FindResource("HoverAnnotationStyle") as Style;
                var rect = new Border
                {
                    Style = moreStyle,
                    Width = curAnnotation.Width,
                    Height = startPoint.Point.Y - endPoint.Point.Y,
                    IsHitTestVisible = false
                };
                Canvas.SetTop(rect, endPoint.Point.Y);
                Canvas.SetLeft(rect, startPoint.Point.X);
                HoverCanvas.Children.Add(rect);
            }
            else if (e.LeftButton == MouseButtonState.Pressed)
            {
                // A held button with no press recorded on this chart does not start a selection.
                if (m_newAnnotation == null)
                {
                    return;
                }

                // Dragging beyond the diagram's argument range ends the selection at its last
                // valid extent, and the release that follows toggles no hovered range.
                if (diag.DateTimeArgument == GALVETIX.Time.DateTimeEx.MinValue)
                {
                    FinishDrawSelection();
                    m_curAnnotation = null;
                    return;
                }

                m_selectionIsMove = true;
                // Dragging right of the anchor (the press point) moves Stop and widens from the
                // fixed left pixel. Dragging left moves Start and shifts the left pixel, growing
                // the width by the distance moved.
                if (diag.DateTimeArgument > m_newAnnotationAnchor.LocalDateTime)
                {
                    m_newAnnotation.Stop = (GALVETIX.Time.DateTimeEx)diag.DateTimeArgument;
                    m_newAnnotation.Width = point.X - m_newAnnotation.StartCoordX;
                }
                else
                {
                    // With StartCoordX 100 and width 0 at the press, moving to X 80 gives width 20
                    // and left edge 80.
                    m_newAnnotation.Start = (GALVETIX.Time.DateTimeEx)diag.DateTimeArgument;
                    m_newAnnotation.Width += m_newAnnotation.StartCoordX - point.X;
                    m_newAnnotation.StartCoordX = point.X;
                }

                m_newAnnotationBorder.Width = m_newAnnotation.Width;
                Canvas.SetLeft(m_newAnnotationBorder, m_newAnnotation.StartCoordX);
            }
        }

        /// <summary>
        /// Merges the drawn range with overlapping selections, adds it, and resizes its border to
        /// the merged pixel extent. Clearing both fields ends the drag, so later moves with the
        /// button held return early.
        /// </summary>
        private void FinishDrawSelection()
        {
            // Merging must happen before Add, or the searches in CombineSelectedArea would find
            // the new range itself and remove it.
            CombineSelectedArea(m_newAnnotation);
            Vm.SelectedArea.Add(m_newAnnotation);
            m_newAnnotationBorder.Width = m_newAnnotation.Width;
            Canvas.SetLeft(m_newAnnotationBorder, m_newAnnotation.StartCoordX);
            m_newAnnotation = null;
            m_newAnnotationBorder = null;
        }

        /// <summary>
        /// Runs four passes over the selection. A range that already contains the new one is
        /// removed and the method returns, so the caller's Add replaces it. Ranges lying inside the
        /// new one are removed. Then the first range whose Stop falls inside it extends its Start,
        /// and the first whose Start falls inside it extends its Stop. With [9:00–10:00] and
        /// [11:00–12:00] selected, a new [9:30–11:30] becomes [9:00–12:00] and both old ranges are
        /// removed.
        /// </summary>
        private void CombineSelectedArea(RegionAnnotation annotation)
        {
            var inner = Vm.SelectedArea.FirstOrDefault(el => el.Start <= annotation.Start && el.Stop >= annotation.Stop);
            if (inner != null)
            {
                UIElement elem = null;
                foreach (UIElement element in SelectionCanvas.Children)
                {
                    if ((element as FrameworkElement)?.Tag == inner)
                    {
                        elem = element;
                    }
                }

                Vm.SelectedArea.Remove(inner);
                RemoveChildHelper.RemoveChild(SelectionCanvas, elem);
                return;
            }

            // ToList takes a copy first because SelectedArea is changed inside the loop.
            foreach (var el in Vm.SelectedArea.Where(el => el.Start >= annotation.Start && el.Stop <= annotation.Stop).ToList())
            {
                UIElement elem = null;
                foreach (UIElement element in SelectionCanvas.Children)
                {
                    if ((element as FrameworkElement)?.Tag == el)
                    {
                        elem = element;
                    }
                }

                Vm.SelectedArea.Remove(el);
                RemoveChildHelper.RemoveChild(SelectionCanvas, elem);
            }

            var range = Vm.SelectedArea.FirstOrDefault(el => el.Stop >= annotation.Start && el.Stop <= annotation.Stop);
            if (range != null)
            {
                // The merged range's left pixel is taken over, and the width is set to span from
                // it to this range's right edge.
                annotation.Start = range.Start;
                annotation.Width = annotation.EndCoordX - range.StartCoordX;
                annotation.StartCoordX = range.StartCoordX;
                UIElement elem = null;
                foreach (UIElement element in SelectionCanvas.Children)
                {
                    if ((element as FrameworkElement)?.Tag == range)
                    {
                        elem = element;
                    }
                }

                Vm.SelectedArea.Remove(range);
                RemoveChildHelper.RemoveChild(SelectionCanvas, elem);
            }

            var otherRange = Vm.SelectedArea.FirstOrDefault(el => el.Start >= annotation.Start && el.Start <= annotation.Stop);
            if (otherRange != null)
            {
                // The width runs from this range's left pixel to the right edge of the range being
                // absorbed.
                annotation.Stop = otherRange.Stop;
                annotation.Width = otherRange.EndCoordX - annotation.StartCoordX;
                UIElement elem = null;
                foreach (UIElement element in SelectionCanvas.Children)
                {
                    if ((element as FrameworkElement)?.Tag == otherRange)
                    {
                        elem = element;
                    }
                }

                Vm.SelectedArea.Remove(otherRange);
                RemoveChildHelper.RemoveChild(SelectionCanvas, elem);
            }
        }

        /// <summary>
        /// Builds a print header template: a vertical stack holding a 24-point title and a line
        /// with the view model's time span, both exported as text. The span is turned into a string
        /// once, when the template is built.
        /// </summary>
        private DataTemplate GanerateHeader()
        {
            var headersTemplate = new DataTemplate { DataType = typeof(OverviewChartControl) };
            var mainPanel = new FrameworkElementFactory(typeof(StackPanel));
            mainPanel.SetValue(StackPanel.OrientationProperty, Orientation.Vertical);

            var header = new FrameworkElementFactory(typeof(DevExpress.Xpf.Editors.TextEdit));
            var sysOverviewBinding = new SystemOverview();
            header.SetBinding(DevExpress.Xpf.Editors.BaseEdit.EditValueProperty, sysOverviewBinding.ProvideBinding());
            header.SetValue(DevExpress.Xpf.Editors.BaseEdit.EditValueProperty, "System overview");
            header.SetValue(Control.FontSizeProperty, 24.0);
            header.SetValue(ExportSettings.TargetTypeProperty, TargetType.Text);
            mainPanel.AppendChild(header);

            var spanText = new FrameworkElementFactory(typeof(DevExpress.Xpf.Editors.TextEdit));
            spanText.SetValue(DevExpress.Xpf.Editors.BaseEdit.EditValueProperty, GetSpanString(new GALVETIX.Time.DateTimeEx(Vm.Start), new GALVETIX.Time.DateTimeEx(Vm.Stop)));

            mainPanel.AppendChild(spanText);
            headersTemplate.VisualTree = mainPanel;

            return headersTemplate;
        }

        /// <summary>
        /// When the span covers whole days (start at the beginning of a day, stop at its end as
        /// DateTimeEx reports them), only short dates are shown. A single day gives one date, and
        /// several days use the format, by default the localized FormatBetween with two
        /// placeholders. Any other span is written as both values joined by " - ".
        /// </summary>
        private string GetSpanString(GALVETIX.Time.DateTimeEx start, GALVETIX.Time.DateTimeEx stop, string localizeFormat = null)
        {
            var frmt = localizeFormat ?? GALVETIX.Watch.UI.WPF.Properties.Resources.FormatBetween;
            if (start.IsBeginOfDay() && stop.IsEndOfDay())
            {
                return start.LocalDateTime.Date.Equals(stop.LocalDateTime.Date) ? start.ToShortDateString() : string.Format(frmt, start.ToShortDateString(), stop.ToShortDateString());
            }

            return $"{start} - {stop}";
        }
    }
}
