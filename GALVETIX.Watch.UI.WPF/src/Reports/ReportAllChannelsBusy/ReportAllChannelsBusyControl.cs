/*
 * Shows periods in which all channels were busy, with a detail grid for the log records of the
 * selected period. RunCommand stores the client, applies its duration format and starts
 * ReportAllChannelsBusyCommand, which fills Data. Selecting an unloaded record, or invoking
 * LoadPartyCmd, runs LoadPartyAsync. It narrows the filter to that period, runs
 * ReportAllChannelsBusyPartyCommand, then fills the record's Items and sets its PartyState.
 * LoadPartyAsync uses the client kept by RunCommand, so RunCommand must run first. The detail-grid
 * commands reset the detail grid's grouping, filter or layout once data exists, and CreateReport
 * prints both grids.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using GALVETIX.Grid.WPF;
using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Reports.ReportAllChannelsBusy;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.DateRange;
using GALVETIX.Watch.Reports;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;
using GALVETIX.Common.WPF.Framework.Commands;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportAllChannelsBusy
{
	public class ReportAllChannelsBusyControl : BaseReportControl
	{
		#region Members

		/// <summary>
		/// Set only by RunCommand and used by LoadPartyAsync for the per-period requests.
		/// </summary>
		Client m_client;

		#endregion

		#region Properties

		public static readonly DependencyProperty DataProperty = DependencyProperty.Register(
			"Data", typeof(ObservableCollection<AllChannelsBusyRecord>), typeof(ReportAllChannelsBusyControl),
			new PropertyMetadata(null, OnDataChanged));

		/// <summary>
		/// OnLoad finds this in the template; while it is null, the detail-grid commands do
		/// nothing.
		/// </summary>
		public XGridControl DetailGrid { get; set; }

		public ObservableCollection<AllChannelsBusyRecord> Data
		{
			get { return (ObservableCollection<AllChannelsBusyRecord>)GetValue(DataProperty); }
			set { SetValue(DataProperty, value); }
		}

		private static void OnDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
		}

		public static readonly DependencyProperty SelectedRecordProperty = DependencyProperty.Register(
			"SelectedRecord", typeof(AllChannelsBusyRecord), typeof(ReportAllChannelsBusyControl), new PropertyMetadata(null,
				SelectedRecordChangedCallback));

		public AllChannelsBusyRecord SelectedRecord
		{
			get { return (AllChannelsBusyRecord)GetValue(SelectedRecordProperty); }
			set { SetValue(SelectedRecordProperty, value); }
		}

		private static void SelectedRecordChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var x = d as ReportAllChannelsBusyControl;
			if (x == null)
				return;

			var newRecord = e.NewValue as AllChannelsBusyRecord;
			// Only an Unloaded record starts a load; Loading, Loaded, LoadedEmpty and Error
			// records keep their state, so selecting the same record again does not fetch again.
			if (newRecord != null && newRecord.PartyState == Common.Enums.LoadState.Unloaded)
			{
				x.LoadPartyAsync(newRecord);
			}
		}

		public static readonly DependencyProperty GroupDetailGridCmdProperty = DependencyProperty.Register(
			"GroupDetailGridCmd", typeof(ICommand), typeof(BaseReportControl), new PropertyMetadata(default(ICommand)));

		public ICommand GroupDetailGridCmd
		{
			get { return (ICommand)GetValue(GroupDetailGridCmdProperty); }
			set { SetValue(GroupDetailGridCmdProperty, value); }
		}

		/// <summary>
		/// Like the filter and restore-defaults commands, this is enabled only when the last report
		/// run returned at least one period.
		/// </summary>
		private Boolean CanGroupDetailGridCmd(Object obj)
		{
			return IsDataAvailable;
		}

		private void OnGroupDetailGridCmd(Object obj)
		{
			if (DetailGrid == null)
				return;

			// Grouping is cleared only if the detail grid is grouped.
			if (DetailGrid.IsGrouped)
				DetailGrid.ClearGrouping();
		}

		public static readonly DependencyProperty FilterDetailGridCmdProperty = DependencyProperty.Register(
			"FilterDetailGridCmd", typeof(ICommand), typeof(BaseReportControl), new PropertyMetadata(default(ICommand)));

		public ICommand FilterDetailGridCmd
		{
			get { return (ICommand)GetValue(FilterDetailGridCmdProperty); }
			set { SetValue(FilterDetailGridCmdProperty, value); }
		}

		private Boolean CanFilterDetailGridCmd(Object obj)
		{
			return IsDataAvailable;
		}

		private void OnFilterDetailGridCmd(Object obj)
		{
			// Any filter text is cleared; null or empty text is left alone.
			if (DetailGrid != null && !string.IsNullOrEmpty(DetailGrid.FilterString))
				DetailGrid.FilterString = "";
		}

		public static readonly DependencyProperty RestoreDefaultsDetailGridCmdProperty = DependencyProperty.Register(
			"RestoreDefaultsDetailGridCmd", typeof(ICommand), typeof(BaseReportControl), new PropertyMetadata(default(ICommand)));

		public ICommand RestoreDefaultsDetailGridCmd
		{
			get { return (ICommand)GetValue(RestoreDefaultsDetailGridCmdProperty); }
			set { SetValue(RestoreDefaultsDetailGridCmdProperty, value); }
		}

		private Boolean CanRestoreDefaultsDetailGridCmd(Object obj)
		{
			return IsDataAvailable;
		}

		private void OnRestoreDefaultsDetailGridCmd(Object obj)
		{
			if (DetailGrid == null)
				return;

			// Delegates to the detail grid's own RestoreDefaultsCmd.
			DetailGrid.RestoreDefaultsCmd.Execute(null);
		}

		/// <summary>
		/// One flag serves the whole control: the main report command sets it from the
		/// splash-screen state, and each period load sets it and clears it when its response
		/// arrives.
		/// </summary>
		public static readonly DependencyProperty LoadingProperty =
			DependencyProperty.Register("Loading", typeof(bool), typeof(ReportAllChannelsBusyControl), new PropertyMetadata(false));

		public bool Loading
		{
			get { return (bool)GetValue(LoadingProperty); }
			set { SetValue(LoadingProperty, value); }
		}

		public virtual ICommand LoadPartyCmd { get; private set; }

		private Boolean CanLoadPartyCmd(Object obj)
		{
			return true;
		}

		/// <summary>
		/// Loads the calls of the period given, again after an error, which selecting it does not retry.
		/// </summary>
		private void OnLoadPartyCmd(Object obj)
		{
			if (obj is AllChannelsBusyRecord record)
				LoadPartyAsync(record);
		}

		public ReportAllChannelsBusyControl()
		{
			// LoadPartyCmd gets no caption resource; the other three commands get localized
			// captions.
			LoadPartyCmd = CommandHelper.Instance.NewCmd(OnLoadPartyCmd, CanLoadPartyCmd);
			FilterDetailGridCmd = CommandHelper.Instance.NewCmd(OnFilterDetailGridCmd, CanFilterDetailGridCmd, Properties.Resources.cmd_Filter);
			GroupDetailGridCmd = CommandHelper.Instance.NewCmd(OnGroupDetailGridCmd, CanGroupDetailGridCmd, Properties.Resources.cmd_Group);
			RestoreDefaultsDetailGridCmd = CommandHelper.Instance.NewCmd(OnRestoreDefaultsDetailGridCmd,
				CanRestoreDefaultsDetailGridCmd, Properties.Resources.cmd_Reset);
		}

		#endregion

		#region Methods

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			if (Grid == null)
				return;

			// The detail grid is looked up by the name "detailGrid" in the control template, and
			// only after the main grid exists.
			var doGrid = Template?.FindName("detailGrid", this) as XGridControl;
			if (doGrid != null)
			{
				DetailGrid = doGrid;
			}
		}

		public override void SetFilter(FilterAnalyticsViewModel filter)
		{
			base.SetFilter(filter);
			filter.ShowObjects = true;
			filter.ShowTimeThreshold = true;
			filter.ShowQuantity = true;
			filter.ShowWorkHours = true;
			filter.SetCanReset();
			XmlFileName = "ReportAllChannelsBusyControl";
		}

		private void LoadPartyAsync(AllChannelsBusyRecord data)
		{
			// SetCurrentValue keeps any binding on Loading in place, unlike SetValue.
			this.SetCurrentValue(LoadingProperty, true);
			// The record is marked Loading before the request, so selecting it again does not
			// start a second load.
			data.PartyState = Common.Enums.LoadState.Loading;

			TaskCompletionSource<IEnumerable<LogRecord>> tcs = new TaskCompletionSource<IEnumerable<LogRecord>>();

			// TargetParams is a copy of the desktop's filter: the period bounds narrow it alone.
			var filter = TargetParams;
			// Only the time condition is replaced: a period from 10:00:00 to 10:05:30 becomes a
			// Between range with those two bounds, and the other conditions stay unchanged.
			filter.TimeParams.Type = TimeParamsType.DateRange;
			filter.TimeParams.DateRange.Type = DateRangeType.Between;
			filter.TimeParams.DateRange.Begin = data.Start;
			filter.TimeParams.DateRange.End = data.Finish;

			var cmd = new ReportAllChannelsBusyPartyCommand(m_client, filter,
				x =>
				{
					Framework.UI.PostNormal(() =>
					{
						this.SetCurrentValue(LoadingProperty, false);

						// A successful response with records replaces Items, marks the record
						// Loaded and sets ExistItems. A success with no records empties Items as
						// LoadedEmpty and leaves ExistItems unchanged. A failure keeps the old
						// Items, sets Error and sets ExistItems to false.
						if (x.Success && x.Items != null && x.Items.Any())
						{
							data.Items.Clear();
							foreach (LogRecord el in x.Items)
								data.Items.Add(el);

							data.PartyState = data.Items.Any() ? Common.Enums.LoadState.Loaded :
								Common.Enums.LoadState.LoadedEmpty;
							data.ExistItems = true;
						}
						else
						{
							if (x.Success)
							{
								data.Items.Clear();
								data.PartyState = Common.Enums.LoadState.LoadedEmpty;
							}
							else
							{
								tcs.SetException(new Exception(x.ErrorText));
								data.PartyState = Common.Enums.LoadState.Error;
								data.ExistItems = false;
							}
						}
					});
				});

			cmd.Execute();
		}

		protected override WatchReport CreateReport(bool showPages = true, string pageFormat = null)
		{
			// ActualFilter, fixed when the report last ran, takes precedence over the live Filter,
			// so the printed conditions match the data shown; before the first run, the live
			// Filter is used.
			var report = new WatchReportBuilder()
			{
				Title = Title?.Localize(),
				ReportSettings = BaseStatisticsControl.ReportSettings,
				Filter = ActualFilter?.Model ?? Filter.Model,
				ShowSubscribersSource = ActualFilter?.ShowSubscribersSource ?? Filter.ShowSubscribersSource,
				ShowSubscribersTarget = ActualFilter?.ShowSubscribersTarget ?? Filter.ShowSubscribersTarget,
				ShowObjects = ActualFilter?.ShowObjects ?? Filter.ShowObjects
			};
			// The main grid is always included.
			report.AddGrid(Grid, null, null, showPages, pageFormat);

			// The detail grid is added only when a record is selected, under a caption made of the
			// localized title followed by that period's start and finish.
			if (SelectedRecord != null)
				report.AddGrid(DetailGrid, null, $"{Title?.Localize()} {SelectedRecord.Start}- {SelectedRecord.Finish}",
					showPages, pageFormat, true);

			return report.Report;
		}

		#endregion

		#region Implementation of IBaseReportControl

		public override void RunCommand(Client client)
		{
			m_client = client;

			// A client with no duration format gives the default value of its type.
			this.SetCurrentValue(DurationFormatProperty, client.DurationFormat.GetValueOrDefault());

			// TargetParams is read once, so ActualFilter and the command are built from the same
			// parameters.
			var tempParams = TargetParams;
			ActualFilter = new FilterAnalyticsViewModel(tempParams);
			CurrentCommand = new ReportAllChannelsBusyCommand(m_client, tempParams, this, OnStart, OnComplete, OnError);
			CurrentCommand.Execute();
		}

		#endregion
	}
}
