// Stand-in for DevExpress WPF charts (not served by a registry): the members this project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace DevExpress.Xpf.Charts
{
    /// <summary>
    /// Imitates the DevExpress WPF chart types with plain WPF elements that draw no plot of their
    /// own. A ChartControl turns the visible series of its diagram into a ShownPoints list, which
    /// its template shows. The list is rebuilt once per dispatcher turn after series, points or
    /// data sources change. Series load their points from DataSource through the two data-member
    /// names, and axes take any unset limit from those points. XYDiagram2D maps argument/value
    /// pairs to chart positions linearly over each axis's visual range, and back, stacking its
    /// panes in equal bands.
    /// </summary>
    public enum ScaleType { Auto, Qualitative, Numerical, DateTime, TimeSpan }
    public enum DateTimeMeasureUnit { Millisecond, Second, Minute, Hour, Day, Week, Month, Quarter, Year }
    public enum DateTimeGridAlignment { Millisecond, Second, Minute, Hour, Day, Week, Month, Quarter, Year }
    public enum AggregateFunction { None, Average, Sum, Minimum, Maximum, Count, Histogram, Financial, Custom }
    public enum ChartAnimationMode { None, Disabled, OnLoad, OnDataChanged, OnLoadAndDataChanged }
    public enum ElementSelectionMode { None, Single, Multiple, Extended }
    public enum AnnotationHorizontalAlignment { Left, Center, Right }
    public enum AnnotationVerticalAlignment { Top, Center, Middle, Bottom }

    /// <summary>An element of a chart (series, axis, pane, title ...).</summary>
    public class ChartElement : FrameworkElement
    {
    }

    /// <summary>A title: it shows its Content.</summary>
    public class TitleBase : ChartElement
    {
        public static readonly DependencyProperty ContentProperty =
            DependencyProperty.Register("Content", typeof(object), typeof(TitleBase),
                new PropertyMetadata(null, (d, e) => ((TitleBase)d).m_presenter.Content = e.NewValue));

        private readonly ContentPresenter m_presenter = new ContentPresenter();

        public TitleBase()
        {
            AddVisualChild(m_presenter);
        }

        protected override int VisualChildrenCount => 1;

        protected override Visual GetVisualChild(int index) => m_presenter;

        protected override Size MeasureOverride(Size availableSize)
        {
            m_presenter.Measure(availableSize);
            return m_presenter.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            m_presenter.Arrange(new Rect(finalSize));
            return finalSize;
        }

        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }
    }

    public class Title : TitleBase
    {
        public FontWeight FontWeight
        {
            get { return (FontWeight)GetValue(TextElement.FontWeightProperty); }
            set { SetValue(TextElement.FontWeightProperty, value); }
        }
    }

    public class PaneTitle : TitleBase
    {
    }

    /// <summary>A point of a series: an argument and a value.</summary>
    public class SeriesPoint : ChartElement
    {
        public SeriesPoint()
        {
        }

        public SeriesPoint(string argument, double value)
        {
            Argument = argument;
            Value = value;
        }

        public SeriesPoint(DateTime argument, double value)
        {
            Argument = argument.ToString("o");
            DateTimeArgument = argument;
            Value = value;
        }

        public SeriesPoint(double argument, double value)
        {
            Argument = argument.ToString(System.Globalization.CultureInfo.InvariantCulture);
            NumericalArgument = argument;
            Value = value;
        }

        public Series Series { get; internal set; }
        public string Argument { get; set; }
        public DateTime DateTimeArgument { get; set; }
        public double NumericalArgument { get; set; }
        public double Value { get; set; }
        public Brush Brush { get; set; }
    }

    public class SeriesPointCollection : ObservableCollection<SeriesPoint>
    {
        private readonly Series m_series;

        internal SeriesPointCollection(Series series)
        {
            m_series = series;
        }

        protected override void InsertItem(int index, SeriesPoint item)
        {
            base.InsertItem(index, item);
            item.Series = m_series;
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnCollectionChanged(e);
            m_series.Diagram?.Chart?.InvalidateShownPoints();
        }

        public void AddRange(IEnumerable<SeriesPoint> points)
        {
            foreach (var point in points)
                Add(point);
        }
    }

    /// <summary>A series of points drawn by a chart.</summary>
    public class Series : ChartElement
    {
        public static readonly DependencyProperty DisplayNameProperty =
            DependencyProperty.Register("DisplayName", typeof(string), typeof(Series), new PropertyMetadata(string.Empty));

        public string DisplayName
        {
            get { return (string)GetValue(DisplayNameProperty); }
            set { SetValue(DisplayNameProperty, value); }
        }

        public static readonly DependencyProperty DataSourceProperty =
            DependencyProperty.Register("DataSource", typeof(object), typeof(Series), new PropertyMetadata(null, (d, e) =>
            {
                var series = (Series)d;
                if (e.OldValue is INotifyCollectionChanged oldItems)
                    oldItems.CollectionChanged -= series.OnDataSourceCollectionChanged;
                if (e.NewValue is INotifyCollectionChanged newItems)
                    newItems.CollectionChanged += series.OnDataSourceCollectionChanged;
                series.LoadDataSource();
            }));

        private string m_argumentDataMember;
        private string m_valueDataMember;
        private bool m_visible = true;

        public Series()
        {
            Points = new SeriesPointCollection(this);
        }

        public SeriesPointCollection Points { get; }

        internal Diagram Diagram { get; set; }

        /// <summary>The items the points are made of (a point an item), read through ArgumentDataMember and ValueDataMember.</summary>
        public object DataSource
        {
            get { return GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }

        public string ArgumentDataMember
        {
            get { return m_argumentDataMember; }
            set
            {
                m_argumentDataMember = value;
                LoadDataSource();
            }
        }

        public string ValueDataMember
        {
            get { return m_valueDataMember; }
            set
            {
                m_valueDataMember = value;
                LoadDataSource();
            }
        }

        private void OnDataSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            LoadDataSource();
        }

        /// <summary>The points again from DataSource: an item's argument and value are its ArgumentDataMember and
        /// ValueDataMember properties (a date argument stays a date); a null item (an unfilled slot) gives no point.</summary>
        private void LoadDataSource()
        {
            if (!(DataSource is IEnumerable items) || ArgumentDataMember == null || ValueDataMember == null)
                return;
            Points.Clear();
            foreach (var item in items.Cast<object>().Where(i => i != null))
            {
                var argument = DevExpress.Data.Filtering.CriteriaOperator.PropertyValue(item, ArgumentDataMember);
                var value = Convert.ToDouble(DevExpress.Data.Filtering.CriteriaOperator.PropertyValue(item, ValueDataMember));
                Points.Add(argument is DateTime date ? new SeriesPoint(date, value) : new SeriesPoint(Convert.ToString(argument), value));
            }
        }

        /// <summary>Whether the chart shows the series; a change shows the chart's points again.</summary>
        public bool Visible
        {
            get { return m_visible; }
            set
            {
                m_visible = value;
                Diagram?.Chart?.InvalidateShownPoints();
            }
        }

        public Brush Brush { get; set; }

        /// <summary>The pane the series is drawn in (XY series; null for the diagram's default pane).</summary>
        public Pane Pane { get; set; }
        public bool ShowInLegend { get; set; } = true;
        public bool? ToolTipEnabled { get; set; }
        public ScaleType ArgumentScaleType { get; set; } = ScaleType.Auto;
        public ScaleType ValueScaleType { get; set; } = ScaleType.Numerical;
        public bool DataSourceSorted { get; set; }
        public string LegendTextPattern { get; set; }
        public string ToolTipPointPattern { get; set; }
        public DataTemplate ToolTipPointTemplate { get; set; }
        public bool LabelsVisibility { get; set; }
        public PointOptions PointOptions { get; set; }
    }

    public class XYSeries : Series
    {
        public static readonly DependencyProperty CrosshairLabelPatternProperty =
            DependencyProperty.Register("CrosshairLabelPattern", typeof(string), typeof(XYSeries), new PropertyMetadata(null));

        public string CrosshairLabelPattern
        {
            get { return (string)GetValue(CrosshairLabelPatternProperty); }
            set { SetValue(CrosshairLabelPatternProperty, value); }
        }
    }

    public class XYSeries2D : XYSeries
    {
    }

    public class SegmentColorizerBase : ChartElement
    {
    }

    public class SegmentSeries2DBase : XYSeries2D
    {
        public SegmentColorizerBase SegmentColorizer { get; set; }
    }

    public class LineSeries2D : SegmentSeries2DBase
    {
        public bool MarkerVisible { get; set; }
    }

    public class LineStepSeries2D : LineSeries2D
    {
    }

    public class AreaSeries2D : XYSeries2D
    {
    }

    public class AreaStackedSeries2D : AreaSeries2D
    {
    }

    public class AreaStepStackedSeries2D : AreaStackedSeries2D
    {
    }

    public class PieSeries : Series
    {
    }

    public class PieSeries2D : PieSeries
    {
        public CustomPie2DModel Model { get; set; }
    }

    public class CustomPie2DModel : ChartElement
    {
        public ControlTemplate PointTemplate { get; set; }
    }

    /// <summary>Colours segments by the range (between RangeStops) their value falls in, one palette colour a range.</summary>
    public class RangeSegmentColorizer : SegmentColorizerBase
    {
        public DoubleCollection RangeStops { get; set; } = new DoubleCollection();
        public Palette Palette { get; set; }
    }

    public class Palette : ChartElement
    {
        public List<Color> Colors { get; } = new List<Color>();

        /// <summary>The colour for the index-th series or point (the colours repeat).</summary>
        public Color this[int index] => Colors.Count == 0 ? System.Windows.Media.Colors.Transparent : Colors[index % Colors.Count];
    }

    /// <summary>A palette of the colours given in Colors.</summary>
    public class CustomPalette : Palette
    {
        public CustomPalette()
        {
        }

        public CustomPalette(IEnumerable<Color> colors)
        {
            Colors.AddRange(colors);
        }
    }

    /// <summary>The limits of a range as they stand at one moment (a zoom or scroll gives the new ones).</summary>
    public class RangeInfo
    {
        public object MinValue { get; set; }
        public object MaxValue { get; set; }
    }

    /// <summary>A range of an axis: set limits (MinValue, MaxValue), or the data's own when not set.</summary>
    public class Range : ChartElement
    {
        public Range()
        {
        }

        internal Range(Axis axis)
        {
            Axis = axis;
        }

        internal Axis Axis { get; set; }

        private object m_minValue;
        private object m_maxValue;

        public object MinValue
        {
            get { return m_minValue; }
            set
            {
                m_minValue = value;
                Axis?.NotifyChanged();
            }
        }

        public double SideMarginsValue { get; set; } = double.NaN;

        public object MaxValue
        {
            get { return m_maxValue; }
            set
            {
                m_maxValue = value;
                Axis?.NotifyChanged();
            }
        }

        public bool AutoSideMargins { get; set; } = true;

        /// <summary>
        /// With no limit set, the range here is exactly the smallest or largest value of the
        /// visible series. SideMarginsValue and AutoSideMargins are never read, whereas DevExpress
        /// widens an automatic range by side margins.
        /// </summary>
        public object ActualMinValue => MinValue ?? Axis?.DataLimit(true);
        public object ActualMaxValue => MaxValue ?? Axis?.DataLimit(false);

        public double ActualMinValueInternal => Axis.ToDouble(ActualMinValue);
        public double ActualMaxValueInternal => Axis.ToDouble(ActualMaxValue);

        public void SetMinMaxValues(object minValue, object maxValue)
        {
            MinValue = minValue;
            MaxValue = maxValue;
        }

        public void SetAuto()
        {
            MinValue = null;
            MaxValue = null;
        }
    }

    /// <summary>An axis: its ranges (the chart's template shows its visual range) and its labels.</summary>
    public class Axis : ChartElement, INotifyPropertyChanged
    {
        public static readonly DependencyProperty CustomLabelItemsSourceProperty =
            DependencyProperty.Register("CustomLabelItemsSource", typeof(IEnumerable), typeof(Axis), new PropertyMetadata(null));

        public static readonly DependencyProperty CustomLabelItemTemplateProperty =
            DependencyProperty.Register("CustomLabelItemTemplate", typeof(DataTemplate), typeof(Axis), new PropertyMetadata(null));

        public Axis()
        {
            WholeRange = new Range(this);
            VisualRange = new Range(this);
        }

        internal Diagram Diagram { get; set; }

        private Range m_wholeRange;
        private Range m_visualRange;

        public Range WholeRange
        {
            get { return m_wholeRange; }
            set
            {
                m_wholeRange = value;
                if (value != null)
                    value.Axis = this;
                NotifyChanged();
            }
        }

        public Range VisualRange
        {
            get { return m_visualRange; }
            set
            {
                m_visualRange = value;
                if (value != null)
                    value.Axis = this;
                NotifyChanged();
            }
        }

        public ObservableCollection<ConstantLine> ConstantLinesBehind { get; } = new ObservableCollection<ConstantLine>();

        public Range ActualWholeRange => WholeRange;
        public Range ActualVisualRange => VisualRange.MinValue != null || VisualRange.MaxValue != null ? VisualRange : WholeRange;

        public AxisLabel Label { get; set; } = new AxisLabel();
        public ManualDateTimeScaleOptions DateTimeScaleOptions { get; set; } = new ManualDateTimeScaleOptions();
        public ContinuousNumericScaleOptions NumericScaleOptions { get; set; } = new ContinuousNumericScaleOptions();

        public IEnumerable CustomLabelItemsSource
        {
            get { return (IEnumerable)GetValue(CustomLabelItemsSourceProperty); }
            set { SetValue(CustomLabelItemsSourceProperty, value); }
        }

        public DataTemplate CustomLabelItemTemplate
        {
            get { return (DataTemplate)GetValue(CustomLabelItemTemplateProperty); }
            set { SetValue(CustomLabelItemTemplateProperty, value); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The bindings on the axis read it again: its ranges, or the data their limits come from, changed.</summary>
        internal void NotifyChanged()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }

        /// <summary>Whether this is an argument (X) axis.</summary>
        internal virtual bool IsArgumentAxis => false;

        /// <summary>The smallest (or largest) value the visible series put on this axis.</summary>
        internal object DataLimit(bool min)
        {
            var points = Diagram?.Series.Where(s => s.Visible).SelectMany(s => s.Points).ToList() ?? new List<SeriesPoint>();
            if (points.Count == 0)
                return null;
            if (!IsArgumentAxis)
                return min ? points.Min(p => p.Value) : points.Max(p => p.Value);
            if (points.Any(p => p.DateTimeArgument != default(DateTime)))
                return min ? points.Min(p => p.DateTimeArgument) : points.Max(p => p.DateTimeArgument);
            return min ? points.Min(p => p.NumericalArgument) : points.Max(p => p.NumericalArgument);
        }

        internal static double ToDouble(object value)
        {
            switch (value)
            {
                case null: return double.NaN;
                case DateTime d: return d.Ticks;
                case TimeSpan t: return t.Ticks;
                case IConvertible _: return Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
                default:
                    // a date of the application's own type, through its conversion to DateTime
                    return DevExpress.Data.Filtering.CriteriaOperator.TryConvertOperator(value, typeof(DateTime), out var date)
                        ? ((DateTime)date).Ticks : Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }

    public class Axis2D : Axis
    {
    }

    public class AxisX2D : Axis2D
    {
        internal override bool IsArgumentAxis => true;
    }

    public class AxisY2D : Axis2D
    {
    }

    public class AxisLabel : ChartElement
    {
    }

    public class ConstantLine : ChartElement
    {
        public object Value { get; set; }
        public ConstantLineTitle Title { get; set; }
        public LineStyle LineStyle { get; set; }
    }

    public class ConstantLineTitle : TitleBase
    {
    }

    public class ContinuousNumericScaleOptions : ChartElement
    {
        public bool AutoGrid { get; set; } = true;
        public double GridSpacing { get; set; } = 1;
        public double MinGridSpacingLength { get; set; } = 30;
    }

    public class ManualDateTimeScaleOptions : ChartElement
    {
        public bool AutoGrid { get; set; } = true;
        public double GridSpacing { get; set; } = 1;
        public double MinGridSpacingLength { get; set; } = 30;
        public DateTimeMeasureUnit MeasureUnit { get; set; } = DateTimeMeasureUnit.Day;
        public DateTimeGridAlignment GridAlignment { get; set; } = DateTimeGridAlignment.Day;
        public AggregateFunction AggregateFunction { get; set; } = AggregateFunction.Average;
    }

    public class ScrollBarOptions : ChartElement
    {
        public bool Visible { get; set; } = true;
    }

    public class LineStyle : ChartElement
    {
        public LineStyle()
        {
        }

        public LineStyle(int thickness)
        {
            Thickness = thickness;
        }

        public int Thickness { get; set; } = 1;
        public DashStyle DashStyle { get; set; }
    }

    public enum NumericFormat { General, FixedPoint, Number, Currency, Scientific, Percent }

    public class NumericOptions : ChartElement
    {
        public NumericFormat Format { get; set; }
        public int Precision { get; set; } = 2;
    }

    public class PointOptions : ChartElement
    {
        public NumericOptions ArgumentNumericOptions { get; set; } = new NumericOptions();
    }

    public class FreePosition : ChartElement
    {
        public FrameworkElement DockTarget { get; set; }
        public AnnotationHorizontalAlignment HorizontalAlignment { get; set; }
        public AnnotationVerticalAlignment VerticalAlignment { get; set; }
    }

    public class Annotation : ChartElement
    {
        public object Content { get; set; }
        public FreePosition ShapePosition { get; set; }
        public Brush Background { get; set; }
        public Brush BorderBrush { get; set; }
        public Thickness BorderThickness { get; set; }
    }

    /// <summary>An area of a diagram that shows series; its bounds are where its diagram lays it out.</summary>
    public class Pane : ChartElement
    {
        private Brush m_domainBrush;

        public PaneTitle Title { get; set; }

        public Brush DomainBrush
        {
            get { return m_domainBrush; }
            set
            {
                m_domainBrush = value;
                Diagram?.InvalidateVisual();
            }
        }

        public ScrollBarOptions AxisXScrollBarOptions { get; set; } = new ScrollBarOptions();
        public bool? EnableAxisXNavigation { get; set; }

        internal XYDiagram2D Diagram { get; set; }

        internal Rect Bounds => Diagram?.PaneBounds(this) ?? Rect.Empty;

        /// <summary>The pane's area in the chart (empty while the chart does not show its diagram).</summary>
        public Rect GetBounds()
        {
            return Bounds;
        }
    }

    /// <summary>A diagram of series. The chart's template presents it, and it lists the chart's points through the
    /// template's DiagramPointsTemplate, so the mouse over them reaches the diagram. Its series are its own, or one an
    /// item of SeriesItemsSource, made by SeriesItemTemplate with the item as its DataContext.</summary>
    public class Diagram : ChartElement
    {
        public static readonly DependencyProperty SeriesItemsSourceProperty =
            DependencyProperty.Register("SeriesItemsSource", typeof(IEnumerable), typeof(Diagram),
                new PropertyMetadata(null, (d, e) => ((Diagram)d).LoadSeriesItems()));

        public static readonly DependencyProperty SeriesItemTemplateProperty =
            DependencyProperty.Register("SeriesItemTemplate", typeof(DataTemplate), typeof(Diagram),
                new PropertyMetadata(null, (d, e) => ((Diagram)d).LoadSeriesItems()));

        private readonly ContentPresenter m_presenter = new ContentPresenter();
        private ChartControl m_chart;

        public Diagram()
        {
            Series.CollectionChanged += (s, e) =>
            {
                foreach (var series in Series)
                    series.Diagram = this;
                Chart?.InvalidateShownPoints();
            };
            m_presenter.SetResourceReference(ContentPresenter.ContentTemplateProperty, "DiagramPointsTemplate");
            AddVisualChild(m_presenter);
        }

        public ObservableCollection<Series> Series { get; } = new ObservableCollection<Series>();

        public IEnumerable SeriesItemsSource
        {
            get { return (IEnumerable)GetValue(SeriesItemsSourceProperty); }
            set { SetValue(SeriesItemsSourceProperty, value); }
        }

        public DataTemplate SeriesItemTemplate
        {
            get { return (DataTemplate)GetValue(SeriesItemTemplateProperty); }
            set { SetValue(SeriesItemTemplateProperty, value); }
        }

        internal ChartControl Chart
        {
            get { return m_chart; }
            set
            {
                m_chart = value;
                m_presenter.SetBinding(ContentPresenter.ContentProperty, new System.Windows.Data.Binding("ShownPoints") { Source = value });
            }
        }

        private void LoadSeriesItems()
        {
            if (SeriesItemTemplate == null)
                return;
            Series.Clear();
            foreach (var item in SeriesItemsSource ?? new object[0])
            {
                var series = (Series)SeriesItemTemplate.LoadContent();
                series.DataContext = item;
                Series.Add(series);
            }
        }

        protected override int VisualChildrenCount => 1;

        protected override Visual GetVisualChild(int index) => m_presenter;

        protected override Size MeasureOverride(Size availableSize)
        {
            m_presenter.Measure(availableSize);
            return m_presenter.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            m_presenter.Arrange(new Rect(finalSize));
            return finalSize;
        }
    }

    public class SimpleDiagram2D : Diagram
    {
    }

    /// <summary>A diagram with an argument axis X and a value axis Y over one or more panes.</summary>
    public class XYDiagram2D : Diagram
    {
        private AxisX2D m_axisX;
        private AxisY2D m_axisY;

        private Pane m_defaultPane;

        public XYDiagram2D()
        {
            AxisX = new AxisX2D();
            AxisY = new AxisY2D();
            DefaultPane = new Pane();
            Panes.CollectionChanged += (s, e) =>
            {
                foreach (var pane in Panes)
                    pane.Diagram = this;
                InvalidateVisual();
            };
        }

        public AxisX2D AxisX
        {
            get { return m_axisX; }
            set
            {
                m_axisX = value;
                if (value != null)
                    value.Diagram = this;
            }
        }

        public AxisY2D AxisY
        {
            get { return m_axisY; }
            set
            {
                m_axisY = value;
                if (value != null)
                    value.Diagram = this;
            }
        }

        public AxisX2D ActualAxisX => AxisX;
        public AxisY2D ActualAxisY => AxisY;

        public Pane DefaultPane
        {
            get { return m_defaultPane; }
            set
            {
                m_defaultPane = value;
                value.Diagram = this;
                InvalidateVisual();
            }
        }

        public ObservableCollection<Pane> Panes { get; } = new ObservableCollection<Pane>();

        /// <summary>
        /// Zoom and Scroll are never raised in this stub, unlike DevExpress, which raises them when
        /// the user zooms or scrolls the diagram, so their handlers do not run here.
        /// </summary>
        public event XYDiagram2DZoomEventHandler Zoom;

        public event XYDiagram2DScrollEventHandler Scroll;

        private Rect PaneArea => !DefaultPane.Bounds.IsEmpty ? DefaultPane.Bounds
            : new Rect(0, 0, Chart?.ActualWidth ?? 0, Chart?.ActualHeight ?? 0);

        /// <summary>The panes top to bottom: the default pane over the others.</summary>
        private List<Pane> PaneList => new[] { DefaultPane }.Concat(Panes).ToList();

        /// <summary>A pane's band of the diagram: each pane an equal share of its height.</summary>
        private Rect LocalBounds(Pane pane, List<Pane> panes)
        {
            double height = ActualHeight / panes.Count;
            return new Rect(0, panes.IndexOf(pane) * height, ActualWidth, height);
        }

        /// <summary>The pane's area in the chart as the diagram is laid out there (empty while the chart does not show
        /// the diagram, or the pane is not the diagram's).</summary>
        internal Rect PaneBounds(Pane pane)
        {
            var panes = PaneList;
            if (Chart == null || !Chart.IsAncestorOf(this) || !panes.Contains(pane))
                return Rect.Empty;
            return TransformToAncestor(Chart).TransformBounds(LocalBounds(pane, panes));
        }

        /// <summary>The pane whose area holds point (in the chart), or null.</summary>
        internal Pane PaneAt(Point point)
        {
            return PaneList.FirstOrDefault(p => p.Bounds.Contains(point));
        }

        /// <summary>Each pane's band in its DomainBrush (transparent without), under the listed points: the mouse
        /// anywhere over a pane is over the diagram.</summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            var panes = PaneList;
            foreach (var pane in panes)
                drawingContext.DrawRectangle(pane.DomainBrush ?? Brushes.Transparent, null, LocalBounds(pane, panes));
        }

        /// <summary>Where (argument, value) is drawn: linear over the axes' visual ranges in the pane.</summary>
        public ControlCoordinates DiagramToPoint(object argument, double value, AxisX2D axisX, AxisY2D axisY)
        {
            return DiagramToPoint(argument, value, axisX, axisY, PaneArea);
        }

        /// <summary>Where (argument, value) is drawn in the given pane (in the default pane's area while it is not laid out).</summary>
        public ControlCoordinates DiagramToPoint(object argument, double value, AxisX2D axisX, AxisY2D axisY, Pane pane)
        {
            return DiagramToPoint(argument, value, axisX, axisY, pane != null && !pane.Bounds.IsEmpty ? pane.Bounds : PaneArea);
        }

        private ControlCoordinates DiagramToPoint(object argument, double value, AxisX2D axisX, AxisY2D axisY, Rect area)
        {
            double xMin = axisX.ActualVisualRange.ActualMinValueInternal, xMax = axisX.ActualVisualRange.ActualMaxValueInternal;
            double yMin = axisY.ActualVisualRange.ActualMinValueInternal, yMax = axisY.ActualVisualRange.ActualMaxValueInternal;
            double x = ArgumentToDouble(argument);
            double px = xMax > xMin ? area.Left + (x - xMin) / (xMax - xMin) * area.Width : area.Left;
            double py = yMax > yMin ? area.Bottom - (value - yMin) / (yMax - yMin) * area.Height : area.Bottom;
            return new ControlCoordinates(new Point(px, py), area.Contains(new Point(px, py)));
        }

        public ControlCoordinates DiagramToPoint(DateTime argument, double value, AxisX2D axisX, AxisY2D axisY)
        {
            return DiagramToPoint((object)argument, value, axisX, axisY);
        }

        /// <summary>The (argument, value) drawn at point: the inverse of DiagramToPoint.</summary>
        public DiagramCoordinates PointToDiagram(Point point)
        {
            var area = PaneAt(point)?.Bounds ?? PaneArea;
            double xMin = AxisX.ActualVisualRange.ActualMinValueInternal, xMax = AxisX.ActualVisualRange.ActualMaxValueInternal;
            double yMin = AxisY.ActualVisualRange.ActualMinValueInternal, yMax = AxisY.ActualVisualRange.ActualMaxValueInternal;
            double x = area.Width > 0 ? xMin + (point.X - area.Left) / area.Width * (xMax - xMin) : xMin;
            double y = area.Height > 0 ? yMin + (area.Bottom - point.Y) / area.Height * (yMax - yMin) : yMin;
            bool isDate = AxisX.ActualVisualRange.ActualMinValue is DateTime;
            return new DiagramCoordinates(isDate && !double.IsNaN(x) ? new DateTime((long)x) : default(DateTime), x, y, area.Contains(point));
        }

        /// <summary>
        /// A text argument is placed by the first point carrying that text (the ticks of its
        /// DateTimeArgument, else its NumericalArgument), else by reading the text as a round-trip
        /// date, else as a number. DevExpress places qualitative arguments by their order on the
        /// axis instead.
        /// </summary>
        private double ArgumentToDouble(object argument)
        {
            if (argument is string text)
            {
                var point = Series.SelectMany(s => s.Points).FirstOrDefault(p => p.Argument == text);
                if (point != null)
                    return point.DateTimeArgument != default(DateTime) ? point.DateTimeArgument.Ticks : point.NumericalArgument;
                // the argument text of a date point (SeriesPoint(DateTime, value)) that no series holds
                if (DateTime.TryParseExact(text, "o", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind, out var date))
                    return date.Ticks;
            }
            return Axis.ToDouble(argument);
        }
    }

    public class XYDiagram2DPanesPanel : Panel
    {
    }

    /// <summary>The panel that shows a pane's data area.</summary>
    public class DomainPanel : Panel
    {
    }

    public class ControlCoordinates
    {
        internal ControlCoordinates(Point point, bool inPane)
        {
            Point = point;
            InPane = inPane;
        }

        public Point Point { get; }
        public bool InPane { get; }
    }

    public class DiagramCoordinates
    {
        internal DiagramCoordinates(DateTime dateTimeArgument, double numericalArgument, double numericalValue, bool isEmpty)
        {
            DateTimeArgument = dateTimeArgument;
            NumericalArgument = numericalArgument;
            NumericalValue = numericalValue;
            IsEmpty = !isEmpty;
        }

        public DateTime DateTimeArgument { get; }
        public double NumericalArgument { get; }
        public double NumericalValue { get; }
        public bool IsEmpty { get; }
    }

    public class CrosshairElement
    {
        public CrosshairElement(SeriesPoint seriesPoint)
        {
            SeriesPoint = seriesPoint;
        }

        public SeriesPoint SeriesPoint { get; }
        public Series Series => SeriesPoint?.Series;
        public bool Visible { get; set; } = true;
        public CrosshairLabelElement LabelElement { get; } = new CrosshairLabelElement();
    }

    public class CrosshairLabelElement
    {
        public string Text { get; set; }
    }

    public class CrosshairGroupHeaderElement
    {
        public string Text { get; set; }
        public FontWeight FontWeight { get; set; }
        public List<SeriesPoint> SeriesPoints { get; } = new List<SeriesPoint>();
    }

    public class CrosshairElementGroup
    {
        public CrosshairGroupHeaderElement HeaderElement { get; } = new CrosshairGroupHeaderElement();
        public List<CrosshairElement> CrosshairElements { get; } = new List<CrosshairElement>();
    }

    public class CustomDrawCrosshairEventArgs : EventArgs
    {
        public List<CrosshairElementGroup> CrosshairElementGroups { get; } = new List<CrosshairElementGroup>();
        public IEnumerable<CrosshairElement> CrosshairElements => CrosshairElementGroups.SelectMany(g => g.CrosshairElements);
    }

    public delegate void CustomDrawCrosshairEventHandler(object sender, CustomDrawCrosshairEventArgs e);

    public class XYDiagram2DScrollEventArgs : EventArgs
    {
        public XYDiagram2DScrollEventArgs(Range newXRange)
        {
            NewXRange = newXRange;
        }

        public Range NewXRange { get; }
    }

    public delegate void XYDiagram2DScrollEventHandler(object sender, XYDiagram2DScrollEventArgs e);

    public class XYDiagram2DZoomEventArgs : EventArgs
    {
        public XYDiagram2DZoomEventArgs(Range newXRange)
        {
            NewXRange = newXRange;
        }

        public Range NewXRange { get; }
    }

    public delegate void XYDiagram2DZoomEventHandler(object sender, XYDiagram2DZoomEventArgs e);

    /// <summary>What lies under a point of a chart.</summary>
    public class ChartHitInfo
    {
        internal ChartHitInfo(Diagram diagram, Pane pane, Series series, SeriesPoint seriesPoint)
        {
            Diagram = diagram;
            Pane = pane;
            Series = series;
            SeriesPoint = seriesPoint;
        }

        public Diagram Diagram { get; }
        public Pane Pane { get; }
        public bool InPane => Pane != null;
        public bool InDiagram => Diagram != null && Pane != null;
        public Series Series { get; }
        public SeriesPoint SeriesPoint { get; }
    }

    public class Legend : ChartElement
    {
        public bool Visible { get; set; } = true;
    }

    public class AxisScaleChangedEventArgs : EventArgs
    {
    }

    /// <summary>A point as a chart's default template lists it: its series and point, its share of the largest
    /// value (the length of its bar) and its colour.</summary>
    public class ShownPoint
    {
        internal ShownPoint(Series series, SeriesPoint point, double share, Brush brush)
        {
            Series = series;
            Point = point;
            Share = share;
            Brush = brush;
        }

        public Series Series { get; }
        public SeriesPoint Point { get; }
        public double Share { get; }
        public Brush Brush { get; }
    }

    /// <summary>A chart: a diagram of series, titles, legends and annotations.</summary>
    public class ChartControl : Control, DevExpress.Xpf.Printing.IPrintableControl
    {
        private static readonly DependencyPropertyKey ShownPointsKey =
            DependencyProperty.RegisterReadOnly("ShownPoints", typeof(IList<ShownPoint>), typeof(ChartControl), new PropertyMetadata(null));

        private bool m_shownPointsPending;
        private Tuple<object, object, object, object> m_scale;

        static ChartControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ChartControl), new FrameworkPropertyMetadata(typeof(ChartControl)));
        }

        /// <summary>What the default template lists: each shown series' points.</summary>
        public IList<ShownPoint> ShownPoints => (IList<ShownPoint>)GetValue(ShownPointsKey.DependencyProperty);

        /// <summary>ShownPoints are made again (and the axes, whose data limits may have moved, read again, and
        /// AxisScaleChanged raised if their ranges moved) once the current changes to the series are done. A point
        /// takes its own brush, else its series', else the palette's colour for the point (pies) or the series.</summary>
        internal void InvalidateShownPoints()
        {
            if (m_shownPointsPending)
                return;
            m_shownPointsPending = true;
            Dispatcher.BeginInvoke(new Action(() =>
            {
                m_shownPointsPending = false;
                var series = Diagram?.Series.Where(s => s.Visible).ToList() ?? new List<Series>();
                var max = series.SelectMany(s => s.Points).Select(p => Math.Abs(p.Value)).DefaultIfEmpty(0).Max();
                var shown = new List<ShownPoint>();
                for (int i = 0; i < series.Count; i++)
                {
                    for (int j = 0; j < series[i].Points.Count; j++)
                    {
                        var point = series[i].Points[j];
                        // The brush comes only from the point, its series or the palette. A
                        // SegmentColorizer such as RangeSegmentColorizer plays no part, while
                        // DevExpress colours line segments through it.
                        var brush = point.Brush ?? series[i].Brush ?? (Palette?.Colors.Count > 0 ? new SolidColorBrush(Palette[series[i] is PieSeries ? j : i]) : null);
                        shown.Add(new ShownPoint(series[i], point, max > 0 ? Math.Abs(point.Value) / max : 0, brush));
                    }
                }
                SetValue(ShownPointsKey, shown);
                var xy = Diagram as XYDiagram2D;
                xy?.AxisX?.NotifyChanged();
                xy?.AxisY?.NotifyChanged();
                // the axes' whole ranges, once points have moved them, are a new scale for AxisScaleChanged
                var scale = Tuple.Create(xy?.AxisX?.WholeRange.ActualMinValue, xy?.AxisX?.WholeRange.ActualMaxValue,
                    xy?.AxisY?.WholeRange.ActualMinValue, xy?.AxisY?.WholeRange.ActualMaxValue);
                // The event fires here when the whole-range limits of the axes differ from the
                // last ones seen and at least one point is shown. DevExpress raises
                // AxisScaleChanged when its automatically chosen scale options change.
                if (xy != null && shown.Count > 0 && !scale.Equals(m_scale))
                {
                    m_scale = scale;
                    AxisScaleChanged?.Invoke(this, new AxisScaleChangedEventArgs());
                }
            }));
        }

        IList<string> DevExpress.Xpf.Printing.IPrintableControl.GetPrintHeaders()
        {
            return new List<string> { "Series", "Argument", "Value" };
        }

        IEnumerable<IList<string>> DevExpress.Xpf.Printing.IPrintableControl.GetPrintRows()
        {
            return (Diagram?.Series ?? Enumerable.Empty<Series>()).SelectMany(s => s.Points.Select(p =>
                (IList<string>)new List<string> { s.DisplayName, p.Argument, p.Value.ToString(System.Globalization.CultureInfo.CurrentCulture) }));
        }

        public static readonly DependencyProperty DiagramProperty =
            DependencyProperty.Register("Diagram", typeof(Diagram), typeof(ChartControl), new PropertyMetadata(null,
                (d, e) =>
                {
                    if (e.NewValue is Diagram diagram)
                        diagram.Chart = (ChartControl)d;
                    ((ChartControl)d).InvalidateShownPoints();
                }));

        public Diagram Diagram
        {
            get { return (Diagram)GetValue(DiagramProperty); }
            set { SetValue(DiagramProperty, value); }
        }

        public Palette Palette { get; set; }
        public Legend Legend { get; set; }
        public ObservableCollection<Legend> Legends { get; } = new ObservableCollection<Legend>();
        public ObservableCollection<Title> Titles { get; } = new ObservableCollection<Title>();
        public ObservableCollection<Annotation> Annotations { get; } = new ObservableCollection<Annotation>();
        public ElementSelectionMode SelectionMode { get; set; }
        public ChartAnimationMode AnimationMode { get; set; }
        public bool AutoLayout { get; set; } = true;

        /// <summary>
        /// Never raised in this stub, which draws no crosshair; DevExpress raises it each time it
        /// draws the crosshair.
        /// </summary>
        public event CustomDrawCrosshairEventHandler CustomDrawCrosshair;

        public event EventHandler<AxisScaleChangedEventArgs> AxisScaleChanged;

        /// <summary>The pane and the series point under point: the one listed there, else the nearest (by argument).</summary>
        public ChartHitInfo CalcHitInfo(Point point)
        {
            var xy = Diagram as XYDiagram2D;
            var pane = xy == null ? null : xy.PaneAt(point) ?? (xy.DefaultPane.Bounds.IsEmpty ? xy.DefaultPane : null);
            if ((InputHitTest(point) as FrameworkElement)?.DataContext is ShownPoint shown)
                return new ChartHitInfo(Diagram, pane, shown.Series, shown.Point);
            if (xy == null)
                return new ChartHitInfo(Diagram, null, null, null);
            // Unlike DevExpress, whose hit info has no series point when none lies under the
            // mouse, this falls back to the visible point drawn nearest to the position. So a
            // position far from every point can still name one.
            SeriesPoint nearest = null;
            double distance = double.MaxValue;
            foreach (var series in xy.Series.Where(s => s.Visible))
            {
                foreach (var p in series.Points)
                {
                    var at = xy.DiagramToPoint(p.Argument, p.Value, xy.AxisX, xy.AxisY, series.Pane).Point;
                    var d = (at - point).Length;
                    if (d < distance)
                    {
                        distance = d;
                        nearest = p;
                    }
                }
            }
            return new ChartHitInfo(Diagram, pane, nearest?.Series, nearest);
        }

    }
}
