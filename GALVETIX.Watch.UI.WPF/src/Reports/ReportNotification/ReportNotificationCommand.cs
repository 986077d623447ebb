/*
 * Requests the notification report for a filter and fills the owning control's Data from the
 * reply. Execute builds a ReportNotificationRequest from m_target and sends it through the client
 * asynchronously. Callback posts its handling through Framework.UI.PostNormal, and there Data is
 * either refilled on success or cleared on failure before the matching delegate is called.
 */
using System;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Reports.ReportNotification;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;
using System.Linq;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportNotification
{
    public class ReportNotificationCommand : ReportCommand
    {
        private ReportNotificationControl m_model;

        public ReportNotificationCommand(Client client, FilterModel target, ReportNotificationControl model, Action onCommandStartDelegate, Action<bool, bool> onCommandSuccessDelegate, Action<string> commandFailDelegate) :
            base(client, target, onCommandStartDelegate, onCommandSuccessDelegate, commandFailDelegate)
        {
            m_model = model;
        }

        public override void Execute()
        {
            // The base Execute runs before the request is built and sent.
            base.Execute();
            m_request = new ReportNotificationRequest
            {
                Params = m_target,
            };
            m_client.ExecuteAsyncCommand<ReportNotificationRequest, ReportNotificationResponse>((ReportNotificationRequest)m_request, Callback);
        }

        private void Callback(ReportNotificationRequest request, ReportNotificationResponse response)
        {
            // The reply comes back from the asynchronous client call, so the bound collection is
            // changed only inside this posted action.
            Framework.UI.PostNormal(() =>
            {
                // Success needs both the transport flag and the server's success code; either one
                // failing takes the error branch.
                if (response.Success && response.Result == ServerResultCodes.SuccessCode)
                {
                    m_model.Data.Clear();
                    foreach (var item in response.Items)
                    {
                        m_model.Data.Add(item);
                    }

                    // IsDataAvailable and the first argument given to m_onSuccess both tell
                    // whether any item arrived; the second argument is always false here.
                    m_model.IsDataAvailable = m_model.Data.Any();

                    m_onSuccess?.Invoke(m_model.Data?.Any() ?? false, false);
                }
                else
                {
                    // A failed reply still empties the earlier rows, so old results are not left
                    // beside the error text.
                    m_model.Data.Clear();
                    m_onFail?.Invoke(response.ErrorText);
                }
            });
        }
    }
}
