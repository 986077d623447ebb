/*
 * Hosts the activities-by-group analytics view, made up of a table control and a pie chart control
 * built in the constructor. Once the control is loaded, they are placed into the template parts
 * named report and pieCharts. SetFilter turns on the filter sections this report uses. RunCommand
 * starts an AnalyticsActivitiesByGroupCommand, which fills Report, PieCharts and Range from the
 * server response.
 */
namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsActivitiesByGroup
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using GALVETIX.Watch.ClientAPI;
	using GALVETIX.Watch.Objects.Filter;
	using GALVETIX.Watch.UI.WPF.Controls.Filter;
	using GALVETIX.Watch.UI.WPF.Reports.Common;
	using GALVETIX.Watch.UI.WPF.Reports.ReportActivitiesByGroup;
	using GALVETIX.Watch.UI.WPF.Properties.Bindings;
	using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;


	public class AnalyticsActivitiesByGroupControl : BaseAnalysisControl
	{
		private ContentControl m_contentChart1;
		private ContentControl m_contentReport1;

		public static readonly DependencyProperty RangeProperty =
			DependencyProperty.Register("Range", typeof(Period), typeof(AnalyticsActivitiesByGroupControl));

		public AnalyticsActivitiesByGroupControl()
		{
		    // PrintCmd and ExportCmd are copied here at construction, so both children get
		    // whatever values the base holds at this point.
		    this.Report = new ReportActivitiesByGroupControl(new Reports_GroupActivity().ProvideBinding())
		    {
		        PrintCmd = PrintCmd,
		        ExportCmd = ExportCmd
		    };
		    this.PieCharts = new GroupPieChartControl(new Reports_GroupActivityTop5().ProvideBinding())
		    {
		        PrintCmd = PrintCmd,
		        ExportCmd = ExportCmd
		    };
			// Load reads the applied template, so it is wired to the Loaded event rather than
			// called from the constructor.
			this.Loaded += new RoutedEventHandler(this.Load);
		}

		public virtual void Load(object sender, RoutedEventArgs args)
		{
			// The page titles are built when the lambdas run, so they pick up the Title and
			// HeaderText current at that time.
			ElementsToPrintPerPage[PieCharts] = () => Title?.Localize() + " - " + PieCharts.HeaderText;
			ElementsToPrintPerPage[Report] = () => Title?.Localize() + " - " + Report.HeaderText;

			this.m_contentChart1 = this.Template.FindName("pieCharts", this) as ContentControl;
			// If the template has no part with this name, the chart is not placed.
			if (this.m_contentChart1 != null)
			{
				this.m_contentChart1.Content = PieCharts;
			}

			this.m_contentReport1 = Template.FindName("report", this) as ContentControl;
			if (this.m_contentReport1 != null)
			{
				m_contentReport1.Content = Report;
			}

			this.Report.Title = this.Title;
		}

		public GroupPieChartControl PieCharts{ get; set; }
		public ReportActivitiesByGroupControl Report{ get; set; }

		public Period Range
		{
			get { return (Period)GetValue(RangeProperty); }
			set { SetValue(RangeProperty, value); }
		}

		/// <summary>
		/// The visibility flags are set before SetCanReset, and the same filter instance is then
		/// shared with the table.
		/// </summary>
		public override void SetFilter(FilterAnalyticsViewModel filter)
		{
			base.SetFilter(filter);
			filter.ShowObjects = true;
			filter.ShowWorkHours = true;
			filter.ShowMiscOptions = true;
			filter.ShowRssiLevel = true;

			filter.SetCanReset();
			Report.Filter = filter;
		}

		public override void RunCommand(Client client)
		{
			base.RunCommand(client);
			Client = client;
			// The same FilterModel instance feeds both ActualFilter and the command's request.
			FilterModel target = TargetParams;
			ActualFilter = new FilterAnalyticsViewModel(target);
			CurrentCommand = new AnalyticsActivitiesByGroupCommand(client, target, this, new Action(this.OnStart), new Action<bool, bool>(this.OnComplete), new Action<string>(this.OnError));
			CurrentCommand.Execute();
		}
	}
}
