/*
 * Requests RSSI level analytics, passing whether only readings with GPS should be included, and
 * loads the log records into an AnalyticsRSSILevelsProtocolControl. Execute sends the filter
 * together with that flag. Callback runs through UI.PostNormal: it assigns the range, records,
 * filter info and range set to the control, then asks the control to refresh.
 */
namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsRSSILevelsGPSOnly
{
	using System;
	using GALVETIX.Watch.ClientAPI;
	using GALVETIX.Watch.Objects.Commands;
	using GALVETIX.Watch.Objects.Filter;
	using GALVETIX.Watch.UI.WPF.Controls.Filter;
	using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Ranges.Vms;
	using GALVETIX.Watch.UI.WPF.Reports.AnalyticsRSSILevelsAllData;
	using GALVETIX.Watch.UI.WPF.Reports.Common.Command;
	using System.Linq;
	using GALVETIX.Watch.UI.WPF.Framework;
	using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsRSSILevelsGPSOnly;
	using GALVETIX.Time;

	public class AnalyticsRSSILevelsGPSOnlyCommand : ReportCommand
	{
		private AnalyticsRSSILevelsProtocolControl m_model;
		private bool m_onlyRssiWithGps;

		/// <summary>
		/// The rollback argument becomes the base's target, which Execute sends as the request
		/// parameters.
		/// </summary>
		public AnalyticsRSSILevelsGPSOnlyCommand(Client client, FilterModel rollback, bool onlyRssiWithGps, AnalyticsRSSILevelsProtocolControl model, Action onCommandStartDelegate, Action<bool, bool> onCommandSuccessDelegate, Action<string> commandFailDelegate) : base(client, rollback, onCommandStartDelegate, onCommandSuccessDelegate, commandFailDelegate)
		{
			this.m_model = model;
			m_onlyRssiWithGps = onlyRssiWithGps;
		}

		public override void Execute()
		{
			base.Execute();
			this.m_request = new AnalyticsRssiLevelsGpsOnlyRequest()
			{
				Params = this.m_target,
				OnlyRssiWithGps = m_onlyRssiWithGps
			};
			this.m_client.ExecuteAsyncCommand<AnalyticsRssiLevelsGpsOnlyRequest, AnalyticsRssiLevelsGpsOnlyResponse>((AnalyticsRssiLevelsGpsOnlyRequest)this.m_request, this.Callback);
		}

		private void Callback(AnalyticsRssiLevelsGpsOnlyRequest request, AnalyticsRssiLevelsGpsOnlyResponse response)
		{
			UI.PostNormal(new Action(delegate
			{
				if (response.Success && response.Result == ServerResultCodes.SuccessCode)
				{
					m_model.IsDataAvailable = response.LogRecords.Any();
					// An empty record list reports success with false and returns before
					// WriteTime.
					if (response.LogRecords.Count == 0)
					{
						this.m_onSuccess?.Invoke(false, false);
						return;
					}
					// The range is taken from the request's time parameters, not from the
					// response.
					m_model.Range = request.Params.TimeParams.GetRange();
					m_model.SlotProtocols = response.LogRecords;
					m_model.PieCharts.FilterInfo = request.Params.GetInfo();
					m_model.RangeSet = new RangeSetVm(response.RangeSet);
					// RefreshData is called only after all four assignments above are made.
					m_model.RefreshData();
					this.m_onSuccess?.Invoke(response.LogRecords.Any(), false);
				}
				else
				{
					this.m_onFail?.Invoke(response.ErrorText);
				}
				WriteTime(m_model.HeaderText, response, DateTimeEx.Now);
			}));
		}
	}
}
