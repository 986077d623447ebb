/*
 * Variant of the RSSI levels protocol control that always requests only readings with GPS. The
 * constructor sets OnlyRssiWithGps to true, and RunCommand starts an
 * AnalyticsRSSILevelsGPSOnlyCommand with that flag. RunCommand sets Client, ActualFilter and
 * CurrentCommand itself, without calling base.RunCommand.
 */
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Reports.AnalyticsRSSILevelsAllData;
using System;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsRSSILevelsGPSOnly
{
    public class AnalyticsRSSILevelsGPSOnlyControl : AnalyticsRSSILevelsProtocolControl
    {
		public AnalyticsRSSILevelsGPSOnlyControl()
		{
			OnlyRssiWithGps = true;
		}

		public override void RunCommand(GALVETIX.Watch.ClientAPI.Client client)
        {
            this.Client = client;
            FilterModel target = TargetParams;
            ActualFilter = new FilterAnalyticsViewModel(target);
            CurrentCommand = new AnalyticsRSSILevelsGPSOnlyCommand(client, target, OnlyRssiWithGps, this, new Action(this.OnStart), new Action<bool, bool>(this.OnComplete), new Action<string>(this.OnError));
            CurrentCommand.Execute();
        }
    }
}
