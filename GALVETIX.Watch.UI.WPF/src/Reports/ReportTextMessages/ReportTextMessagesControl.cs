/*
 * Text-messages report built on LogRecordsReportControl. SetFilter shows the object, subscriber
 * source and target, work-hours and RSSI sections. RunCommand restricts the message types to text
 * messages, then starts a ReportTextMessagesCommand.
 */
using System.Windows;
using DevExpress.Data.Mask;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.Printing;
using DevExpress.XtraPrinting.Export;

using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Commands.Reports.ReportTextMessages;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Messages;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using GALVETIX.Watch.UI.WPF.Controls;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.Objects.NotifyMessages;


namespace GALVETIX.Watch.UI.WPF.Reports.ReportTextMessages
{
    public class ReportTextMessagesControl : LogRecordsReportControl
    {
        public ReportTextMessagesControl()
            : base()
        {
        }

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
            // ActualFilter is created before the message types are set on param. The command
            // receives param after that change.
            ActualFilter = new FilterAnalyticsViewModel(param, null);
            // Message types are always set to NotifyClass.TextMessages, with false as the second
            // argument, whatever the filter held.
            param.MessagesParams = new MessageTypesParams(NotifyClass.TextMessages, false);
                
            CurrentCommand = new ReportTextMessagesCommand(client, param, this, OnStart, OnComplete, OnError);
            CurrentCommand.Execute();
        }
    }
}
