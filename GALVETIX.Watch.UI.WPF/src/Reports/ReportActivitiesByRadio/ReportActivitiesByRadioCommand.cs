/*
 * Requests the activities-by-radio report and, on the UI thread, works out each record's share of
 * the total quantity and total duration before handing the rows to the control. Only the
 * response's Success flag decides between the data path and the error path. Both shares are
 * percentages rounded to two decimals and written back onto the records themselves. The control's
 * Data is replaced by a new collection on success and set to null on failure. The response time is
 * always written into the header.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands.Reports.ReportActivitiesByRadio;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportActivitiesByRadio
{
    public class ReportActivitiesByRadioCommand : ReportCommand
    {
        /// <summary>
        /// The control whose Data and IsDataAvailable this command sets.
        /// </summary>
        private ReportActivitiesByRadioControl m_model;

        public ReportActivitiesByRadioCommand(Client client,
                                                FilterModel target,
                                                ReportActivitiesByRadioControl model,
                                                Action onCommandStartDelegate,
                                                Action<bool, bool> onCommandSuccessDelegate,
                                                Action<string> commandFailDelegate)
            : base(client, target, onCommandStartDelegate, onCommandSuccessDelegate, commandFailDelegate)
        {
            m_model = model;
        }

        public override void Execute()
        {
            base.Execute();

            // The filter passed to the constructor becomes the request parameters.
            m_request = new ReportActivitiesByRadioRequest
            {
                Params = m_target
            };

            m_client.ExecuteAsyncCommand<ReportActivitiesByRadioRequest, ReportActivitiesByRadioResponse>((ReportActivitiesByRadioRequest)m_request, Callback);
        }

        private void Callback(ReportActivitiesByRadioRequest activitiesByRadioRequest, ReportActivitiesByRadioResponse activitiesByRadioResponse)
        {
            Framework.UI.PostNormal(() =>
            {
                // The server result code is not checked here; only Success is.
                if (activitiesByRadioResponse.Success)
                {
                    // Посчитаем проценты для каждой записи
                    var sum = activitiesByRadioResponse.SystemResult.SourceRecords.Sum(el => el.TotalQty);
                    // Durations are summed with Aggregate starting from a zero TimeSpan, because
                    // LINQ's Sum has no TimeSpan overload.
                    var totalDurationSum = new TimeSpan();
                    totalDurationSum = activitiesByRadioResponse.SystemResult.SourceRecords.Aggregate(totalDurationSum, (current, rec) => current + rec.TotalDuration);
                    foreach (var rec in activitiesByRadioResponse.SystemResult.SourceRecords)
                    {
                        // 100.0 forces floating-point division. For example, quantities 3 and 1
                        // give a sum of 4, so the shares are 75 and 25. Durations of one and two
                        // minutes compare by ticks, giving 33.33 and 66.67.
                        rec.TotalPerc = Math.Round(100.0 * rec.TotalQty / sum, 2);
                        rec.TotalDurationPerc = Math.Round(100.0 * rec.TotalDuration.Ticks / totalDurationSum.Ticks, 2);
                    }
                    // A new collection replaces Data instead of clearing the old one.
                    m_model.Data = new ObservableCollection<TrafficSourcesResultRecord>(activitiesByRadioResponse.SystemResult.SourceRecords);
                    m_model.IsDataAvailable = m_model.Data.Any();
                    // The first flag is true when at least one record came back. The second flag
                    // is always false in this command.
                    m_onSuccess?.Invoke(activitiesByRadioResponse.SystemResult.SourceRecords != null && activitiesByRadioResponse.SystemResult.SourceRecords.Any(),
                                        false);
                }
                else
                {
                    // On failure, earlier rows are dropped by setting Data to null before the
                    // error is reported.
                    m_model.Data = null;
                    m_onFail?.Invoke(activitiesByRadioResponse.ErrorText);
                }
                WriteTime(m_model.HeaderText, activitiesByRadioResponse, DateTimeEx.Now);
            });
        }
    }
}
