/*
 * Shows per-radio activity records in a grid whose rows can be double-clicked and re-sorted by
 * protocol. OnLoad hooks the table view's double-click, which reads the row's RadioId and raises
 * RowSelected with it. SetFilter chooses which panels the filter shows. RunCommand fixes the
 * current parameters as ActualFilter before it starts ReportActivitiesByRadioCommand with the base
 * start, completion and error callbacks. SortGrid maps a protocol and a duration-or-count choice
 * to one column and sorts by it descending.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Data;
using DevExpress.Data;
using DevExpress.Xpf.Grid;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands.Reports.ReportActivitiesByRadio;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;
using GALVETIX.Watch.UI.WPF.Reports.Common.Enums;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportActivitiesByRadio
{
	public class ReportActivitiesByRadioControl : BaseReportControl
	{
		#region Members

		#endregion

		#region Properties

		public static readonly DependencyProperty DataProperty = DependencyProperty.Register(
			"Data", typeof(ObservableCollection<TrafficSourcesResultRecord>), typeof(ReportActivitiesByRadioControl),
			new PropertyMetadata(null, OnDataChanged));
		/// <summary>
		/// Holds the RowSelected subscribers: the explicit accessors below add to it and remove
		/// from it, and OnRowDoubleClick invokes it with the radio id.
		/// </summary>
		private EventHandler<Int32> m_RowSelectedEventHandler;

		public event EventHandler<Int32> RowSelected
		{
			add { m_RowSelectedEventHandler += value; }
			remove { m_RowSelectedEventHandler -= value; }
		}

		public ObservableCollection<TrafficSourcesResultRecord> Data
		{
			get { return (ObservableCollection<TrafficSourcesResultRecord>)GetValue(DataProperty); }
			set { SetValue(DataProperty, value); }
		}

		private static void OnDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
		}

		public static readonly DependencyProperty HeaderTextProperty =
			DependencyProperty.Register("HeaderText", typeof(string), typeof(ReportActivitiesByRadioControl), new PropertyMetadata(null));

		public string HeaderText
		{
			get { return (string)GetValue(HeaderTextProperty); }
			set { SetValue(HeaderTextProperty, value); }
		}

		#endregion

		#region Methods

		public ReportActivitiesByRadioControl()
		{
		}

		/// <summary>
		/// HeaderText follows the given binding's source instead of holding a fixed value.
		/// </summary>
		public ReportActivitiesByRadioControl(Binding headerBinding)
		{
			SetBinding(HeaderTextProperty, headerBinding);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// The handler is attached only when the grid exists and its view is a TableView; with
			// any other view, double-clicks raise nothing.
			if (Grid?.View != null)
			{
				var tableView = Grid.View as TableView;
				if (tableView != null)
				{
					// Subscribe to the TableView.RowDoubleClick event.  
					tableView.RowDoubleClick += OnRowDoubleClick;
				}
			}
		}

		void OnRowDoubleClick(object sender, DevExpress.Xpf.Grid.RowDoubleClickEventArgs e)
		{
			var rowHandle = e.HitInfo.RowHandle;

			// Negative handles are not data rows, so they have no RadioId to read and are ignored.
			if (rowHandle < 0)
				return;

			// The cell value is unboxed straight to Int32, so the RadioId column must hold an int.
			var radioId = (Int32)Grid.GetCellValue(rowHandle, "RadioId");

			if (m_RowSelectedEventHandler != null)
				m_RowSelectedEventHandler(this, radioId);
		}

		public override void SetFilter(FilterAnalyticsViewModel filter)
		{
			base.SetFilter(filter);
			filter.ShowObjects = true;
			filter.ShowMessages = true;
			filter.ShowSubscribersSource = true;
			filter.ShowWorkHours = true;
			filter.ShowMiscOptions = true;
			filter.ShowRssiLevel = true;
			filter.SetCanReset();
			XmlFileName = "RadiosActivityReport";
		}

		public override void RunCommand(Client client)
		{
			// TargetParams is read once, so ActualFilter and the command are built from the same
			// parameters object.
			var tempParams = TargetParams;
			ActualFilter = new FilterAnalyticsViewModel(tempParams);
			CurrentCommand = new ReportActivitiesByRadioCommand(client, tempParams, this, OnStart, OnComplete, OnError);
			CurrentCommand.Execute();
		}

		public void SortGrid(ProtocolEnum protocol, bool isDuration)
		{
			if (Grid == null)
				return;

			var sortedColumn = string.Empty;

			// For example, VoiceProtocol picks AverageVoiceDuration when isDuration is true and
			// TotalVoiceCalls when it is false; a protocol not listed here leaves the name empty.
			switch (protocol)
			{
				case ProtocolEnum.AllProtocols:
					sortedColumn = isDuration ? "TotalDurationPerc" : "TotalPerc";
					break;
				case ProtocolEnum.ArsProtocol:
					sortedColumn = isDuration ? "TotalArsDuration" : "TotalArsPackages";
					break;
				case ProtocolEnum.VoiceProtocol:
					sortedColumn = isDuration ? "AverageVoiceDuration" : "TotalVoiceCalls";
					break;
				case ProtocolEnum.GpsProtocol:
					sortedColumn = isDuration ? "TotalGpsDuration" : "TotalGpsPackages";
					break;
				case ProtocolEnum.OtherProtocols:
					sortedColumn = isDuration ? "TotalOtherDuration" : "TotalOtherPackages";
					break;
			}

			// The existing sorting is cleared and replaced only when a column with this name is
			// found; otherwise the current order stays.
			var col = Grid.Columns.GetColumnByName(sortedColumn);
			if (col != null)
			{
				Grid.ClearSorting();
				Grid.SortBy(col, ColumnSortOrder.Descending);
			}
		}

		#endregion
	}
}
