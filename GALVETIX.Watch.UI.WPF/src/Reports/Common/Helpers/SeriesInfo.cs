/*
 * Builds DevExpress step-line chart series and fills them with time-stamped points. SeriesFactory
 * creates a LineStepSeries2D with a DateTime argument axis and wraps it in SeriesInfo, together
 * with its title, pane choice, optional maximum and tag. ChartHelper's AddRange overloads convert
 * report points into SeriesPoint lists, set a segment colorizer, append the points and can add one
 * closing point through NormalizePoints. Colours come from the current theme, and channel titles
 * are multi-bindings that format a localized pattern with system, site, peer and slot numbers.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using DevExpress.Xpf.Charts;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Watch.Objects.Commands.Reports;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsAllChannelsBusy;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.UI.WPF.Framework.Language;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;

namespace GALVETIX.Watch.UI.WPF.Reports.Common.Helpers
{
	/// <summary>
	/// Either Title or TitleStr is filled, depending on which factory overload created it; the
	/// other one is null.
	/// </summary>
	public class SeriesInfo
	{
		public SeriesPointCollection Points { get { return Series.Points; } }
		public LineStepSeries2D Series;
		public BindingBase Title;
		public String TitleStr;
		public Object Tag;
		public double? MaxValue;
		public bool IsDefaultPane;
		public SeriesInfo(LineStepSeries2D series, BindingBase title, String titleStr, Binding labelPattern, bool isDefaultPane, double? maxValue = null, Object tag=null)
		{
			Series = series;
			Title = title;
			TitleStr = titleStr;
			if (labelPattern != null)
				series.SetBinding(XYSeries2D.CrosshairLabelPatternProperty, labelPattern);
			IsDefaultPane = isDefaultPane;
			MaxValue = maxValue;
			Tag = tag;
		}
	}

	public static class SeriesFactory
	{
		public static SeriesInfo Create(String title, Binding labelPattern, bool isDefaultPane = true, double? maxValue = null, Object tag = null, bool drawMarkers = false)
		{
			var series = CreateStepLine();
			series.MarkerVisible = drawMarkers;
			return new SeriesInfo(series, null, title, labelPattern, isDefaultPane, maxValue, tag);
		}
		public static SeriesInfo Create(BindingBase title, Binding labelPattern, bool isDefaultPane, double? maxValue=null, Object tag = null)
		{
			return new SeriesInfo(CreateStepLine(), title, null, labelPattern, isDefaultPane, maxValue, tag);
		}
		/// <summary>
		/// DataSourceSorted tells the chart that points already arrive in time order, so callers
		/// must add them sorted by date.
		/// </summary>
		private static LineStepSeries2D CreateStepLine()
		{
			return new LineStepSeries2D
			{
				ArgumentScaleType = ScaleType.DateTime,
				ValueScaleType = ScaleType.Numerical,
				DataSourceSorted = true,

				ShowInLegend = false,
				ToolTipEnabled = false
			};
		}
	}

	public static class ChartHelper
	{
		public static Color GetColor(this ThemeKeys key)
		{
			// The theme entry named key.ToString() must be a SolidColorBrush; otherwise the cast
			// throws.
			return ((SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme[key.ToString()]).Color;
		}

		public static void AddRangeForSeriesWithDisconnects(this SeriesInfo s,
			System.Collections.Generic.IList<ValueArgumentPoint> points,
			TimeFrame? frame, bool? addFrameInEnd = null)
		{
			s.AddRangeForSeriesWithDisconnects(points.Select(x => new SeriesPoint((DateTime)x.Argument, x.Value)).ToList(), frame, addFrameInEnd);
		}
		public static void AddRangeForSeriesWithDisconnects(this SeriesInfo s,
			System.Collections.Generic.IList<SeriesPoint> points,
			TimeFrame? frame, bool? addFrameInEnd = null)
		{
			foreach (var pt in points)
			{
				// The stops -1, -0.0001 and 1 define two ranges with the disconnect and connect
				// colours. A value of -1 is moved to -0.00011, which lies inside the first range
				// rather than on its edge.
				if (pt.Value == -1) pt.Value = -0.00011;
			}
			s.Points.AddRange(points);
	
			s.Series.SegmentColorizer = new RangeSegmentColorizer
			{
				RangeStops = new DoubleCollection { -1, -0.0001, 1 },
				Palette = ConnectDisconnectPalette
			};
	
			// Any non-null addFrameInEnd, false included, appends the closing point.
			if (addFrameInEnd != null && frame != null)
				NormalizePoints(s.Points, frame.Value);
		}

		public static void AddRangeSimple(this SeriesInfo s,
			System.Collections.Generic.IList<ValueArgument2Point> points,
			SegmentColorizerBase colorizer,
			bool ignoreMinusOneValues = false,
			TimeFrame? frame = null,
			bool? addFrameInEnd = null)
		{
			s.AddRangeSimple(points.Select(x => new SeriesPoint((DateTime)x.Argument, x.Value)).ToList(), colorizer, ignoreMinusOneValues, frame, addFrameInEnd);
		}
		public static void AddRangeSimple(this SeriesInfo s,
		System.Collections.Generic.IList<ValueArgumentPoint> points,
		SegmentColorizerBase colorizer,
		bool ignoreMinusOneValues = false,
		TimeFrame? frame = null,
		bool? addFrameInEnd = null)
		{
			s.AddRangeSimple(points.Select(x => new SeriesPoint((DateTime)x.Argument, x.Value)).ToList(), colorizer, ignoreMinusOneValues, frame, addFrameInEnd);
		}
		public static void AddRangeSimple(this SeriesInfo s,
		System.Collections.Generic.IList<SeriesPoint> points,
		SegmentColorizerBase colorizer,
		bool ignoreMinusOneValues = false,
		TimeFrame? frame = null,
		bool? addFrameInEnd = null)
		{
			s.Series.SegmentColorizer = colorizer;
			// Filtering runs only when a frame is also given. Negative points are dropped, and a
			// zero point is inserted at each boundary between a non-negative value and a negative
			// one. For example, values 5, -1, -1, 3 at t1 to t4 give 5@t1, 0@t2, 0@t4, 3@t4, so
			// the line drops to zero over the gap instead of joining across it.
			if (ignoreMinusOneValues && frame != null)
			{
				var nvalues = new System.Collections.Generic.List<SeriesPoint>();
				SeriesPoint np = null;
				for (int i = 0; i < points.Count; i++)
				{
					var c = points[i];
					if (np != null && np.Value < 0 && c.Value >= 0)
						nvalues.Add(new SeriesPoint(c.DateTimeArgument, 0));

					if (c.Value >= 0)
						nvalues.Add(c);

					if (np != null && np.Value >= 0 && c.Value < 0)
						nvalues.Add(new SeriesPoint(c.DateTimeArgument, 0));
					np = c;
				}
				s.Points.AddRange(nvalues);
			}
			else
				s.Points.AddRange(points);
			if (addFrameInEnd != null && frame != null)
				NormalizePoints(s.Points, frame.Value);
		}	

		/// <summary>
		/// The single range covers all doubles, so every segment gets the one theme colour.
		/// </summary>
		public static SegmentColorizerBase CreateSimpleColorizer(ThemeKeys key)
		{
			return new RangeSegmentColorizer
			{
				RangeStops = new DoubleCollection {
					double.MinValue, double.MaxValue,
				},
				Palette = new CustomPalette(
					new Color[] {
						key.GetColor()
					})
			};
		}
		public static SegmentColorizerBase CreateConnectDisconnectColorizer()
		{
			return new RangeSegmentColorizer
			{
				RangeStops = new DoubleCollection { -1, -0.0001, 1 },
				Palette = ConnectDisconnectPalette
			};
		}

		/// <summary>
		/// A new palette is built on each read, so it reflects whichever theme is current at that
		/// moment.
		/// </summary>
		public static Palette ConnectDisconnectPalette
		{
			get
			{
				return new CustomPalette(new Color[] 
				{
					ThemeKeys.CHART_Colorizer_Disconnect.GetColor(),
					ThemeKeys.CHART_Colorizer_Connect.GetColor()
				});
			}
		}

		public static BindingBase GetLocalizableChannelName(String systemName, uint siteId, uint peerId, int slotId)
		{
			var b = new MultiBinding();
			// A zero siteId selects the pattern that has no site. Slots are shown one-based, so
			// slotId 0 appears as 1.
			if (siteId == 0)
			{
				b.Bindings.Add(new AnalyticsChannelsUsage_SysPeerSlot().ProvideBinding());
				b.ConverterParameter = new object[] { systemName, peerId, (slotId + 1) };
			}
			else
			{
				b.Bindings.Add(new AnalyticsChannelUsage_SysSitePeerSlot().ProvideBinding());
				b.ConverterParameter = new object[] { systemName, siteId, peerId, (slotId + 1) };
			}
		
			// This second binding makes the values array two long, which Convert requires. Its
			// value is never read, but when it changes the multi-binding runs the conversion
			// again.
			b.Bindings.Add(LanguageResourceExtension.GetApplicationCultureBinding());
			b.Converter = s_mbc;
			return b;
		}
		private static MbConverter s_mbc = new MbConverter();
		private class MbConverter : MarkupExtension, System.Windows.Data.IMultiValueConverter
		{
			public override object ProvideValue(System.IServiceProvider serviceProvider)
			{
				return this;
			}
			public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
			{
				// If there is no pattern string, or string.Format rejects the pattern or its
				// arguments, the raw values array is returned instead of text.
				if (values == null || values.Length < 2) return values;
				var vc = (values[0] as string);
				if (vc == null) return values;
				try { return string.Format(vc, (parameter as object[])); }
				catch { return values; }
			}
			public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
			{
				return new object[] { value };
			}
		}

		/// <summary>
		/// Repeats the last point one frame span later, so the final step gets a visible width. For
		/// example, with a one-hour span and a last point of 4 at 10:00, it adds 4 at 11:00. An
		/// empty collection or a null frame adds nothing.
		/// </summary>
		public static void NormalizePoints(SeriesPointCollection points, TimeFrame? frame)
		{
			if (points.Count > 0 && frame != null)
			{
				var last = points[points.Count - 1];
				points.Add(new SeriesPoint(last.DateTimeArgument + frame.Value.GetSpan(), last.Value));
			}
		}
	}
}
