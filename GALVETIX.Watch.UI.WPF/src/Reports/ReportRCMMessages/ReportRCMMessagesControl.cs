using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Messages;
using GALVETIX.Watch.Objects.NotifyMessages;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Reports.Common;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportRCMMessages
{
    /// <summary>
    /// RCM message report: the text messages report's filter and log records view, restricted to
    /// RCM notifications.
    /// </summary>
    public class ReportRCMMessagesControl : LogRecordsReportControl
    {
        public override void SetFilter(FilterAnalyticsViewModel filter)
        {
            base.SetFilter(filter);
            filter.ShowObjects = true;
            filter.ShowSubscribersSource = true;
            filter.ShowSubscribersTarget = true;
            filter.ShowWorkHours = true;
            filter.ShowRssiLevel = true;
            filter.SetCanReset();
        }

        public override void RunCommand(Client client)
        {
            base.RunCommand(client);
            var param = TargetParams;
            // The displayed filter is taken before the request is restricted to RCM notifications.
            ActualFilter = new FilterAnalyticsViewModel(param, null);
            param.MessagesParams = new MessageTypesParams(NotifyClass.RCM, false);
            CurrentCommand = new ReportRCMMessagesCommand(client, param, this, OnStart, OnComplete, OnError);
            CurrentCommand.Execute();
        }
    }
}
