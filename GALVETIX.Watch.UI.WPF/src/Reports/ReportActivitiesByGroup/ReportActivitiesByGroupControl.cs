/*
 * Control of the group activity report. SetFilter turns on the filter sections this report uses
 * and names its XML file. RunCommand freezes the current TargetParams into ActualFilter and hands
 * the same params to a new ReportActivitiesByGroupCommand, which fills Data and HeaderText back on
 * this control.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Data;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Reports.Common;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportActivitiesByGroup
{
	/// <summary>
	/// Activity per talk group: the table of the group activity analytics, and a report of its own.
	/// </summary>
	public class ReportActivitiesByGroupControl : BaseReportControl
	{
		#region Properties

		public static readonly DependencyProperty DataProperty = DependencyProperty.Register(
			"Data", typeof(ObservableCollection<GroupActivityReportRecord>), typeof(ReportActivitiesByGroupControl),
			new PropertyMetadata(null));

		public ObservableCollection<GroupActivityReportRecord> Data
		{
			get { return (ObservableCollection<GroupActivityReportRecord>)GetValue(DataProperty); }
			set { SetValue(DataProperty, value); }
		}

		#endregion

		#region Methods

		public ReportActivitiesByGroupControl()
		{
		}

		/// <summary>
		/// The bound HeaderText is what the command's WriteTime later writes into.
		/// </summary>
		public ReportActivitiesByGroupControl(Binding headerBinding)
		{
			SetBinding(HeaderTextProperty, headerBinding);
		}

		public override void SetFilter(FilterAnalyticsViewModel filter)
		{
			base.SetFilter(filter);
			filter.ShowObjects = true;
			filter.ShowWorkHours = true;
			filter.ShowMiscOptions = true;
			filter.ShowRssiLevel = true;
			filter.SetCanReset();
			XmlFileName = "GroupsActivityReport";
		}

		public override void RunCommand(Client client)
		{
			// TargetParams is read once so the shown filter and the request are built from the
			// same params object.
			var tempParams = TargetParams;
			ActualFilter = new FilterAnalyticsViewModel(tempParams);
			CurrentCommand = new ReportActivitiesByGroupCommand(client, tempParams, this, OnStart, OnComplete, OnError);
			CurrentCommand.Execute();
		}

		#endregion
	}
}
