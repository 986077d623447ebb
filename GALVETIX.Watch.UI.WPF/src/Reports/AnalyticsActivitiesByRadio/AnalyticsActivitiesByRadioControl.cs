/*
 * Builds an activity-by-radio analysis view. The constructor creates the pie, table, voice and
 * data controls, each with its own binding and the shared print and export commands. On Loaded,
 * Load puts four of them into named template parts. ElementsToPrintPerPage holds either the pies
 * and table or the voice and data charts, chosen by VisibilityReport, and is rebuilt whenever that
 * property changes. ReportActivitiesByRadioCommand fills these controls and Range from a server
 * response, then calls RefreshData. SetFilter turns on the filter sections this view uses.
 */
using System.Windows;
using System.Windows.Controls;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;
using GALVETIX.Watch.UI.WPF.Reports.ReportActivitiesByRadio;
using GALVETIX.Watch.UI.WPF.Framework;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsActivitiesByRadio
{
	public class AnalyticsActivitiesByRadioControl : BaseAnalysisControl
	{
		private ContentControl m_contentChart;
		private ContentControl m_contentReport;
		private ContentControl m_contentVoice;
		private ContentControl m_contentData;


		public AnalyticsActivitiesByRadioControl()
		{
			// PrintCmd and ExportCmd are read from the base while the constructor runs, so each
			// child keeps the command objects the base holds at that moment.
			PieCharts = new MultiPieChartControl(new Properties.Bindings.Reports_SubscriberActivityTop5().ProvideBinding())
			{
				PrintCmd = PrintCmd,
				ExportCmd = ExportCmd,
			};
			ReportActivitiesByRadio = new ReportActivitiesByRadioControl(new Properties.Bindings.Reports_SubscriberActivity().ProvideBinding())
			{
				PrintCmd = PrintCmd,
				ExportCmd = ExportCmd,
			};
			// The voice and data charts share one control type. IsCall and NoDataText are what
			// tell them apart.
			VoiceChart = new RadioCallsChartControl(new Properties.Bindings.Reports_SubscriberVoiceActivity().ProvideBinding())
			{
				IsCall = true,
				NoDataText = Properties.Resources.NoVoice,
				PrintCmd = PrintCmd,
				ExportCmd = ExportCmd,
			};
			DataChart = new RadioCallsChartControl(new Properties.Bindings.Reports_SubscriberDataActivity().ProvideBinding())
			{
				IsCall = false,
				NoDataText = Properties.Resources.text_NoData,
				PrintCmd = PrintCmd,
				ExportCmd = ExportCmd,
			};
			// The request/response pies that AnalyticsActivitiesByRadioTimeCommand fills.
			InQueryChart = new MultiPieChartControl(new Properties.Bindings.Reports_SubscriberActivityTop5().ProvideBinding()) { PrintCmd = PrintCmd, ExportCmd = ExportCmd };
			OutQueryChart = new MultiPieChartControl(new Properties.Bindings.Reports_SubscriberActivityTop5().ProvideBinding()) { PrintCmd = PrintCmd, ExportCmd = ExportCmd };
			InResponsesChart = new MultiPieChartControl(new Properties.Bindings.Reports_SubscriberActivityTop5().ProvideBinding()) { PrintCmd = PrintCmd, ExportCmd = ExportCmd };
			OutResponsesChart = new MultiPieChartControl(new Properties.Bindings.Reports_SubscriberActivityTop5().ProvideBinding()) { PrintCmd = PrintCmd, ExportCmd = ExportCmd };
			// VisibilityReport defaults to false, so setting it to true runs the change callback.
			// That callback fills the print map with the pies and the table even before the
			// control loads.
			VisibilityReport = true;
			// Only the voice, data and main pie charts go into Charts. The table and the four
			// request/response pies stay out of it.
			Charts.Add(VoiceChart);
			Charts.Add(DataChart);
			Charts.Add(PieCharts);
			// Load looks up parts of the applied template, so it waits for the Loaded event rather
			// than running in the constructor.
			Loaded += Load;
		}
		/// <summary>
		/// Each print entry is a lambda, so the title and header text are read when printing
		/// happens, not when the entry is added.
		/// </summary>
		public virtual void Load(object sender, RoutedEventArgs args)
		{
			if (VisibilityReport)
			{
				ElementsToPrintPerPage[PieCharts] = () => Title.Localize() + " - " + PieCharts.HeaderText;
				ElementsToPrintPerPage[ReportActivitiesByRadio] = () => Title.Localize() + " - " + ReportActivitiesByRadio.HeaderText;
			}
			else
			{
				ElementsToPrintPerPage[VoiceChart] = () => Title.Localize() + " - " + VoiceChart.HeaderText;
				ElementsToPrintPerPage[DataChart] = () => Title.Localize() + " - " + DataChart.HeaderText;
			}
			// FindName returns null when the template has no part of that name. Each missing part
			// is skipped, and its control is simply not shown.
			m_contentChart = Template.FindName("pieCharts", this) as ContentControl;
			if (m_contentChart != null)
			{
				m_contentChart.Content = PieCharts;
			}
			m_contentReport = Template.FindName("report", this) as ContentControl;
			if (m_contentReport != null)
			{
				m_contentReport.Content = ReportActivitiesByRadio;
			}
			// The table reuses the host's Title, so its own print header matches the view.
			ReportActivitiesByRadio.Title = Title;
			m_contentVoice = Template.FindName("voiceCharts", this) as ContentControl;
			if (m_contentVoice != null)
			{
				m_contentVoice.Content = VoiceChart;
			}
			m_contentData = Template.FindName("dataCharts", this) as ContentControl;
			if (m_contentData != null)
			{
				m_contentData.Content = DataChart;
			}
		}

		/// <summary>
		/// The callback clears ElementsToPrintPerPage and adds two entries for the new mode. True
		/// adds the pies and the table; false adds the voice and data charts. Because of Title?., a
		/// null Title gives a header such as " - Top 5".
		/// </summary>
		public static readonly DependencyProperty VisibilityReportProperty =
			DependencyProperty.Register("VisibilityReport", typeof(bool), typeof(AnalyticsActivitiesByRadioControl), new PropertyMetadata(
				(o, args) =>
				{
					var ctrl = (AnalyticsActivitiesByRadioControl)o;
					ctrl.ElementsToPrintPerPage.Clear();
					if ((bool)args.NewValue)
					{
						ctrl.ElementsToPrintPerPage[ctrl.PieCharts] = () => ctrl.Title?.Localize() + " - " + ctrl.PieCharts.HeaderText;
						ctrl.ElementsToPrintPerPage[ctrl.ReportActivitiesByRadio] = () => ctrl.Title?.Localize() + " - " + ctrl.ReportActivitiesByRadio.HeaderText;
					}
					else
					{
						ctrl.ElementsToPrintPerPage[ctrl.VoiceChart] = () => ctrl.Title?.Localize() + " - " + ctrl.VoiceChart.HeaderText;
						ctrl.ElementsToPrintPerPage[ctrl.DataChart] = () => ctrl.Title?.Localize() + " - " + ctrl.DataChart.HeaderText;
					}
				})
				);
		/// <summary>
		/// Range stays null until a report response sets it.
		/// </summary>
		public static readonly DependencyProperty RangeProperty = DependencyProperty.Register("Range", typeof(Watch.Objects.Filter.Conditions.Models.Time.Utils.Period), typeof(AnalyticsActivitiesByRadioControl), new PropertyMetadata(null));

		public MultiPieChartControl PieCharts { get; set; }
		public ReportActivitiesByRadioControl ReportActivitiesByRadio { get; set; }
		public RadioCallsChartControl VoiceChart { get; set; }
		public RadioCallsChartControl DataChart { get; set; }
		public MultiPieChartControl InQueryChart { get; set; }
		public MultiPieChartControl OutQueryChart { get; set; }
		public MultiPieChartControl InResponsesChart { get; set; }
		public MultiPieChartControl OutResponsesChart { get; set; }
		public bool IsInQueryNoData { get; set; }
		public bool IsOutQueryNoData { get; set; }
		public bool IsInAnswerNoData { get; set; }
		public bool IsOutAnswerNoData { get; set; }
		public bool VisibilityReport
		{
			get { return (bool)GetValue(VisibilityReportProperty); }
			set { SetValue(VisibilityReportProperty, value); }
		}

		public Watch.Objects.Filter.Conditions.Models.Time.Utils.Period Range
		{
			get { return (Watch.Objects.Filter.Conditions.Models.Time.Utils.Period)GetValue(RangeProperty); }
			set { SetValue(RangeProperty, value); }
		}

		/// <summary>
		/// The base runs first. SetCanReset is called only after every section flag has been set.
		/// </summary>
		public override void SetFilter(FilterAnalyticsViewModel filter)
		{
			base.SetFilter(filter);
			filter.ShowObjects = true;
			filter.ShowSubscribersSource = true;
			filter.ShowWorkHours = true;
			filter.ShowMiscOptions = true;
			filter.ShowTimeFrame = true;
			filter.ShowRssiLevel = true;
			filter.SetCanReset();
		}

		/// <summary>
		/// Only the main pie charts are refreshed here. The command calls this after each response,
		/// whether it succeeded or failed.
		/// </summary>
		public void RefreshData()
		{
			this.PieCharts.RefreshData();
		}

		/// <summary>
		/// This hook is empty here, so selecting a radio has no effect unless a derived class
		/// overrides it.
		/// </summary>
		public virtual void RadioSelected(object sender, int subscriberId)
		{
		}
	}
}
