/*
 * Runs the RSSI-levels report with OnlyRssiWithGps cleared, using the inherited TargetParams and
 * callbacks to start an AnalyticsRssiLevelsAllDataCommand.
 */
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Framework;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsRSSILevelsAllData
{
	public class AnalyticsRSSILevelsAllDataControl:AnalyticsRSSILevelsProtocolControl
	{
		public AnalyticsRSSILevelsAllDataControl()
		{
			this.OnlyRssiWithGps = false;
		}
		public override void RunCommand(Client client)
		{
			Client = client;
			// The same TargetParams object goes to both the filter view model and the command.
			var actualFilter = TargetParams;
			ActualFilter = new FilterAnalyticsViewModel(actualFilter, null);
			CurrentCommand =
				new AnalyticsRssiLevelsAllDataCommand(
					client,
					actualFilter,
					OnlyRssiWithGps,
					this,
					OnStart,
					OnComplete,
					OnError);
			CurrentCommand.Execute();
		}
	}
}
