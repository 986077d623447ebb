/*
 * Sends a radio-activity quantity request built from the current filter and, when the reply comes
 * back, fills the voice and data charts of the shared report control. Execute runs the base step,
 * keeps the typed request in m_request and hands it to the client's asynchronous call with
 * Callback as the continuation. Callback does all its work inside Framework.UI.PostNormal. A
 * successful reply with data fills the control and both charts and reports success with data
 * present. An empty reply reports success with no data, and a failed one passes its error text to
 * the fail delegate.
 */
using System;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByRadio;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.UI.WPF.Reports.Common.Enums;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsActivitiesByRadio.AnalyticsActivitiesByRadioQuantity
{
    public class AnalyticsActivitiesByRadioQuantityCommand : ReportCommand
    {
        /// <summary>
        /// Report control that receives the range, time frame and both chart data sets; it is only
        /// written from inside the posted callback.
        /// </summary>
        AnalyticsActivitiesByRadioControl m_model;

        public AnalyticsActivitiesByRadioQuantityCommand(
            Client client, FilterModel target, AnalyticsActivitiesByRadioControl model,
            Action onCommandStartDelegate, Action<bool, bool> onCommandSuccessDelegate, Action<String> commandFailDelegate
        )
            : base(client, target, onCommandStartDelegate, onCommandSuccessDelegate, commandFailDelegate)
        {
            m_model = model;
        }

        /// <summary>
        /// Команда в очередь
        /// </summary>
        public override void Execute()
        {
            base.Execute();
            // The request is stored in the inherited m_request, so the next line casts it back to
            // the concrete type for the typed client call.
            m_request = new AnalyticsActivitiesByRadioQuantityRequest {
                Params = m_target
            };
            m_client.ExecuteAsyncCommand<AnalyticsActivitiesByRadioQuantityRequest, AnalyticsActivitiesByRadioQuantityResponse>((AnalyticsActivitiesByRadioQuantityRequest)m_request, Callback);
        }

        private void Callback(AnalyticsActivitiesByRadioQuantityRequest request, AnalyticsActivitiesByRadioQuantityResponse response)
        {
            Framework.UI.PostNormal(() => {
                // Both the transport flag and the server result code must report success; anything
                // else goes to the fail delegate.
                if (response.Success && response.Result == ServerResultCodes.SuccessCode) {
                    if (response.ResultValue.RadioCalls.Count == 0 && response.ResultValue.RadioData.Count == 0) {
                        // Both lists empty means no data: success is reported with false and the
                        // method returns early, so the control refresh and WriteTime below do not
                        // run for an empty report.
                        m_onSuccess?.Invoke(false, false);
                        return;
                    }

                    // The time frame comes from the request's filter, not the response; the range
                    // comes from the response, and both are copied onto the control and each
                    // chart.
                    var timeFrame = request.Params.TimeParams.GetTimeframe();
                    var range = response.ResultValue.Range;
                    m_model.Range = range;
                    m_model.TimeFrame = timeFrame;

                    // Данные для chart с типом "Голос/Факс"
                    m_model.VoiceChart.ItemsCall = response.ResultValue.RadioCalls;
                    m_model.VoiceChart.TimeFrame = timeFrame;
                    m_model.VoiceChart.Range = range;
                    // Each chart gets its own GetInfo() result describing the filter that produced
                    // the data.
                    m_model.VoiceChart.FilterInfo = request.Params.GetInfo();
                    m_model.VoiceChart.RefreshData();

                    // Данные для chart с типом "Передача данных"
                    m_model.DataChart.ItemsData = response.ResultValue.RadioData;
                    m_model.DataChart.TimeFrame = timeFrame;
                    m_model.DataChart.Range = range;
                    m_model.DataChart.FilterInfo = request.Params.GetInfo();
                    m_model.DataChart.RefreshData();

                    // First argument true marks that data was received.
                    m_onSuccess?.Invoke(true, false);
                } else {
                    m_onFail?.Invoke(response.ErrorText);
                }

                // Не переносить инициализацию данных за блок отработки ответа по команде
                m_model.RefreshData();
                // Timing is written under the control's HeaderText; this runs after both success
                // and failure.
                WriteTime(m_model.HeaderText, response, DateTimeEx.Now);
            });
        }
    }
}
