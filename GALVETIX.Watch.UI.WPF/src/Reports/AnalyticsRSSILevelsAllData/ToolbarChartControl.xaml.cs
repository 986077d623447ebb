/*
 * Draws an RSSI histogram as stacked area series, one per item of a RangeSetVm, taking its points
 * from RssiFrequencies (rssi, count) pairs divided by RecordsCount. RefreshSeries matches the
 * diagram's series to the range items sorted by Value (null first), inserting, updating or
 * removing series and rebuilding the palette. RefreshData first calls RefreshSeries, then groups
 * each frequency under its range's series index and merges the points into that series. Both do
 * nothing until the template supplies ChartControl and both RangeSet and RssiFrequencies are
 * non-empty. With fewer than 10 records the chart is flagged empty and shows a formatted "not
 * enough packets" text instead of points.
 */
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Xpf.Charts;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Ranges.Vms;
using GALVETIX.Watch.UI.WPF.Framework.Language;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using static GALVETIX.Watch.Materials.Infrastructure.DataStructures.Helper;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsRSSILevelsAllData
{
	public class ToolbarChartControl : BaseChartControl
	{
		/// <summary>
		/// The smallest RecordsCount that is drawn; below it RefreshData sets the empty flag and
		/// stops once the series are rebuilt.
		/// </summary>
		private const Int32 C_MIN_RECORDSCOUNT = 10;

		public static RoutedCommand OpenRssiSettingsRoutedCmd { get; set; } = new RoutedCommand();

		public static readonly DependencyProperty EmptyChartTextProperty =
			DependencyProperty.Register(nameof(EmptyChartText), typeof(String), typeof(ToolbarChartControl),
				new PropertyMetadata(null));

		/// <summary>
		/// Any change, to true or false, resets the X visual range to the axis's whole range; if
		/// there is no whole range yet, both bounds become null.
		/// </summary>
		public static readonly DependencyProperty EnableScrollProperty =
			DependencyProperty.Register(nameof(EnableScroll), typeof(Boolean), typeof(ToolbarChartControl),
				new PropertyMetadata(false, (o, args) =>
				{
					var control = (ToolbarChartControl)o;
					if (control.ChartControl == null)
					{
						return;
					}

					((XYDiagram2D)control.ChartControl.Diagram).ActualAxisX.VisualRange =
						new Range
						{
							MinValue = ((XYDiagram2D)control.ChartControl.Diagram).AxisX.ActualWholeRange
								?.ActualMinValue,
							MaxValue = ((XYDiagram2D)control.ChartControl.Diagram).AxisX.ActualWholeRange
								?.ActualMaxValue
						};
				}));

		public static readonly DependencyProperty ShowToolbarProperty =
			DependencyProperty.Register(nameof(ShowToolbar), typeof(Boolean), typeof(ToolbarChartControl),
				new PropertyMetadata(true));

		public static readonly DependencyProperty AxisX2DVisibleProperty =
			DependencyProperty.Register(nameof(AxisX2DVisible), typeof(Boolean?), typeof(ToolbarChartControl),
				new PropertyMetadata(null));

		public static readonly DependencyProperty AxisX2DTitleVisibleProperty =
			DependencyProperty.Register(nameof(AxisX2DTitleVisible), typeof(Boolean?), typeof(ToolbarChartControl),
				new PropertyMetadata(null));

		public static readonly DependencyProperty LegendVisibleProperty =
			DependencyProperty.Register(nameof(LegendVisible), typeof(Boolean?), typeof(ToolbarChartControl),
				new PropertyMetadata(null));

		public static readonly DependencyProperty AxisY2DGridLinesVisibleProperty =
			DependencyProperty.Register(nameof(AxisY2DGridLinesVisible), typeof(Boolean), typeof(ToolbarChartControl),
				new PropertyMetadata(true));

		public static readonly DependencyProperty RangeSetProperty =
			DependencyProperty.Register(nameof(RangeSet), typeof(RangeSetVm), typeof(ToolbarChartControl),
				new PropertyMetadata((o, args) =>
				{
					var control = (ToolbarChartControl)o;
					if (args.OldValue is RangeSetVm oldRangeSet)
					{
						oldRangeSet.PropertyChanged -= control.OnRangeItemChanged;
					}

					if (args.NewValue is RangeSetVm rangeSet)
					{
						rangeSet.PropertyChanged += control.OnRangeItemChanged;
					}

					// Passes nulls because the handler ignores its arguments; this redraws at once
					// for the newly assigned range set.
					control.OnRangeItemChanged(null, null);
				}));

		public static readonly DependencyProperty RssiFrequenciesProperty =
			DependencyProperty.Register(nameof(RssiFrequencies), typeof(ObservableCollection<(Double, Double)>),
				typeof(ToolbarChartControl),
				new PropertyMetadata((o, args) =>
				{
					var control = (ToolbarChartControl)o;
					// Series and points are rebuilt before the handlers move, so the new collection
					// is read even when it is null or empty.
					control.RefreshData();
					if (args.OldValue is ObservableCollection<(Double, Double)> oldCollection)
					{
						oldCollection.CollectionChanged -= control.NewOnCollectionChanged;
					}

					if (args.NewValue is ObservableCollection<(Double, Double)> newCollection)
					{
						// Removing before adding leaves exactly one subscription if the collection
						// already had this handler attached.
						newCollection.CollectionChanged -= control.NewOnCollectionChanged;
						newCollection.CollectionChanged += control.NewOnCollectionChanged;
					}
				}));

		/// <summary>
		/// A new RecordsCount only reconciles the series; points and the empty text are
		/// recalculated on the next RefreshData.
		/// </summary>
		public static readonly DependencyProperty RecordsCountProperty =
			DependencyProperty.Register(nameof(RecordsCount), typeof(Int32), typeof(ToolbarChartControl),
				new PropertyMetadata((o, args) => { ((ToolbarChartControl)o).RefreshSeries(); }));

		public ToolbarChartControl()
		{
		}

		public ToolbarChartControl(Binding header) : base(header)
		{
			// Formats the empty-chart text with RecordsCount as it stands at construction.
			SetValue(EmptyChartTextProperty,
				string.Format(Properties.Resources.Text_NotEnoughRssiPackets, RecordsCount, C_MIN_RECORDSCOUNT));
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// Series can first be built here, because both refresh methods return early while
			// ChartControl is null.
			RefreshSeries();
		}

		public ObservableCollection<ToolbarModel> Items { get; set; }

		public String EmptyChartText
		{
			get => (String)GetValue(EmptyChartTextProperty);
			set => SetValue(EmptyChartTextProperty, value);
		}

		public Boolean EnableScroll
		{
			get => (Boolean)GetValue(EnableScrollProperty);
			set => SetValue(EnableScrollProperty, value);
		}

		public Boolean ShowToolbar
		{
			get => (Boolean)GetValue(ShowToolbarProperty);
			set => SetValue(ShowToolbarProperty, value);
		}

		public Boolean? AxisX2DVisible
		{
			get => (Boolean?)GetValue(AxisX2DVisibleProperty);
			set => SetValue(AxisX2DVisibleProperty, value);
		}

		public Boolean? AxisX2DTitleVisible
		{
			get => (Boolean?)GetValue(AxisX2DTitleVisibleProperty);
			set => SetValue(AxisX2DTitleVisibleProperty, value);
		}

		public Boolean? LegendVisible
		{
			get => (Boolean?)GetValue(LegendVisibleProperty);
			set => SetValue(LegendVisibleProperty, value);
		}

		public Boolean AxisY2DGridLinesVisible
		{
			get => (Boolean)GetValue(AxisY2DGridLinesVisibleProperty);
			set => SetValue(AxisY2DGridLinesVisibleProperty, value);
		}

		public RangeSetVm RangeSet
		{
			get => (RangeSetVm)GetValue(RangeSetProperty);
			set => SetValue(RangeSetProperty, value);
		}

		/// <summary>
		/// Any property change on the range set, whatever its name, redraws everything.
		/// </summary>
		private void OnRangeItemChanged(Object sender, PropertyChangedEventArgs e)
		{
			RefreshData();
		}

		public ObservableCollection<(Double, Double)> RssiFrequencies
		{
			get => (ObservableCollection<(Double, Double)>)GetValue(RssiFrequenciesProperty);
			set => SetValue(RssiFrequenciesProperty, value);
		}

		private void NewOnCollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
		{
			RefreshData();
		}

		public Int32 RecordsCount
		{
			get => (Int32)GetValue(RecordsCountProperty);
			set => SetValue(RecordsCountProperty, value);
		}

		public void RefreshData()
		{
			if (ChartControl == null)
			{
				return;
			}

			if (RangeSet?.Items == null ||
				!RangeSet.Items.Any() ||
				RssiFrequencies == null ||
				!RssiFrequencies.Any())
			{
				return;
			}

			// The empty flag and text are updated before the early return below, so the empty
			// state appears even though no points are drawn.
			SetValue(EmptuItemsProperty, RecordsCount < C_MIN_RECORDSCOUNT);
			SetValue(EmptyChartTextProperty,
				string.Format(Properties.Resources.Text_NotEnoughRssiPackets, RecordsCount, C_MIN_RECORDSCOUNT));

			// Runs before the points are grouped, so every range item already has a series at its
			// sorted position.
			RefreshSeries();

			if (RecordsCount < C_MIN_RECORDSCOUNT)
			{
				return;
			}

			ChartControl.Annotations.Clear();

			// Keys are range positions in value order, which double as series indices.
			var seriesToDatapoints = new Dictionary<Int32, List<(Double, Double)>>(ChartControl.Diagram.Series.Count);
			// Uses the same ordering as RefreshSeries, which inserts each item's series at its
			// index in that order; this index is then used to pick the series.
			List<RangeItemVm> sortedItems = RangeSet.Items
				.OrderBy(el => el.Value ?? decimal.MinValue)
				.ToList();

			foreach ((Double rssi, Double height) in RssiFrequencies)
			{
				// Frequencies whose rssi falls in no range are dropped. A kept height is divided
				// by RecordsCount, so a height of 5 with 20 records gives 0.25, which the "{VP:p}"
				// crosshair pattern shows as a percentage.
				RangeItemVm interval = RangeSet.GetItem(rssi);
				if (interval != null)
				{
					Int32 seriesIndex = sortedItems.IndexOf(interval);
					if (seriesIndex == -1)
					{
						continue;
					}

					if (!seriesToDatapoints.TryGetValue(seriesIndex, out List<(Double, Double)> datapoints))
					{
						datapoints = new List<(Double, Double)>();
						seriesToDatapoints[seriesIndex] = datapoints;
					}

					datapoints.Add((x: rssi, y: height / RecordsCount));
				}
			}

			if (seriesToDatapoints.Count > 0)
			{
				// In the dictionary's enumeration order, each series after the first gets the
				// previous series' last point, shifted left by 0.0001, so neighbouring areas meet.
				// For example, (-70, 0.3) becomes (-70.0001, 0.3). A last point of (0, 0), which
				// is also the default for an empty list, is skipped.
				for (Int32 i = 1; i < seriesToDatapoints.Count; i++)
				{
					(Double x, Double y) = seriesToDatapoints.ElementAt(i - 1)
						.Value.LastOrDefault();
					if (x != 0 || y != 0)
					{
						seriesToDatapoints.ElementAt(i).Value.Insert(0, (x - 0.0001, y));
					}
				}
			}

			// Points are matched on exact argument and value. New tuples are added as SeriesPoints
			// and unmatched old points are removed, so matched points need no update. Series with
			// no frequencies in this pass are not in the dictionary and keep their earlier points.
			foreach (KeyValuePair<Int32, List<(Double, Double)>> kvp in seriesToDatapoints)
			{
				kvp.Value.MergeLists(ChartControl.Diagram.Series[kvp.Key].Points,
					(tgt, src) => tgt.NumericalArgument == src.Item1 &&
						tgt.Value == src.Item2,
					src => ChartControl.Diagram.Series[kvp.Key].Points.Add(new SeriesPoint(src.Item1, src.Item2)),
					tgt => ChartControl.Diagram.Series[kvp.Key].Points.Remove(tgt),
					(src, tgt) =>
					{
					});
			}
		}

		public void RefreshSeries()
		{
			if (ChartControl == null)
			{
				return;
			}

			if (RangeSet?.Items == null ||
				!RangeSet.Items.Any() ||
				RssiFrequencies == null ||
				!RssiFrequencies.Any())
			{
				return;
			}

			// The palette must be current first, because new and updated brushes index Palette by
			// the item's sorted position.
			SetPalette();

			List<RangeItemVm> newItems = RangeSet.Items
				.OrderBy(el => el.Value ?? decimal.MinValue)
				.ToList();

			// Series and items are paired by Value, so two null values count as a match.
			MergeSeries(ChartControl.Diagram.Series.OfType<MyAreaStackedSeries2D>(),
				newItems, (vm, series) => vm.Value == series.Value,
				series => ChartControl.Diagram.Series.Remove(series),
				vm =>
				{
					Int32 index = newItems.IndexOf(vm);
					var series = new MyAreaStackedSeries2D
					{
						Brush = new SolidColorBrush(Palette[index]),
						Name = $"s{Math.Abs(vm.Value ?? decimal.MinValue)}",
						CrosshairLabelPattern = "{VP:p}",
						Value = vm.Value
					};

					// Frozen brushes cannot be changed and can be shared across threads.
					if (series.Brush.CanFreeze)
					{
						series.Brush.Freeze();
					}


					// With no explicit text, the legend name is bound to the localized resource
					// key so it follows culture changes. Otherwise the text is set directly.
					if (String.IsNullOrWhiteSpace(vm.Text))
					{
						var languageBinding = new LanguageResourceExtension(vm.LocalizedTextKey) { Prefix = null };
						series.SetBinding(Series.DisplayNameProperty, languageBinding.ResourceBinding);
					}
					else
					{
						series.SetValue(Series.DisplayNameProperty, vm.Text);
					}

					// Inserting at the sorted index keeps series order equal to range value order,
					// which the stacking and RefreshData's indices rely on.
					ChartControl.Diagram.Series.Insert(index, series);
				},
				(series, vm) =>
				{
					series.Value = vm.Value;
					Int32 index = newItems.IndexOf(vm);

					// A new brush is made only when the palette colour at the item's current
					// position differs from the old one.
					if (((SolidColorBrush)series.Brush).Color != Palette[index])
					{
						series.Brush = new SolidColorBrush(Palette[index]);
						if (series.Brush.CanFreeze)
						{
							series.Brush.Freeze();
						}
					}

					if (String.IsNullOrWhiteSpace(vm.Text))
					{
						var languageBinding = new LanguageResourceExtension(vm.LocalizedTextKey) { Prefix = null };
						series.SetBinding(Series.DisplayNameProperty, languageBinding.ResourceBinding);
					}
					else
					{
						series.SetValue(Series.DisplayNameProperty, vm.Text);
					}
				});
		}

		/// <summary>
		/// Calls onBoth for every matching pair, then onOnlyInFirst for unmatched series, then
		/// onOnlyInSecond for unmatched items. Both inputs are copied to lists first, because the
		/// callbacks add to and remove from the Series collection that first is read from. Each
		/// pass compares every series with every item.
		/// </summary>
		private static void MergeSeries(IEnumerable<MyAreaStackedSeries2D> first, IEnumerable<RangeItemVm> second,
										Func<RangeItemVm, MyAreaStackedSeries2D, Boolean> compare,
										Action<MyAreaStackedSeries2D> onOnlyInFirst,
										Action<RangeItemVm> onOnlyInSecond,
										Action<MyAreaStackedSeries2D, RangeItemVm> onBoth)
		{
			var firstList = first.ToList();
			var secondList = second.ToList();

			foreach (var x1 in firstList)
			{
				foreach (var x2 in secondList.Where(x2 => compare(x2, x1)))
				{
					onBoth(x1, x2);
				}
			}

			foreach (var x1 in firstList.Where(f => !secondList.Any(s => compare(s, f))))
			{
				onOnlyInFirst(x1);
			}

			foreach (var x2 in secondList.Where(s => !firstList.Any(f => compare(s, f))))
			{
				onOnlyInSecond(x2);
			}
		}

		private void SetAxisYRange()
		{
		}

		/// <summary>
		/// Reformats the empty-chart text in the new culture's resources.
		/// </summary>
		protected override void CurrentCultureChanged(DependencyPropertyChangedEventArgs e)
		{
			SetValue(EmptyChartTextProperty,
				string.Format(Properties.Resources.Text_NotEnoughRssiPackets, RecordsCount, C_MIN_RECORDSCOUNT));
		}

		protected override void Load(Object sender, RoutedEventArgs args)
		{
			base.Load(sender, args);
			// Draws the data once the control loads, after the base class has run its own load
			// step.
			RefreshData();
			SetAxisYRange();
		}

		public override void SetPalette()
		{
			// One colour per range, in range value order (ranges with no value first).
			var customPalette = new CustomPalette();

			if (RangeSet?.Items != null)
			{
				foreach (RangeItemVm val in RangeSet.Items.OrderBy(el => el.Value ?? decimal.MinValue))
				{
					customPalette.Colors.Add(val.GetColor());
				}
			}

			// SetCurrentValue changes Palette without replacing a binding or local value set on
			// it.
			SetCurrentValue(PaletteProperty, customPalette);
		}

		protected override void InstanceOnThemeChanged()
		{
			// Only the palette is rebuilt here; existing series brushes pick up the new colours on
			// the next RefreshSeries.
			SetPalette();
		}
	}
}
