/*
 * Overlays a DevExpress chart with a draggable time-range selection. Shaded side masks cover the
 * parts outside the range, a selected border and two thumbs mark the range, and a crosshair
 * tooltip follows the pointer. The host assigns Chart, whose Diagram is an XYDiagram2D, and the
 * template supplies the named parts that OnLoaded looks up. InitValues then maps the X axis range
 * to canvas pixels and sets m_isInitValues, after which UpdateValues lays everything out again on
 * every selection, size or layout change. The mouse handlers keep the selection both as times
 * (SelectionStart, SelectionEnd) and as pixel edges (m_thumbLeftX, m_thumbRightX): pressing a
 * thumb resizes the range, pressing inside drags it, and pressing outside draws a new range that
 * FinishDrawSelection limits. A click inside the range without movement raises ObjectSelected, and
 * the close button raises CloseClick.
 */
using DevExpress.Xpf.Charts;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.TimeBar
{
    /// <summary>
    /// Positions are canvas coordinates from the template's Canvas, and the code passes them
    /// straight to the diagram's PointToDiagram, so that canvas is expected to line up with the
    /// chart's plot.
    /// </summary>
    public class TimeBarControl : Control
    {
        public static readonly DependencyProperty CloseButtonVisibleProperty = DependencyProperty.Register(nameof(CloseButtonVisible), typeof(bool), typeof(TimeBarControl), new PropertyMetadata(false));
        public bool CloseButtonVisible
        {
            get { return (bool)GetValue(CloseButtonVisibleProperty); }
            set { SetValue(CloseButtonVisibleProperty, value); }
        }

        /// <summary>
        /// Both bounds default to MinValue, so the MinValue checks below treat an unset selection
        /// as empty.
        /// </summary>
        public static readonly DependencyProperty SelectionStartProperty = DependencyProperty.Register(nameof(SelectionStart), typeof(DateTimeEx), typeof(TimeBarControl), new PropertyMetadata(DateTimeEx.MinValue, OnSelectionStartChanged));
        public DateTimeEx SelectionStart
        {
            get { return (DateTimeEx)GetValue(SelectionStartProperty); }
            set { SetValue(SelectionStartProperty, value); }
        }
        /// <summary>
        /// Every change re-runs UpdateValues, whether it comes from a binding, from InitValues or
        /// from the mouse handlers, so the masks and thumbs follow the new time.
        /// </summary>
        private static void OnSelectionStartChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var sender = (TimeBarControl)d;
            sender.UpdateValues();
        }

        public static readonly DependencyProperty SelectionEndProperty = DependencyProperty.Register(nameof(SelectionEnd), typeof(DateTimeEx), typeof(TimeBarControl), new PropertyMetadata(DateTimeEx.MinValue, OnSelectionEndChanged));
        public DateTimeEx SelectionEnd
        {
            get { return (DateTimeEx)GetValue(SelectionEndProperty); }
            set { SetValue(SelectionEndProperty, value); }
        }
        /// <summary>
        /// Mirrors OnSelectionStartChanged for the end bound.
        /// </summary>
        private static void OnSelectionEndChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var sender = (TimeBarControl)d;
            sender.UpdateValues();
        }

        /// <summary>
        /// Only true lets InitValues honour SelectionStart and SelectionEnd and lets UpdateValues
        /// show the side masks; null or false makes InitValues pick the middle third of the axis
        /// and keeps the masks hidden.
        /// </summary>
        public static readonly DependencyProperty SetSelectionProperty = DependencyProperty.Register(nameof(SetSelection), typeof(bool?), typeof(TimeBarControl), new PropertyMetadata(null));
        public bool? SetSelection
        {
            get { return (bool?)GetValue(SetSelectionProperty); }
            set { SetValue(SetSelectionProperty, value); }
        }

        /// <summary>
        /// Null or TimeSpan.Zero means no lower limit; otherwise thumb drags that would shorten the
        /// range below it are ignored, and FinishDrawSelection widens a shorter drawn range to this
        /// length.
        /// </summary>
        public static readonly DependencyProperty MinSelectionRangeProperty = DependencyProperty.Register(nameof(MinSelectionRange), typeof(TimeSpan?), typeof(TimeBarControl), new PropertyMetadata(null));
        public TimeSpan? MinSelectionRange
        {
            get { return (TimeSpan?)GetValue(MinSelectionRangeProperty); }
            set { SetValue(MinSelectionRangeProperty, value); }
        }

        /// <summary>
        /// Null or TimeSpan.Zero means no upper limit; otherwise thumb drags past it are ignored,
        /// and FinishDrawSelection cuts a longer drawn range to this length.
        /// </summary>
        public static readonly DependencyProperty MaxSelectionRangeProperty = DependencyProperty.Register(nameof(MaxSelectionRange), typeof(TimeSpan?), typeof(TimeBarControl), new PropertyMetadata(null));
        public TimeSpan? MaxSelectionRange
        {
            get { return (TimeSpan?)GetValue(MaxSelectionRangeProperty); }
            set { SetValue(MaxSelectionRangeProperty, value); }
        }

        /// <summary>
        /// Only true lets the crosshair appear on pointer moves and after a thumb release; null
        /// counts as false.
        /// </summary>
        public static readonly DependencyProperty CrosshairEnabledProperty = DependencyProperty.Register(nameof(CrosshairEnabled), typeof(bool?), typeof(TimeBarControl), new PropertyMetadata(null));
        public bool? CrosshairEnabled
        {
            get { return (bool?)GetValue(CrosshairEnabledProperty); }
            set { SetValue(CrosshairEnabledProperty, value); }
        }

        /// <summary>
        /// Half of this, by integer division, centres each thumb on its edge: a width of 6 puts the
        /// thumb's left at the edge minus 3.
        /// </summary>
        public static readonly DependencyProperty ThumbWidthProperty = DependencyProperty.Register(nameof(ThumbWidth), typeof(int), typeof(TimeBarControl), new PropertyMetadata(null));
        public int ThumbWidth
        {
            get { return (int)GetValue(ThumbWidthProperty); }
            set { SetValue(ThumbWidthProperty, value); }
        }

        /// <summary>
        /// SetAxisYPosition uses this to centre both thumbs vertically between two diagram rows.
        /// </summary>
        public static readonly DependencyProperty ThumbHeightProperty = DependencyProperty.Register(nameof(ThumbHeight), typeof(int), typeof(TimeBarControl), new PropertyMetadata(null));
        public int ThumbHeight
        {
            get { return (int)GetValue(ThumbHeightProperty); }
            set { SetValue(ThumbHeightProperty, value); }
        }

        /// <summary>
        /// Driven by the code rather than the host: it is cleared on presses and mouse leave and
        /// restored from CrosshairEnabled on button-free moves and on thumb release.
        /// </summary>
        public static readonly DependencyProperty CrosshairVisibileProperty = DependencyProperty.Register(nameof(CrosshairVisibile), typeof(bool), typeof(TimeBarControl), new PropertyMetadata(false));
        public bool CrosshairVisibile
        {
            get { return (bool)GetValue(CrosshairVisibileProperty); }
            set { SetValue(CrosshairVisibileProperty, value); }
        }

        /// <summary>
        /// Taken from Chart; every conversion between times and canvas pixels goes through it.
        /// </summary>
        private XYDiagram2D m_diagram;
        /// <summary>
        /// Template parts found by name in OnLoaded; they stay null until then, and the guards in
        /// InitValues, UpdateValues and UpdateSelectionValues check the side masks and thumbs
        /// before use.
        /// </summary>
        private Border m_leftSideBorder;
        private Border m_rightSideBorder;
        private Border m_selectedBorder;
        private Border m_backgroundBorder;
        private Border m_selectionLeftThumb;
        private Border m_selectionRightThumb;
        private Border m_crosshairBorder;
        private Button m_closeButton;
        private Canvas m_canvas;
        private Border m_crosshairToolTip;
        private TextBlock m_crosshairText;

        /// <summary>
        /// X axis range as last read by InitValues or UpdateValues; moving and FinishDrawSelection
        /// keep the selection inside it.
        /// </summary>
        private DateTimeEx m_minimum;
        private DateTimeEx m_maximum;
        /// <summary>
        /// Y axis range, read only by InitValues; m_minY is also the row FinishDrawSelection uses
        /// when it maps times back to pixels.
        /// </summary>
        private double m_maxY;
        private double m_minY;

        /// <summary>
        /// The pressed and captured thumb, or null; while it is set, OnMouseMove resizes instead of
        /// moving or drawing.
        /// </summary>
        private Border m_dragThumb;
        /// <summary>
        /// Canvas point of the last press; in move mode it advances with each accepted move, and
        /// FinishDrawSelection compares it with the edges to tell the drag direction.
        /// </summary>
        private Point? m_dragStart;
        /// <summary>
        /// True after a press strictly inside the selection (move mode).
        /// </summary>
        private bool m_isSelectedPressed = false;
        /// <summary>
        /// True after a press on or outside the selection bounds (drawing mode); OnMouseDown always
        /// sets m_dragStart together with it, which FinishDrawSelection relies on.
        /// </summary>
        private bool m_isNewSelectedPressed = false;
        /// <summary>
        /// Canvas X of the selection edges, kept alongside SelectionStart and SelectionEnd;
        /// SetSelectedPosition lays out from these pixels, not from the times.
        /// </summary>
        private double m_thumbLeftX;
        private double m_thumbRightX;

        /// <summary>
        /// Set once a pressed move changes the selection, so that OnMouseUp treats the release as
        /// the end of a drag rather than as a click that raises ObjectSelected.
        /// </summary>
        private bool m_selectionIsMove;
        /// <summary>
        /// Becomes true only when InitValues completes a layout; until then UpdateValues keeps
        /// calling InitValues, and UpdateSelectionValues does nothing.
        /// </summary>
        public bool m_isInitValues = false;
        public string m_hc;

        /// <summary>
        /// Pixel tolerance FinishDrawSelection uses to match m_dragStart to an edge; that edge was
        /// copied from a drag position, so near-equality is enough.
        /// </summary>
        private double TOLERANCE = 0.01;
        private ChartControl m_chart;

        private EventHandler<Period> m_objectSelectedEventHandler;
        private EventHandler<object> m_closeHandler;

        /// <summary>
        /// Raised by OnMouseUp with a Period of the current SelectionStart and SelectionEnd when
        /// the selection is clicked without being moved.
        /// </summary>
        public event EventHandler<Period> ObjectSelected
        {
            add { m_objectSelectedEventHandler += value; }
            remove { m_objectSelectedEventHandler -= value; }
        }

        /// <summary>
        /// Raised with a null argument when the template's CloseButton is clicked.
        /// </summary>
        public event EventHandler<object> CloseClick
        {
            add { m_closeHandler += value; }
            remove { m_closeHandler -= value; }
        }

        /// <summary>
        /// Template parts do not exist yet, so wiring waits for Loaded; the thumb sizes are set as
        /// local values, which take precedence over style setters.
        /// </summary>
        public TimeBarControl()
        {
            ThumbWidth = 6;
            ThumbHeight = 40;

            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        /// <summary>
        /// Looks the parts up with direct casts; the handlers attached in Subscribe expect both
        /// thumbs and CloseButton to be present.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            m_leftSideBorder = (Border)Template.FindName("LeftSideBorder", this);
            m_rightSideBorder = (Border)Template.FindName("RightSideBorder", this);
            m_selectedBorder = (Border)Template.FindName("SelectedBorder", this);
            m_backgroundBorder = (Border)Template.FindName("BackgroundBorder", this);
            m_crosshairBorder = (Border)Template.FindName("CrosshairBorder", this);
            m_crosshairToolTip = (Border)Template.FindName("CrosshairToolTip", this);
            m_crosshairText = (TextBlock)Template.FindName("CrosshairText", this);

            m_selectionLeftThumb = (Border)Template.FindName("SelectionLeftThumb", this);
            m_selectionRightThumb = (Border)Template.FindName("SelectionRightThumb", this);
            m_canvas = (Canvas)Template.FindName("Canvas", this);
            m_closeButton = (Button)Template.FindName("CloseButton", this);

            // Loaded can fire more than once for the same control; removing first keeps each
            // handler attached only once, and removing a handler that was never added has no
            // effect.
            Unsubscribe();
            Subscribe();

            // Attempts the first layout now; if Chart is not set or has no data yet, the chart's
            // events retry it later.
            UpdateValues();
        }

        /// <summary>
        /// Detaches only the template and control handlers; the chart handlers added in the Chart
        /// setter stay attached.
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            Unsubscribe();
        }

        /// <summary>
        /// The thumb handlers mark their events Handled, so a thumb press or release never reaches
        /// OnMouseDown or OnMouseUp on the control.
        /// </summary>
        private void Subscribe()
        {
            m_selectionLeftThumb.MouseLeftButtonDown += ThumbOnMouseDown;
            m_selectionLeftThumb.MouseLeftButtonUp += ThumbOnMouseUp;
            m_selectionRightThumb.MouseLeftButtonDown += ThumbOnMouseDown;
            m_selectionRightThumb.MouseLeftButtonUp += ThumbOnMouseUp;
            m_closeButton.Click += CloseButtonOnClick;
            MouseLeftButtonDown += OnMouseDown;
            MouseLeftButtonUp += OnMouseUp;
            MouseMove += OnMouseMove;
            MouseLeave += OnMouseLeave;
        }

        private void Unsubscribe()
        {
            m_selectionLeftThumb.MouseLeftButtonDown -= ThumbOnMouseDown;
            m_selectionLeftThumb.MouseLeftButtonUp -= ThumbOnMouseUp;
            m_selectionRightThumb.MouseLeftButtonDown -= ThumbOnMouseDown;
            m_selectionRightThumb.MouseLeftButtonUp -= ThumbOnMouseUp;
            m_closeButton.Click -= CloseButtonOnClick;
            MouseLeftButtonDown -= OnMouseDown;
            MouseLeftButtonUp -= OnMouseUp;
            MouseMove -= OnMouseMove;
            MouseLeave -= OnMouseLeave;
        }

        private void CloseButtonOnClick(object sender, RoutedEventArgs e)
        {
            m_closeHandler?.Invoke(this, null);
        }

        /// <summary>
        /// Performs the first full layout: it reads both axis ranges, places the background over
        /// the whole X range, sets the vertical rows, then either picks a default selection or maps
        /// the existing one to pixels. While the parts, the chart or its data are missing it
        /// returns quietly and leaves m_isInitValues false.
        /// </summary>
        public void InitValues()
        {
            // A non-null Chart also means m_diagram is set, because the Chart setter assigns both.
            if (m_leftSideBorder == null ||
                m_rightSideBorder == null ||
                m_selectionLeftThumb == null ||
                m_selectionRightThumb == null ||
                Chart == null)
            {
                return;
            }

            // While the chart has no data, the X range reports no date or the minimum date (as
            // UpdateValues checks). Returning here leaves m_isInitValues false, so UpdateValues keeps
            // retrying.
            if (!(m_diagram.AxisX.WholeRange.ActualMinValue is DateTime) ||
                (DateTime)m_diagram.AxisX.WholeRange.ActualMinValue == DateTimeEx.MinValue.LocalDateTime)
            {
                return;
            }

            // pStart pairs the X minimum with the Y minimum and pEnd pairs the X maximum with the
            // Y maximum, so the two are opposite corners of the plot.
            m_maxY = (double)m_diagram.AxisY.WholeRange.ActualMaxValue;
            m_minY = (double)m_diagram.AxisY.WholeRange.ActualMinValue;
            m_minimum = new DateTimeEx((DateTime)m_diagram.AxisX.WholeRange.ActualMinValue);
            m_maximum = new DateTimeEx((DateTime)m_diagram.AxisX.WholeRange.ActualMaxValue);

            var pStart = m_diagram.DiagramToPoint(m_minimum, m_minY, m_diagram.AxisX, m_diagram.AxisY);
            var pEnd = m_diagram.DiagramToPoint(m_maximum, m_maxY, m_diagram.AxisX, m_diagram.AxisY);
            // A NaN or positive-infinity coordinate means the diagram could not map the point; the
            // whole layout is skipped and m_isInitValues stays false.
            if (!pStart.Point.X.Equals(Double.NaN) &&
                !pStart.Point.X.Equals(Double.PositiveInfinity) &&
                !pStart.Point.Y.Equals(Double.NaN) &&
                !pStart.Point.Y.Equals(Double.PositiveInfinity) &&
                !pEnd.Point.X.Equals(Double.NaN) &&
                !pEnd.Point.X.Equals(Double.PositiveInfinity) &&
                !pEnd.Point.Y.Equals(Double.NaN) &&
                !pEnd.Point.Y.Equals(Double.PositiveInfinity))
            {
                Canvas.SetLeft(m_backgroundBorder, pStart.Point.X);
                m_backgroundBorder.Width = pEnd.Point.X - pStart.Point.X;

                SetAxisYPosition(pStart, pEnd);

                // Without SetSelection true and both bounds set, a default selection replaces
                // whatever the bounds hold.
                if (!SetSelection.HasValue ||
                    (SetSelection.HasValue && !SetSelection.Value) ||
                    SelectionStart == DateTimeEx.MinValue ||
                    SelectionEnd == DateTimeEx.MinValue)
                {
                    // Splits the X range into thirds by ticks and selects the middle one: for
                    // 00:00 to 06:00, diff is 2 hours, which gives 02:00 to 04:00; integer
                    // division drops any leftover ticks.
                    var diff = m_maximum.Subtract(m_minimum).Ticks / 3;
                    var firstDate = m_minimum.AddTicks(diff);
                    var secondDate = m_minimum.AddTicks(diff * 2);

                    var dFirst = m_diagram.DiagramToPoint(firstDate, 0, m_diagram.AxisX, m_diagram.AxisY);
                    var dSecond = m_diagram.DiagramToPoint(secondDate, 0, m_diagram.AxisX, m_diagram.AxisY);
                    m_thumbLeftX = dFirst.Point.X;
                    m_thumbRightX = dSecond.Point.X;

                    m_leftSideBorder.Visibility = Visibility.Hidden;
                    m_rightSideBorder.Visibility = Visibility.Hidden;

                    // SetValue writes local values, and each write runs its change callback, so
                    // UpdateValues runs here while m_isInitValues is still false.
                    SetValue(SelectionStartProperty, firstDate);
                    SetValue(SelectionEndProperty, secondDate);
                }
                else
                {
                    // The masks run from the left plot edge to the start and from the end to the
                    // right plot edge; their visibility is left to UpdateValues.
                    var dStart = m_diagram.DiagramToPoint(SelectionStart, 0, m_diagram.AxisX, m_diagram.AxisY);
                    var dEnd = m_diagram.DiagramToPoint(SelectionEnd, 0, m_diagram.AxisX, m_diagram.AxisY);

                    Canvas.SetLeft(m_leftSideBorder, pStart.Point.X);
                    Canvas.SetLeft(m_rightSideBorder, dEnd.Point.X);
                    m_leftSideBorder.Width = dStart.Point.X - pStart.Point.X;
                    m_rightSideBorder.Width = pEnd.Point.X - dEnd.Point.X;

                    m_thumbLeftX = dStart.Point.X;
                    m_thumbRightX = dEnd.Point.X;
                }

                // Lays out the selected border, close button and thumbs from the pixel edges just
                // set.
                SetSelectedPosition();

                m_isInitValues = true;
            }
        }

        /// <summary>
        /// Lays everything out again from the current times, and is the common path after any
        /// selection, size or layout change. Unlike InitValues it never picks a default selection,
        /// and it maps against Y 0 and the current Y maximum. Exceptions are written to the console
        /// and dropped, so a failed pass leaves the previous positions in place.
        /// </summary>
        public void UpdateValues()
        {
            try
            {
                if (!m_isInitValues)
                {
                    InitValues();
                }

                // Not being initialised at this point means InitValues returned early, so nothing
                // is drawn.
                if (m_leftSideBorder == null ||
                    m_rightSideBorder == null ||
                    m_selectionLeftThumb == null ||
                    m_selectionRightThumb == null ||
                    m_diagram == null ||
                    !m_isInitValues)
                {
                    return;
                }

                // The X range is read again on each pass, since the axis can rescale after
                // InitValues.
                if (m_diagram.AxisX.WholeRange.ActualMinValue is DateTime &&
                    (DateTime)m_diagram.AxisX.WholeRange.ActualMinValue != DateTime.MinValue)
                {
                    m_minimum = new DateTimeEx((DateTime)m_diagram.AxisX.WholeRange.ActualMinValue);
                    m_maximum = new DateTimeEx((DateTime)m_diagram.AxisX.WholeRange.ActualMaxValue);
                    var actualMaxY = (double)m_diagram.AxisY.WholeRange.ActualMaxValue;

                    var pMinZero = m_diagram.DiagramToPoint(m_minimum, 0, m_diagram.AxisX, m_diagram.AxisY);
                    var pMaxActual = m_diagram.DiagramToPoint(m_maximum, actualMaxY, m_diagram.AxisX, m_diagram.AxisY);

                    if (!pMinZero.Point.X.Equals(Double.NaN) &&
                        !pMinZero.Point.X.Equals(Double.PositiveInfinity) &&
                        !pMinZero.Point.Y.Equals(Double.NaN) &&
                        !pMinZero.Point.Y.Equals(Double.PositiveInfinity) &&
                        !pMaxActual.Point.X.Equals(Double.NaN) &&
                        !pMaxActual.Point.X.Equals(Double.PositiveInfinity) &&
                        !pMaxActual.Point.Y.Equals(Double.NaN) &&
                        !pMaxActual.Point.Y.Equals(Double.PositiveInfinity))
                    {
                        // The side masks show only for a host-given selection (SetSelection true
                        // with both bounds set); a default or half-set selection leaves them
                        // hidden.
                        if (!SetSelection.HasValue ||
                            (SetSelection.HasValue && !SetSelection.Value) ||
                            SelectionStart == DateTimeEx.MinValue ||
                            SelectionEnd == DateTimeEx.MinValue)
                        {
                            m_leftSideBorder.Visibility = Visibility.Hidden;
                            m_rightSideBorder.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            var pSelectionStart = m_diagram.DiagramToPoint(SelectionStart, 0, m_diagram.AxisX, m_diagram.AxisY);
                            var pSelectionEnd = m_diagram.DiagramToPoint(SelectionEnd, 0, m_diagram.AxisX, m_diagram.AxisY);

                            Canvas.SetLeft(m_leftSideBorder, pMinZero.Point.X);
                            Canvas.SetLeft(m_rightSideBorder, pSelectionEnd.Point.X);
                            m_leftSideBorder.Width = pSelectionStart.Point.X - pMinZero.Point.X;
                            m_rightSideBorder.Width = pMaxActual.Point.X - pSelectionEnd.Point.X;

                            m_leftSideBorder.Visibility = Visibility.Visible;
                            m_rightSideBorder.Visibility = Visibility.Visible;
                        }

                        // The selection itself is drawn whenever both bounds are set, whatever
                        // SetSelection says, so a default selection still shows its thumbs.
                        if (SelectionStart != DateTimeEx.MinValue && SelectionEnd != DateTimeEx.MinValue)
                        {
                            var pStart = m_diagram.DiagramToPoint(SelectionStart, 0, m_diagram.AxisX, m_diagram.AxisY);
                            var pEnd = m_diagram.DiagramToPoint(SelectionEnd, 0, m_diagram.AxisX, m_diagram.AxisY);
                            if (!pStart.Point.X.Equals(Double.NaN) &&
                                pStart.Point.X != Double.PositiveInfinity &&
                                !pStart.Point.Y.Equals(Double.NaN) &&
                                pStart.Point.Y != Double.PositiveInfinity &&
                                !pEnd.Point.X.Equals(Double.NaN) &&
                                pEnd.Point.X != Double.PositiveInfinity &&
                                !pEnd.Point.Y.Equals(Double.NaN) &&
                                pEnd.Point.Y != Double.PositiveInfinity)
                            {
                                m_thumbLeftX = pStart.Point.X;
                                m_thumbRightX = pEnd.Point.X;
                                // Math.Abs keeps the width non-negative if the end maps to the
                                // left of the start.
                                m_selectedBorder.Width = Math.Abs(m_thumbRightX - m_thumbLeftX);
                                Canvas.SetLeft(m_selectedBorder, m_thumbLeftX);
                                // The close button sits 24 pixels left of the right edge, inside
                                // the selected area.
                                Canvas.SetLeft(m_closeButton, m_thumbRightX - 24);
                                Canvas.SetLeft(m_selectionLeftThumb, m_thumbLeftX - (ThumbWidth / 2));
                                Canvas.SetLeft(m_selectionRightThumb, m_thumbRightX - (ThumbWidth / 2));
                            }
                            else
                            {
                                // An unmappable selection point also skips SetAxisYPosition below.
                                return;
                            }
                        }

                        // Rows are laid out against Y 0 and the current Y maximum, not against the
                        // Y range cached by InitValues.
                        SetAxisYPosition(pMinZero, pMaxActual);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Lets the host set the selection without the mouse, once InitValues has succeeded.
        /// SetCurrentValue keeps any binding on the properties, and those writes already run
        /// UpdateValues through the change callbacks. The method then maps the masks and edges
        /// again against the cached m_minimum and m_maximum. Here the border width is end minus
        /// start, so the method expects start at or before end.
        /// </summary>
        public void UpdateSelectionValues(DateTimeEx start, DateTimeEx end)
        {
            if (m_leftSideBorder == null ||
                m_rightSideBorder == null ||
                m_selectionLeftThumb == null ||
                m_selectionRightThumb == null ||
                Chart == null ||
                !m_isInitValues)
            {
                return;
            }

            if (!(m_diagram.AxisX.WholeRange.ActualMinValue is DateTime) ||
               (DateTime)m_diagram.AxisX.WholeRange.ActualMinValue == DateTime.MinValue)
            {
                return;
            }

            this.SetCurrentValue(SelectionStartProperty, start);
            this.SetCurrentValue(SelectionEndProperty, end);

            var actualMaxY = (double)m_diagram.AxisY.WholeRange.ActualMaxValue;
            var pMinZero = m_diagram.DiagramToPoint(m_minimum, 0, m_diagram.AxisX, m_diagram.AxisY);
            var pMaxActual = m_diagram.DiagramToPoint(m_maximum, actualMaxY, m_diagram.AxisX, m_diagram.AxisY);
            var pSelectionStart = m_diagram.DiagramToPoint(SelectionStart, 0, m_diagram.AxisX, m_diagram.AxisY);
            var pSelectionEnd = m_diagram.DiagramToPoint(SelectionEnd, 0, m_diagram.AxisX, m_diagram.AxisY);

            Canvas.SetLeft(m_leftSideBorder, pMinZero.Point.X);
            Canvas.SetLeft(m_rightSideBorder, pSelectionEnd.Point.X);
            m_leftSideBorder.Width = pSelectionStart.Point.X - pMinZero.Point.X;
            m_rightSideBorder.Width = pMaxActual.Point.X - pSelectionEnd.Point.X;

            m_thumbLeftX = pSelectionStart.Point.X;
            m_thumbRightX = pSelectionEnd.Point.X;
            Canvas.SetLeft(m_closeButton, m_thumbRightX - 24);
            m_selectedBorder.Width = m_thumbRightX - m_thumbLeftX;
            Canvas.SetLeft(m_selectedBorder, m_thumbLeftX);
            Canvas.SetLeft(m_selectionLeftThumb, m_thumbLeftX - (ThumbWidth / 2));
            Canvas.SetLeft(m_selectionRightThumb, m_thumbRightX - (ThumbWidth / 2));
        }

        /// <summary>
        /// Sets the vertical layout: the masks, background, selected border and crosshair line fill
        /// the chart's full height from the top, the close button sits 9 pixels down, and both
        /// thumbs are centred between the two given rows.
        /// </summary>
        private void SetAxisYPosition(ControlCoordinates pStart, ControlCoordinates pEnd)
        {
            Canvas.SetTop(m_leftSideBorder, 0);
            Canvas.SetTop(m_rightSideBorder, 0);
            Canvas.SetTop(m_selectedBorder, 0);
            Canvas.SetTop(m_backgroundBorder, 0);
            Canvas.SetTop(m_closeButton, 9);
            Canvas.SetTop(m_crosshairBorder, 0);

            m_backgroundBorder.Height = m_chart.ActualHeight;
            m_leftSideBorder.Height = m_chart.ActualHeight;
            m_rightSideBorder.Height = m_chart.ActualHeight;
            m_selectedBorder.Height = m_chart.ActualHeight;
            m_crosshairBorder.Height = m_chart.ActualHeight;

            // pEnd is the upper row (smaller Y) and pStart the lower one: with pEnd.Y 10, pStart.Y
            // 110 and ThumbHeight 40, the top is 10 + (100 − 40) / 2 = 40, so the thumb spans 40
            // to 80 around the midpoint 60.
            Canvas.SetTop(m_selectionLeftThumb, pEnd.Point.Y + (pStart.Point.Y - pEnd.Point.Y - ThumbHeight) / 2);
            Canvas.SetTop(m_selectionRightThumb, pEnd.Point.Y + (pStart.Point.Y - pEnd.Point.Y - ThumbHeight) / 2);
        }

        /// <summary>
        /// Uses only m_thumbLeftX and m_thumbRightX, so the mouse handlers can redraw the border
        /// under the pointer before the times are settled.
        /// </summary>
        private void SetSelectedPosition()
        {
            Canvas.SetLeft(m_selectedBorder, m_thumbLeftX);
            m_selectedBorder.Width = m_thumbRightX - m_thumbLeftX;
            Canvas.SetLeft(m_closeButton, m_thumbRightX - 24);
            Canvas.SetLeft(m_selectionLeftThumb, m_thumbLeftX - (ThumbWidth / 2));
            Canvas.SetLeft(m_selectionRightThumb, m_thumbRightX - (ThumbWidth / 2));
        }

        /// <summary>
        /// Moves the crosshair to the pointer: the line sits 2 pixels left of it and the tooltip 2
        /// pixels right and below, with the pointer's time followed by m_hc as its text.
        /// </summary>
        private void SetToolTipPosition(Point p, DateTimeEx time)
        {
            this.SetCurrentValue(CrosshairVisibileProperty, CrosshairEnabled.HasValue && CrosshairEnabled.Value);
            Canvas.SetLeft(m_crosshairBorder, p.X - 2);
            Canvas.SetLeft(m_crosshairToolTip, p.X + 2);
            Canvas.SetTop(m_crosshairToolTip, p.Y + 2);
            m_crosshairText.Text = $"{time} {m_hc}";
        }

        /// <summary>
        /// Setting this connects the control to its data. The cast requires an XYDiagram2D and
        /// throws InvalidCastException for any other diagram type. Each assignment adds four
        /// handlers to the given chart.
        /// </summary>
        public ChartControl Chart
        {
            get { return m_chart; }
            set
            {
                m_chart = value;
                m_diagram = (XYDiagram2D)m_chart.Diagram;
                // An axis rescale or chart load runs InitValues directly even after
                // initialisation, so without SetSelection true the selection is reset to the
                // middle third of the new range.
                m_chart.AxisScaleChanged += (s, args) =>
                {
                    InitValues();
                };
                m_chart.Loaded += (sender, args) =>
                {
                    InitValues();
                };
                // Size and layout changes go through UpdateValues, which calls InitValues only
                // until it has succeeded; LayoutUpdated fires after every layout pass, so this
                // runs often.
                m_chart.SizeChanged += (s, args) =>
                {
                    UpdateValues();
                };
                m_chart.LayoutUpdated += (s, args) =>
                {
                    UpdateValues();
                };
            }
        }
        #region Methods

        /// <summary>
        /// Starts a thumb resize: hides the crosshair, records the thumb and captures the mouse so
        /// that moves keep arriving once the pointer leaves the thumb; Handled stops OnMouseDown
        /// from also starting a move or a new selection.
        /// </summary>
        private void ThumbOnMouseDown(object sender, MouseButtonEventArgs e)
        {
            var rect = (Border)sender;
            if (sender == null)
            {
                return;
            }

            this.SetCurrentValue(CrosshairVisibileProperty, false);
            m_dragThumb = rect;
            rect.CaptureMouse();
            e.Handled = true;
        }

        /// <summary>
        /// Ends a thumb resize; Handled keeps OnMouseUp from reading the release, which can land
        /// inside the selection, as a click that raises ObjectSelected.
        /// </summary>
        private void ThumbOnMouseUp(object sender, MouseButtonEventArgs e)
        {
            var rect = (Border)sender;
            if (sender == null)
            {
                return;
            }

            this.SetCurrentValue(CrosshairVisibileProperty, CrosshairEnabled.HasValue && CrosshairEnabled.Value);
            this.Cursor = Cursors.Arrow;
            m_dragThumb = null;
            rect.ReleaseMouseCapture();
            e.Handled = true;
        }

        /// <summary>
        /// Leaving the control ends a new selection being drawn and applies the range limits, since
        /// a release outside the control is not delivered to OnMouseUp.
        /// </summary>
        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            this.SetCurrentValue(CrosshairVisibileProperty, false);
            if (m_isNewSelectedPressed)
            {
                FinishDrawSelection();
                SetSelectedPosition();
            }
        }

        /// <summary>
        /// Sorts a press by its time: a press at or outside either bound starts drawing, and one
        /// strictly inside starts a move. With a selection of 10:00–12:00, a press at 11:00 moves
        /// it, while one at exactly 12:00 draws a new range. m_selectionIsMove is reset so that the
        /// release counts as a click until something moves.
        /// </summary>
        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            m_selectionIsMove = false;
            this.SetCurrentValue(CrosshairVisibileProperty, false);
            var p = e.GetPosition(m_canvas);
            var time = (DateTimeEx)m_diagram.PointToDiagram(p).DateTimeArgument;
            m_dragStart = p;
            if (time <= SelectionStart || time >= SelectionEnd)
            {
                m_isNewSelectedPressed = true;
                return;
            }

            m_isSelectedPressed = true;
        }

        /// <summary>
        /// Decides what the release completes, in order: a click inside the range with no movement
        /// raises ObjectSelected, a finished move or a release with no recorded press only resets
        /// state, and anything else ends drawing a new range.
        /// </summary>
        private void OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            var p = e.GetPosition(m_canvas);
            this.Cursor = Cursors.Arrow;
            // The edges are exclusive, so a release exactly on an edge's X is not a click.
            if (!m_selectionIsMove && p.X > m_thumbLeftX && p.X < m_thumbRightX)
            {
                m_isSelectedPressed = false;
                m_isNewSelectedPressed = false;

                var period = new Period(SelectionStart, SelectionEnd);
                m_objectSelectedEventHandler?.Invoke(this, period);
                return;
            }

            if ((m_isSelectedPressed && !m_isNewSelectedPressed) || !m_dragStart.HasValue)
            {
                m_isSelectedPressed = false;
                m_dragStart = null;
                return;
            }

            // Reached after drawing a new range; FinishDrawSelection applies the limits and
            // recomputes the pixel edges, which SetSelectedPosition then draws.
            FinishDrawSelection();
            SetSelectedPosition();
        }

        /// <summary>
        /// With no button pressed the pointer only drives the crosshair. With the left button
        /// pressed it resizes, moves or draws the range, depending on the active press mode, then
        /// redraws the range unless a guard returned early.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            var p = e.GetPosition(m_canvas);
            var time = (DateTimeEx)m_diagram.PointToDiagram(p).DateTimeArgument;
            if (e.LeftButton == MouseButtonState.Released)
            {
                SetToolTipPosition(p, time);
            }
            else if (e.LeftButton == MouseButtonState.Pressed)
            {
                if (m_dragThumb != null)
                {
                    //presing on the left thumb
                    if (m_dragThumb == m_selectionLeftThumb)
                    {
                        // With MinSelectionRange at 1 hour and SelectionEnd at 10:00, a pointer at
                        // 09:30 would leave 30 minutes, so the move is ignored and the thumb stays
                        // at its last accepted place.
                        if (time == DateTimeEx.MinValue || //if mouse is not on the chart
                            time >= SelectionEnd || //if mouse is at or to the right of the right border
                            (MaxSelectionRange.HasValue && MaxSelectionRange != TimeSpan.Zero && SelectionEnd.Subtract(time) > MaxSelectionRange.Value) || //if new selection range is greater then maximum allowed range and maximum range is set
                            ((MinSelectionRange.HasValue && MinSelectionRange != TimeSpan.Zero) && SelectionEnd.Subtract(time) < MinSelectionRange.Value)) //if new selection range is smaller then minimum allowed range and minimum range is set
                        {
                            return;
                        }
                        // Setting the property re-runs UpdateValues, which places the thumb at the
                        // mapped time; m_thumbLeftX then takes the raw pointer X for
                        // SetSelectedPosition.
                        this.SetCurrentValue(SelectionStartProperty, time);
                        m_thumbLeftX = p.X;
                    }
                    else if (m_dragThumb == m_selectionRightThumb)
                    {
                        // Same checks mirrored for the end bound: the right thumb may not reach or
                        // pass the start.
                        if (time == DateTimeEx.MinValue || //if mouse is not on the chart
                            time <= SelectionStart || //if mouse is at or to the left of the left border
                            (MaxSelectionRange.HasValue && MaxSelectionRange != TimeSpan.Zero && time.Subtract(SelectionStart) > MaxSelectionRange.Value) || //if new selection range is greater then maximum allowed range and maximum range is set
                            ((MinSelectionRange.HasValue && MinSelectionRange != TimeSpan.Zero) && time.Subtract(SelectionStart) < MinSelectionRange.Value)) //if new selection range is smaller then minimum allowed range and minimum range is set
                        {
                            return;
                        }
                        this.SetCurrentValue(SelectionEndProperty, time);
                        m_thumbRightX = p.X;
                    }
                }
                else if (m_isSelectedPressed && m_dragStart.HasValue)
                {
                    // Both edges shift by the pointer's travel since the last accepted move,
                    // keeping the pixel width: with m_dragStart.X at 100, p.X at 110 and edges at
                    // 200 and 300, the new edges are 210 and 310; y holds the new right X.
                    var x = p.X - m_dragStart.Value.X + m_thumbLeftX;
                    var y = p.X - m_dragStart.Value.X + m_thumbRightX;
                    var start = (DateTimeEx)m_diagram.PointToDiagram(new Point(x, p.Y)).DateTimeArgument;
                    var end = (DateTimeEx)m_diagram.PointToDiagram(new Point(y, p.Y)).DateTimeArgument;
                    // A move that would push either edge past the X range is dropped whole, so the
                    // range stops at the chart's ends instead of shrinking.
                    if (start < m_minimum || start > m_maximum ||
                        end < m_minimum || end > m_maximum)
                    {
                        return;
                    }

                    m_selectionIsMove = true;
                    // Advancing the reference point makes the next offset relative to this
                    // position.
                    m_dragStart = p;
                    m_thumbLeftX = x;
                    m_thumbRightX = y;

                    this.SetCurrentValue(SelectionStartProperty, start);
                    this.SetCurrentValue(SelectionEndProperty, end);
                }
                else if (m_isNewSelectedPressed && m_dragStart.HasValue)
                {
                    //pressing left mouse button, recalculate thumbs' coordinate and adjust the position of selection

                    //firstly, calculate the position of new selection on both x values
                    var offsetLeftX = m_dragStart.Value.X < p.X ? m_dragStart.Value.X : p.X;
                    var offsetRightX = m_dragStart.Value.X < p.X ? p.X : m_dragStart.Value.X;

                    //secondly, calculate the time in the chart based on both x point on the chart
                    DateTimeEx start = (DateTimeEx)m_diagram.PointToDiagram(new Point(offsetLeftX, p.Y)).DateTimeArgument;
                    // m_selectionIsMove is set next even when a point is off the chart, so
                    // OnMouseUp never reads the release inside the freshly drawn range as a click.
                    DateTimeEx end = (DateTimeEx)m_diagram.PointToDiagram(new Point(offsetRightX, p.Y)).DateTimeArgument;

                    //finally, adjust the width of selection and set selection values
                    m_selectionIsMove = true;
                    if (start == DateTimeEx.MinValue || end == DateTimeEx.MinValue) //if any of the select point is out of the chart, finish the selection 
                    {
                        FinishDrawSelection();
                    }
                    else
                    {
                        // Pixel edges take the ordered pointer positions, so dragging leftward
                        // still keeps the start before the end.
                        m_thumbLeftX = offsetLeftX;
                        m_thumbRightX = offsetRightX;
                        this.SetCurrentValue(SelectionStartProperty, start);
                        this.SetCurrentValue(SelectionEndProperty, end);
                    }
                }

                // Draws from the pixel edges; after FinishDrawSelection these come from the
                // limited times.
                SetSelectedPosition();
            }
        }

        /// <summary>
        /// Ends drawing a new range and enforces MaxSelectionRange, then MinSelectionRange, by
        /// resizing from the edge where the drag started. If the resize runs past the X range, it
        /// slides the range back inside. It does nothing unless drawing is active, and then it
        /// relies on m_dragStart, which OnMouseDown set together with that mode.
        /// </summary>
        private void FinishDrawSelection()
        {
            if (!m_isNewSelectedPressed)
            {
                return;
            }
            m_isNewSelectedPressed = false;

            //calculate selection time range and limit it based on minimum and maximum range
            TimeSpan range = SelectionEnd.Subtract(SelectionStart);
            TimeSpan? limitedRange = null;
            if (MaxSelectionRange.HasValue && MaxSelectionRange != TimeSpan.Zero && range > MaxSelectionRange.Value)
            {
                limitedRange = MaxSelectionRange.Value;
            }
            else if (MinSelectionRange.HasValue && MinSelectionRange != TimeSpan.Zero && range < MinSelectionRange.Value)
            {
                limitedRange = MinSelectionRange.Value;
            }

            // A range within the limits keeps the drawn times and pixels unchanged.
            if (!limitedRange.HasValue)
            {
                return;
            }

            // The anchor is the edge that equals the drag start, and a rightward drag leaves it at
            // the left edge: with MaxSelectionRange at 2 hours, a drag from 08:00 to 11:00 spans 3
            // hours, so the end becomes 10:00.
            if (Math.Abs(m_dragStart.Value.X - m_thumbLeftX) < TOLERANCE)
            {
                //when user goes from left to right, change the end value to start + limited range
                SetCurrentValue(SelectionEndProperty, SelectionStart.Add(limitedRange.Value));

                // check if the selection area is inside the selection mask
                if (SelectionEnd > m_maximum)
                {
                    // Past the axis end the range slides left at its limited length: the end is
                    // pinned to m_maximum and the start placed that length before it.
                    SetCurrentValue(SelectionEndProperty, m_maximum);
                    SetCurrentValue(SelectionStartProperty, SelectionEnd.Subtract(limitedRange.Value));
                }
            }
            else if (Math.Abs(m_dragStart.Value.X - m_thumbRightX) < TOLERANCE)
            {
                //when user goes from right to left, change the start value to end - limited range
                SetCurrentValue(SelectionStartProperty, SelectionEnd.Subtract(limitedRange.Value));

                // check if the selection area is inside the selection mask
                if (SelectionStart < m_minimum)
                {
                    // Mirrors the end case: the start is pinned to m_minimum and the end placed
                    // that length after it.
                    SetCurrentValue(SelectionStartProperty, m_minimum);
                    SetCurrentValue(SelectionEndProperty, SelectionStart.Add(limitedRange.Value));
                }
            }

            // The pixel edges are recomputed from the final times, using only X; if neither edge
            // matched the drag start, the times are unchanged and this only maps them again.
            m_thumbLeftX = m_diagram.DiagramToPoint(SelectionStart, m_minY, m_diagram.AxisX, m_diagram.AxisY).Point.X;
            m_thumbRightX = m_diagram.DiagramToPoint(SelectionEnd, m_minY, m_diagram.AxisX, m_diagram.AxisY).Point.X;
        }
        #endregion Methods
    }
}
