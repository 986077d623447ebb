/*
 * Requests per-radio voice call and data activity for a filter and loads the reply into the voice
 * and data duration charts of an AnalyticsActivitiesByRadioControl. Execute builds the request
 * from the filter held by the base ReportCommand and starts it on the client. Callback handles the
 * reply inside Framework.UI.PostNormal: it fills both charts, reports through the success or fail
 * delegate given to the constructor, and then refreshes the model and writes the request time to
 * its header.
 */
using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByRadio;
using System;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;
using GALVETIX.Watch.Objects.Filter;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsActivitiesByRadio.AnalyticsActivitiesByRadioDuration
{
    public class AnalyticsActivitiesByRadioDurationCommand : ReportCommand
    {
        /// <summary>
        /// Control that receives the chart data; its HeaderText is also where WriteTime records the
        /// request time.
        /// </summary>
        private AnalyticsActivitiesByRadioControl m_model;

        public AnalyticsActivitiesByRadioDurationCommand(Client client, FilterModel target, AnalyticsActivitiesByRadioControl model, Action onCommandStartDelegate, Action<bool, bool> onCommandSuccessDelegate, Action<string> commandFailDelegate) : base(client, target, onCommandStartDelegate, onCommandSuccessDelegate, commandFailDelegate)
        {
            m_model = model;
        }

        public override void Execute()
        {
            base.Execute();

            // m_request is held by the base ReportCommand, so it is cast back to the concrete type
            // on the next line for the typed ExecuteAsyncCommand call.
            m_request = new AnalyticsActivitiesByRadioDurationRequest() { Params = m_target };
            m_client.ExecuteAsyncCommand<AnalyticsActivitiesByRadioDurationRequest, AnalyticsActivitiesByRadioDurationResponse>((AnalyticsActivitiesByRadioDurationRequest)m_request, Callback);
        }

        private void Callback(AnalyticsActivitiesByRadioDurationRequest request, AnalyticsActivitiesByRadioDurationResponse response)
        {
            Framework.UI.PostNormal(() =>
            {
                // Both the response's Success flag and the server result code must signal success;
                // any other outcome goes to the fail delegate with the server's error text.
                if (response.Success && response.Result == Objects.Commands.ServerResultCodes.SuccessCode)
                {
                    // The reply counts as empty only when both lists are empty, and then the
                    // charts are not touched and the success delegate gets false. For example, 0
                    // calls and 3 data records still take the else branch and fill both charts.
                    if (response.ResultValue.RadioCalls.Count == 0 && response.ResultValue.RadioData.Count == 0)
                    {
                        m_onSuccess?.Invoke(false, false);
                    }
                    else
                    {
                        // The timeframe comes from the request's filter and the range from the
                        // server reply. Both go onto the model and onto each chart, so the two
                        // charts share the same span.
                        var timeframe = request.Params.TimeParams.GetTimeframe();

                        var period = response.ResultValue.Range;

                        m_model.Range = period;
                        m_model.TimeFrame = timeframe;

                        m_model.VoiceChart.ItemsCall = response.ResultValue.RadioCalls;
                        m_model.VoiceChart.TimeFrame = timeframe;
                        m_model.VoiceChart.Range = period;
                        m_model.VoiceChart.FilterInfo = request.Params.GetInfo();
                        m_model.VoiceChart.RefreshData();

                        m_model.DataChart.ItemsData = response.ResultValue.RadioData;
                        m_model.DataChart.TimeFrame = timeframe;
                        m_model.DataChart.Range = period;
                        m_model.DataChart.FilterInfo = request.Params.GetInfo();
                        m_model.DataChart.RefreshData();

                        // The first argument true means data was loaded; the second argument is
                        // always false in this command.
                        m_onSuccess?.Invoke(true, false);
                    }
                }
                else
                {
                    m_onFail?.Invoke(response.ErrorText);
                }

                // Runs on every outcome, including failure and an empty reply; the header time is
                // written after it.
                m_model.RefreshData();
                WriteTime(m_model.HeaderText, response, DateTimeEx.Now);
            });
        }
    }
}
