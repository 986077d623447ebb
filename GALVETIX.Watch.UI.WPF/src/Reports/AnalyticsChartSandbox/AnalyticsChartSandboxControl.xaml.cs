/*
 * A sandbox analytics report that fills a chart with generated load data whose shape is set by
 * dependency properties. OnLoaded creates the chart inside the template placeholder
 * "sandboxChart", and SetFilter subscribes to the filter's start button. Each click reads the
 * properties, builds one point list over the filter's time range, adds that same list to every
 * series, and configures the axis and range between BeginInit and EndInit. Points are either
 * random or fixed patterns: fractions of one when UsePercents is set, whole numbers otherwise, and
 * a disconnect pattern that mixes -1 entries with real loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using DevExpress.Xpf.Charts;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Reports.Common.Helpers;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsChartSandbox
{
    public class AnalyticsChartSandboxControl : BaseAnalysisControl
    {
        protected override void OnScrollEnabled(bool? isBottom = default)
        {
            base.OnScrollEnabled(isBottom);
        }

        protected override void OnScrollDisabled(bool? isBottom = default)
        {
            base.OnScrollDisabled(isBottom);
        }


        public AnalyticsChartSandboxControl()
        {
            Loaded += OnLoaded;
            // No data source is queried; points are generated on each start click, so the control
            // is marked as having data from the start.
            IsDataAvailable = true;
        }

        /// <summary>
        /// Loaded can fire more than once in WPF, so the null Content check keeps the first chart
        /// instead of replacing it. If the template has no placeholder, m_chart stays null and
        /// start clicks do nothing.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            var placeholder = Template.FindName("sandboxChart", this) as ContentControl;
            if (placeholder == null)
                return;

            if (placeholder.Content == null)
            {
                var chart = new SandBoxChartControl();
                placeholder.Content = chart;
                m_chart = chart;
            }
        }

        public override void SetFilter(FilterAnalyticsViewModel filter)
        {
            base.SetFilter(filter);

            filter.ShowTimeFrame = true;
            filter.SetCanReset(); // Due to settingPart just exists, we need to enable reset button manually
            // Start is allowed for any argument, whatever the filter holds.
            filter.CanExecuteStart = x => true;
            // Removing before adding leaves exactly one handler when SetFilter is called again
            // with the same filter.
            filter.StartButtonClick -= Filter_StartButtonClick;
            filter.StartButtonClick += Filter_StartButtonClick;
        }

        /// <summary>
        /// Assigned only in OnLoaded and null until the placeholder is filled.
        /// </summary>
        private SandBoxChartControl m_chart;

        // SeriesCount
        public static readonly DependencyProperty SeriesCountProperty =
            DependencyProperty.Register("SeriesCount", typeof(int), typeof(AnalyticsChartSandboxControl), new PropertyMetadata(5));

        /// <summary>
        /// Number of series built per click; zero or less yields an empty series array.
        /// </summary>
        public int SeriesCount
        {
            get => (int)this.GetValue(SeriesCountProperty);
            set => this.SetValue(SeriesCountProperty, value);
        }

        // SeriesInDefaultPane Property

        public static readonly DependencyProperty SeriesInDefaultPaneProperty =
            DependencyProperty.Register("SeriesInDefaultPane", typeof(int), typeof(AnalyticsChartSandboxControl), new PropertyMetadata(1));

        /// <summary>
        /// Series whose index is below this value go to the default pane; with the defaults 5 and
        /// 1, only series 0 does.
        /// </summary>
        public int SeriesInDefaultPane
        {
            get => (int)this.GetValue(SeriesInDefaultPaneProperty);
            set => this.SetValue(SeriesInDefaultPaneProperty, value);
        }

        // ShowNameOfFirstSeries Property

        public static readonly DependencyProperty ShowNameOfFirstSeriesProperty =
            DependencyProperty.Register("ShowNameOfFirstSeries", typeof(bool), typeof(AnalyticsChartSandboxControl), new PropertyMetadata(true));

        /// <summary>
        /// When false, series 0 gets a null caption.
        /// </summary>
        public bool ShowNameOfFirstSeries
        {
            get => (bool)this.GetValue(ShowNameOfFirstSeriesProperty);
            set => this.SetValue(ShowNameOfFirstSeriesProperty, value);
        }

        // UsePercents Property

        public static readonly DependencyProperty UsePercentsProperty =
            DependencyProperty.Register("UsePercents", typeof(bool), typeof(AnalyticsChartSandboxControl), new PropertyMetadata(false));

        /// <summary>
        /// True selects fraction generators with a fixed Y maximum of 1 and percent labels; false
        /// selects integer generators with the Y maximum set to the largest value.
        /// </summary>
        public bool UsePercents
        {
            get => (bool)this.GetValue(UsePercentsProperty);
            set => this.SetValue(UsePercentsProperty, value);
        }

        // RandomPoints Property

        public static readonly DependencyProperty RandomPointsProperty =
            DependencyProperty.Register("RandomPoints", typeof(bool), typeof(AnalyticsChartSandboxControl), new PropertyMetadata(true));

        /// <summary>
        /// Chooses random generators over the fixed six-point patterns; in percent mode it is
        /// ignored while SeriesWithDisconnects is true.
        /// </summary>
        public bool RandomPoints
        {
            get => (bool)this.GetValue(RandomPointsProperty);
            set => this.SetValue(RandomPointsProperty, value);
        }

        // RandomPointCount Property

        public static readonly DependencyProperty RandomPointCountProperty =
            DependencyProperty.Register("RandomPointCount", typeof(int), typeof(AnalyticsChartSandboxControl), new PropertyMetadata(200));

        /// <summary>
        /// Upper limit on random points; generation also stops past the range end, and a value
        /// below 1 makes generation throw.
        /// </summary>
        public int RandomPointCount
        {
            get => (int)this.GetValue(RandomPointCountProperty);
            set => this.SetValue(RandomPointCountProperty, value);
        }

        // MaxValueInt Property

        public static readonly DependencyProperty MaxValueIntProperty =
            DependencyProperty.Register("MaxValueInt", typeof(int), typeof(AnalyticsChartSandboxControl), new PropertyMetadata(10, OnMaxValueIntChanged));

        /// <summary>
        /// Inclusive upper bound for random integer values; 10 gives values from 0 through 10.
        /// </summary>
        public int MaxValueInt
        {
            get => (int)this.GetValue(MaxValueIntProperty);
            set => this.SetValue(MaxValueIntProperty, value);
        }
        private static void OnMaxValueIntChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        // YShiftInPercents Property

        public static readonly DependencyProperty YShiftInPercentsProperty =
            DependencyProperty.Register("YShiftInPercents", typeof(double), typeof(AnalyticsChartSandboxControl), new PropertyMetadata(1.0));

        /// <summary>
        /// Passed unchanged to ConfigureYAxis.
        /// </summary>
        public double YShiftInPercents
        {
            get => (double)this.GetValue(YShiftInPercentsProperty);
            set => this.SetValue(YShiftInPercentsProperty, value);
        }

        // SeriesWithDisconnects Property

        public static readonly DependencyProperty SeriesWithDisconnectsProperty =
            DependencyProperty.Register("SeriesWithDisconnects", typeof(bool), typeof(AnalyticsChartSandboxControl), new PropertyMetadata(true));

        /// <summary>
        /// In percent mode this selects the disconnect pattern, and in every mode it routes series
        /// through AddRangeForSeriesWithDisconnects instead of AddRangeSimple.
        /// </summary>
        public bool SeriesWithDisconnects
        {
            get => (bool)this.GetValue(SeriesWithDisconnectsProperty);
            set => this.SetValue(SeriesWithDisconnectsProperty, value);
        }

        /// <summary>
        /// Returns early until OnLoaded has created the chart. Property values are read once into
        /// locals, and a single point list is shared by all series, so every series shows the same
        /// data.
        /// </summary>
        private void Filter_StartButtonClick(object sender, EventArgs e)
        {
            var chart = m_chart;
            if (chart == null)
                return;

            int count = SeriesCount;
            int seriesInDefaultPane = SeriesInDefaultPane;
            var showNameOfFirstSeries = ShowNameOfFirstSeries;
            var usePercents = UsePercents;
            var randomPoints = RandomPoints;
            var randomPointCount = RandomPointCount;
            var maxValueInt = MaxValueInt;
            var yShiftInPercents = YShiftInPercents;
            int precision = 4;

            // Custom
            string valuePattern = "";
            List<SeriesPoint> points;
            double yMax = 0;
            Func<double, string> yTranslate;
            // In percent mode the disconnect pattern takes priority over the random points.
            if (usePercents)
            {
                valuePattern = "Load: {V:p}";
                if (SeriesWithDisconnects)
                    points = GeneratePointsWithDisconnects(Filter.Model.TimeParams);
                else if (randomPoints)
                    points = GeneratePoints(Filter.Model.TimeParams, randomPointCount);
                else
                    points = Generate6Points(Filter.Model.TimeParams);

                // Fraction values never exceed 1: NextDouble is below 1 and the fixed patterns
                // peak at 1.00.
                yMax = 1;
                // For example, 0.75 is shown as 75 percent, with culture-dependent spacing and
                // sign.
                yTranslate = x => x.ToString("P0");
            }
            else
            {
                valuePattern = "Load: {V}";
                if (randomPoints)
                    points = GenerateIntPoints(Filter.Model.TimeParams, randomPointCount, maxValueInt);
                else
                    points = Generate6IntPoints(Filter.Model.TimeParams);

                // The axis top follows the data; with the fixed integer pattern it is 75.
                yMax = points.Max(x => x.Value);
                yTranslate = x => x.ToString();
            }

            // Now series

            chart.BeginInit();

            // Every chart change from here through EnableInteraction sits between BeginInit and
            // EndInit.
            chart.RemoveAllSeries();

            var series = new List<SeriesInfo>();

            for (int i = 0; i < count; i++)
            {
                // Видимая
                bool isShowInDefaultPane = i < seriesInDefaultPane;

                var caption = ChartHelper.GetLocalizableChannelName("Series", 1, (uint)i, 0);
                if (!showNameOfFirstSeries && i == 0)
                    caption = null;

                BindingBase valueBinding = new Text_Load_LabelPattern().ProvideBinding();

                var s1Info = SeriesFactory.Create(
                    caption: caption,
                    limitsResponsibility: valueBinding,

                    isShownInDefaultPane: isShowInDefaultPane

                    , dataTag: null
                    );

                // Both paths get the shared point list and the current timeframe. The simple path
                // colours segments with range stops 0 to 1 and a palette built from the theme's
                // selected colour.
                if (SeriesWithDisconnects)
                    ChartHelper.AddRangeForSeriesWithDisconnects(s1Info, points, Filter.Model.TimeParams.GetTimeframe(), true);
                else
                    ChartHelper.AddRangeSimple(s1Info, points, new RangeSegmentColorizer
                        {
                            RangeStops = new DoubleCollection { 0.0, 1 },
                            Palette = new CustomPalette(ChartHelper.GetColor(ThemeKeys.System_Color_Selected))
                        },
                        true,
                        Filter.Model.TimeParams.GetTimeframe(),
                        true
                        );

                series.Add(s1Info);
            }

            // m_chart is the same reference as chart here; the axis is configured after all series
            // are built.
            m_chart.ConfigureYAxis(
                max: yMax,
                precision: precision,
                customLabelTranslate: yTranslate,
                usePercents: usePercents,
                yShiftInPercents: yShiftInPercents);

            // The chart receives the filter's full range, its timeframe and every built series
            // together.
            m_chart.Set(Filter.Model.TimeParams.GetRange(), Filter.Model.TimeParams.GetTimeframe(), series.ToArray());

            // Interaction - always
            m_chart.EnableInteraction = true;

            chart.EndInit();

            OnComplete(true, false);
        }

        /// <summary>
        /// Shared by all instances of the control.
        /// </summary>
        static Random s_rnd = new Random();

        /// <summary>
        /// Generic function to generate points
        /// </summary>
        private List<SeriesPoint> GeneratePoints(TimeParams time, int count)
        {
            // A count below 1 throws a plain Exception.
            if (count < 1)
                throw new Exception();

            var ret = new List<SeriesPoint>();

            var r = time.GetRange();
            var tf = time.GetTimeframe();

            for (int i = 0; i < count; i++)
            {
                // Point i starts i timeframe spans after the range begin; with a one-hour frame, i
                // = 3 gives Begin plus three hours.
                DateTimeEx dt = r.Begin.AddMilliseconds(i * tf.GetSpan().TotalMilliseconds);

                // Points are capped by the range as well as by count: a 24-hour range with a
                // one-hour frame and count 200 gives 25 points, because a point exactly at End is
                // kept.
                if (dt > r.End)
                    break;

                // Values fall in [0, 1).
                SeriesPoint point = new SeriesPoint(dt, s_rnd.NextDouble() * 1);
                ret.Add(point);
            }
            return ret;
        }

        /// <summary>
        /// Generic function to generate points
        /// </summary>
        private List<SeriesPoint> GenerateIntPoints(TimeParams time, int count, int maxValue)
        {
            if (count < 1)
                throw new Exception();

            var ret = new List<SeriesPoint>();

            var r = time.GetRange();
            var tf = time.GetTimeframe();

            for (int i = 0; i < count; i++)
            {
                DateTimeEx dt = r.Begin.AddMilliseconds(i * tf.GetSpan().TotalMilliseconds);

                if (dt > r.End)
                    break;

                // Truncating NextDouble times (maxValue + 1) gives each integer from 0 through
                // maxValue an equal chance; maxValue 10 gives 0 to 10.
                SeriesPoint point = new SeriesPoint(dt, (int)(s_rnd.NextDouble() * (maxValue + 1)));
                ret.Add(point);
            }
            return ret;
        }

        /// <summary>
        /// Generic function to generate points
        /// </summary>
        private List<SeriesPoint> Generate3Points(TimeParams time)
        {
            var ret = new List<SeriesPoint>();

            var r = time.GetRange();
            var tf = time.GetTimeframe();

            // Three fixed fractions, 0, 0.75 and 0.25, on frames 0 to 2.
            ret.Add(new SeriesPoint(r.Begin.AddMilliseconds(0 * tf.GetSpan().TotalMilliseconds), 0.00));
            ret.Add(new SeriesPoint(r.Begin.AddMilliseconds(1 * tf.GetSpan().TotalMilliseconds), 0.75));
            ret.Add(new SeriesPoint(r.Begin.AddMilliseconds(2 * tf.GetSpan().TotalMilliseconds), 0.25));
           
            return ret;
        }

        /// <summary>
        /// Generic function to generate points
        /// </summary>
        private List<SeriesPoint> Generate6Points(TimeParams time)
        {
            var ret = new List<SeriesPoint>();

            var r = time.GetRange();
            var tf = time.GetTimeframe();

            // Fixed fractions 0, 0.75, 0.25, 1, 0.33 and 0 on frames 0 to 5, placed without
            // checking the range end.
            ret.Add(new SeriesPoint(r.Begin.AddMilliseconds(0 * tf.GetSpan().TotalMilliseconds), 0.00));
            ret.Add(new SeriesPoint(r.Begin.AddMilliseconds(1 * tf.GetSpan().TotalMilliseconds), 0.75));
            ret.Add(new SeriesPoint(r.Begin.AddMilliseconds(2 * tf.GetSpan().TotalMilliseconds), 0.25));
            ret.Add(new SeriesPoint(r.Begin.AddMilliseconds(3 * tf.GetSpan().TotalMilliseconds), 1.00));
            ret.Add(new SeriesPoint(r.Begin.AddMilliseconds(4 * tf.GetSpan().TotalMilliseconds), 0.33));
            ret.Add(new SeriesPoint(r.Begin.AddMilliseconds(5 * tf.GetSpan().TotalMilliseconds), 0.00));

            return ret;
        }

        private List<SeriesPoint> Generate6IntPoints(TimeParams time)
        {
            var ret = new List<SeriesPoint>();

            var r = time.GetRange();
            var tf = time.GetTimeframe();

            // The integer pattern gives 0, 75, 25, 1, 33 and 0, so yMax becomes 75.
            ret.Add(new SeriesPoint(r.Begin.AddMilliseconds(0 * tf.GetSpan().TotalMilliseconds), 0));
            ret.Add(new SeriesPoint(r.Begin.AddMilliseconds(1 * tf.GetSpan().TotalMilliseconds), (int)(0.75 * 100)));
            ret.Add(new SeriesPoint(r.Begin.AddMilliseconds(2 * tf.GetSpan().TotalMilliseconds), (int)(0.25 *100)));
            ret.Add(new SeriesPoint(r.Begin.AddMilliseconds(3 * tf.GetSpan().TotalMilliseconds), 1));
            ret.Add(new SeriesPoint(r.Begin.AddMilliseconds(4 * tf.GetSpan().TotalMilliseconds), (int)(0.33 * 100)));
            ret.Add(new SeriesPoint(r.Begin.AddMilliseconds(5 * tf.GetSpan().TotalMilliseconds), 0 * 100));

            return ret;
        }

        /// <summary>
        /// Start of frame i, using the same arithmetic as the generators; i = 2 gives Begin plus
        /// two timeframe spans.
        /// </summary>
        private DateTimeEx GetFrameN(TimeParams time, int i)
        {
            var r = time.GetRange();
            var tf = time.GetTimeframe();

            return r.Begin.AddMilliseconds(i * tf.GetSpan().TotalMilliseconds);
        }

        /// <summary>
        /// Generic function to generate points
        /// </summary>
        private List<SeriesPoint> GeneratePointsWithDisconnects(TimeParams time)
        {
            // Fourteen points on frames 0 to 13, placed without checking the range end. Frames 0,
            // 1, 4, 5, 8, 11 and 13 hold -1, and the other frames hold loads between 0 and 0.63.
            var ret = new List<SeriesPoint>();

            var r = time.GetRange();
            var tf = time.GetTimeframe();

            // Отключен
            ret.Add(new SeriesPoint(GetFrameN(time, 0), -1d));
            ret.Add(new SeriesPoint(GetFrameN(time, 1), -1d));
            ret.Add(new SeriesPoint(GetFrameN(time, 2), 0.330d));
            ret.Add(new SeriesPoint(GetFrameN(time, 3), 0.530d));
            ret.Add(new SeriesPoint(GetFrameN(time, 4), -1d));
            ret.Add(new SeriesPoint(GetFrameN(time, 5), -1d));
            ret.Add(new SeriesPoint(GetFrameN(time, 6), 0.130d));
            ret.Add(new SeriesPoint(GetFrameN(time, 7), 0.630d));
            ret.Add(new SeriesPoint(GetFrameN(time, 8), -1d));
            ret.Add(new SeriesPoint(GetFrameN(time, 9), 0.000d));
            ret.Add(new SeriesPoint(GetFrameN(time, 10), 0.000d));
            ret.Add(new SeriesPoint(GetFrameN(time, 11), -1d));
            ret.Add(new SeriesPoint(GetFrameN(time, 12), 0.630d));
            ret.Add(new SeriesPoint(GetFrameN(time, 13), -1d));

            return ret;
        }
    }
}
