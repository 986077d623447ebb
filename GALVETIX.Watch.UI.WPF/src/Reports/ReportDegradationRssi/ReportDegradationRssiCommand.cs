/*
 * Runs the RSSI degradation report and loads its result into the control. The response records are
 * sorted by peer GUID and then by radio ID before they become the control's Data. The two column
 * headers are set from the start and end of the date range that was actually requested. Failure
 * clears Data and forwards the error text, and the response time is written to the header in
 * either case.
 */
using System.Linq;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands.Reports.ReportDegradationRssi;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportDegradationRssi
{
    public class ReportDegradationRssiCommand : ReportCommand
    {
        private ReportDegradationRssiControl m_model;

        public ReportDegradationRssiCommand(
            Client client,
            Objects.Filter.FilterModel target,
            ReportDegradationRssiControl model,
            System.Action onCommandStartDelegate,
            System.Action<bool, bool> onCommandSuccessDelegate,
            System.Action<string> commandFailDelegate) :
        base(client, target, onCommandStartDelegate, onCommandSuccessDelegate, commandFailDelegate)
        {
            m_model = model;
        }

        public override void Execute()
        {
            base.Execute();
            this.m_request = new ReportDegradationRssiRequest() { Params = m_target };
            this.m_client.ExecuteAsyncCommand<ReportDegradationRssiRequest, ReportDegradationRssiResponse>(
                (ReportDegradationRssiRequest)this.m_request,
                Callback);
        }

        private void Callback(ReportDegradationRssiRequest request, ReportDegradationRssiResponse response)
        {
            Framework.UI.PostNormal(() =>
            {
                if (response.Success && response.Result == Objects.Commands.ServerResultCodes.SuccessCode)
                {
                    // Sorting here groups the rows by peer, with radios ordered within each peer,
                    // whatever order the server returned them in.
                    m_model.Data = new System.Collections.ObjectModel.ObservableCollection<DegradationRssiResultRecord>(
                            response.Records
                            .OrderBy(x => x.PeerWid.Guid)
                            .ThenBy(p => p.RadioId)
                            .ToList());
                    // SetCurrentValue changes the effective value without replacing any binding on
                    // the header properties; the dates use the current culture's short date
                    // pattern.
                    m_model.SetCurrentValue(ReportDegradationRssiControl.HeaderDate1Property, "Rssi " + request.Params.TimeParams.DateRange.Begin.ToString("d"));
                    m_model.SetCurrentValue(ReportDegradationRssiControl.HeaderDate2Property, "Rssi " + request.Params.TimeParams.DateRange.End.ToString("d"));
                    m_model.IsDataAvailable = response.Records.Any();
                    // Unlike the emptiness check above, this flag is true for an empty list as
                    // long as Records is not null.
                    m_onSuccess?.Invoke(response.Records != null, response.IsItemsLimitExceeded);
                }
                else
                {
                    m_model.Data = null;
                    m_onFail?.Invoke(response.ErrorText);
                }
                WriteTime(m_model.HeaderText, response, Time.DateTimeEx.Now);
            });
        }
    }
}
