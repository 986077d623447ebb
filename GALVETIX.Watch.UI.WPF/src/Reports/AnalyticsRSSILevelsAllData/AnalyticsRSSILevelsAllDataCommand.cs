/*
 * Sends an RSSI-levels request built from the report filter to the server asynchronously, then
 * loads the reply's log records and range set into the protocol control and redraws its charts.
 * Execute builds the request, keeps it in the inherited m_request field and gives Callback to the
 * client. Callback reports the outcome through the success or fail delegates passed to the base
 * class.
 */
using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsRssiLevelsAllData;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Ranges.Vms;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using System.Linq;
using GALVETIX.Watch.Objects.Commands;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsRSSILevelsAllData
{
    public class AnalyticsRssiLevelsAllDataCommand : ReportCommand
    {
        private AnalyticsRSSILevelsProtocolControl m_model;
        private bool m_onlyRssiWithGps;

        public AnalyticsRssiLevelsAllDataCommand(Client client, FilterModel target, bool onlyRssiWithGps,
            AnalyticsRSSILevelsProtocolControl model, System.Action onCommandStartDelegate,
            System.Action<bool, bool> onCommandSuccessDelegate, System.Action<string> commandFailDelegate) : base(
            client, target, onCommandStartDelegate, onCommandSuccessDelegate, commandFailDelegate)
        {
            m_model = model;
            m_onlyRssiWithGps = onlyRssiWithGps;
        }

        public override void Execute()
        {
            base.Execute();

            // The GPS flag is the value captured when the command was built, so later changes to
            // the control's OnlyRssiWithGps do not affect this request.
            this.m_request = new AnalyticsRssiLevelsAllDataRequest() { Params = m_target, OnlyRssiWithGps = m_onlyRssiWithGps
            };

            m_client.ExecuteAsyncCommand<AnalyticsRssiLevelsAllDataRequest, AnalyticsRssiLevelsAllDataResponse>((AnalyticsRssiLevelsAllDataRequest)m_request, Callback);
        }
        
        private void Callback(AnalyticsRssiLevelsAllDataRequest request, AnalyticsRssiLevelsAllDataResponse response)
        {
            // All model updates run inside the delegate posted through Framework.UI.PostNormal,
            // not directly in the response callback.
            Framework.UI.PostNormal(() =>
            {
                if (response.Success && response.Result == ServerResultCodes.SuccessCode)
                {
                    m_model.IsDataAvailable = response.LogRecords.Any();

                    // With no records the charts keep their old data and success is reported as
                    // (false, false); returning here also skips the WriteTime call at the end.
                    if (response.LogRecords.Count == 0)
                    {
                        m_onSuccess?.Invoke(false, false);
                        return;
                    }
                    m_model.Range = request.Params.TimeParams.GetRange();
                    m_model.SlotProtocols = response.LogRecords;

                    m_model.PieCharts.FilterInfo = request.Params.GetInfo();
                    // RangeSet must be assigned before RefreshData, which buckets the records by
                    // its thresholds and does nothing while it is null.
                    m_model.RangeSet = new RangeSetVm(response.RangeSet);

                    m_model.RefreshData();

                    m_onSuccess?.Invoke(response.LogRecords.Any(), false);
                }
                else
                {
                    m_onFail?.Invoke(response.ErrorText);
                }
                WriteTime(m_model.HeaderText, response, DateTimeEx.Now);
            });
        }
    }
}
