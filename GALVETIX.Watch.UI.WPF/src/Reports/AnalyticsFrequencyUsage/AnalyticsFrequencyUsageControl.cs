/*
 * WPF control that hosts the frequency-usage chart and starts its commands. On load it finds the
 * chart in its template and keeps it hidden until SetData first runs. An initial run, a drill-up
 * and a click on a chart object each build a new AnalyticsFrequencyUsageCommand from the current
 * TargetParams. That command fills Range, TimeFrame and IsDataAvailable and then calls SetData.
 * Selecting an object narrows the filter to that object's period and timeframe.
 */
using System;
using DevExpress.Xpf.Charts;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using GALVETIX.Watch.UI.WPF.Reports.AnalyticsChartSandbox;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Reports.Common.Helpers;


namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsFrequencyUsage
{
	public class AnalyticsFrequencyUsageControl : BaseAnalysisControl
	{
		public AnalyticsFrequencyUsageControl()
		{
			this.SetBinding(UpperHeaderTextProperty, new txt_Report_FrequencyUsage().ProvideBinding());
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The template must contain a SandBoxChartControl named "mainChart"; otherwise Chart
			// is null and the next line throws.
			Chart = Template.FindName("mainChart", this) as SandBoxChartControl;

			Chart.Visibility = System.Windows.Visibility.Hidden;

			// Removing the handler before adding it keeps a single subscription if OnLoad runs
			// more than once.
			Chart.ObjectSelected -= OnForward;
			Chart.ObjectSelected += OnForward;

			// The page title is localized when printing happens, not when the entry is registered.
			ElementsToPrintPerPage[Chart] = () => Title?.Localize();

			Charts.Add(Chart);
		}

		public override void SetFilter(FilterAnalyticsViewModel filter)
		{
			base.SetFilter(filter);
			filter.ShowPeers     = true;
			filter.ShowWorkHours = true;
			filter.ShowTimeFrame = true;

			filter.SetCanReset();
		}

		public override void RunCommand(Client client)
		{
			base.RunCommand(client);
			// The client is stored so that drill-up and drill-down can start commands later; both
			// return early while it is null.
			Client = client;

			var target = TargetParams;
			
			ActualFilter = new FilterAnalyticsViewModel(target);

			CurrentCommand = new AnalyticsFrequencyUsageCommand(client, target, this, () => OnStart(), OnComplete, OnError);
			CurrentCommand.Execute();
		}

		protected override void OnDrillUpCmd(object obj)
		{
			base.OnDrillUpCmd(obj);
			if (Client == null)
			{
				return;
			}
			// The filter and backward-button state are updated before TargetParams is read for the
			// new command.
			SetLastFilter();
			SetIsEnabledBackwardBtn();

			CurrentCommand = new AnalyticsFrequencyUsageCommand(Client, TargetParams, this, () => OnStart(), OnComplete, OnError);
			CurrentCommand.Execute();
		}

		protected override void OnScrollDisabled(bool? isBottom) 
		{
			base.OnScrollDisabled(isBottom);
			var diagram = Chart.GetDiagram2D();
			// Resets the visible X range to the axis's whole range.
			diagram.ActualAxisX.VisualRange = new Range() { MinValue = diagram.AxisX.WholeRange.MinValue, MaxValue = diagram.AxisX.WholeRange.MaxValue };
		}

		public SandBoxChartControl Chart { get; set; }

		/// <summary>
		/// Range and TimeFrame must already be set, which the command does before calling this. The
		/// P0 format shows a value of 0.5 as "50%".
		/// </summary>
		public void SetData(params SeriesInfo[] series)
		{
			Chart.RemoveAllSeries();
			Chart.Set(Range, TimeFrame, series);
			Chart.ConfigureYAxis(1, 4, x => x.ToString("P0"), true, 2);
			Chart.EnableInteraction = true;

			if (Chart.Visibility != System.Windows.Visibility.Visible)
			{
				Chart.Visibility = System.Windows.Visibility.Visible;
			}
		}

		public void ClearData()
		{
			Chart.RemoveAllSeries();
		}

		private void OnForward(object sender, PeriodEventArgs e)
		{
			if (Client == null)
			{
				return;
			}

			// A drill-down is ignored when the filter refuses to apply.
			if (!Filter.CanApplyCmd(null))
			{
				return;
			}

			SetNewFilter(e.Period.Begin, e.Period.End, e.Timeframe);
			SetIsEnabledBackwardBtn();

			CurrentCommand = new AnalyticsFrequencyUsageCommand(Client, TargetParams, this, () => OnStart(), OnComplete, OnError);
			CurrentCommand.Execute();
		}

		protected override void InstanceOnThemeChanged()
		{
			// Colorizers are created again for every line-step series so that segment colors
			// follow the new theme.
			foreach (var series in Chart.GetLineStepSeriesList())
			{
				series.SegmentColorizer = ChartHelper.CreateConnectDisconnectColorizer();
			}
		}
	}
}
