/*
 * Requests status events and rebuilds ReportStatusEventControl.Data in place on the UI thread. On
 * success, each returned item is wrapped in a StatusEventVm. Both success and failure clear the
 * existing collection instead of replacing it. The success delegate also receives the response's
 * items-limit flag, and the response time is always written into the header.
 */
using System;
using System.Linq;

using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Reports.StatusEvents;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportStatusEvents
{
    public class ReportStatusEventCommand : ReportCommand
    {
        /// <summary>
        /// The control whose Data collection this command empties and refills.
        /// </summary>
        private ReportStatusEventControl m_model;
        
        /// <summary>
        /// Конструктор
        /// </summary>
        public ReportStatusEventCommand(
            Client client, 
            FilterModel target, 
            ReportStatusEventControl model,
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
            m_request = new ReportStatusEventRequest
                {
                    Params = m_target
                };

            m_client.ExecuteAsyncCommand<ReportStatusEventRequest, ReportStatusEventResponse>((ReportStatusEventRequest)m_request, Callback);
        }
        
        private void Callback(ReportStatusEventRequest request, ReportStatusEventResponse response)
        {
            Framework.UI.PostNormal(() =>
                {
                    if (response.Success && response.Result == ServerResultCodes.SuccessCode && response.Result == ServerResultCodes.SuccessCode)
                    {
                        // Clear and Add keep the collection instance created in the control's
                        // constructor, so bindings see the change notifications instead of a new
                        // object.
                        m_model.Data.Clear();
                        foreach (var item in response.Items)
                        {
                            m_model.Data.Add(new StatusEventVm(item));
                        }
                        m_model.IsDataAvailable = m_model.Data.Any();
                        // The first flag matches IsDataAvailable. The second flag tells the caller
                        // that the server hit its item limit.
                        m_onSuccess?.Invoke(m_model.Data != null && m_model.Data.Any(), response.IsItemsLimitExceeded);
                    }
                    else
                    {
                        // Failure also empties the rows, so results from an earlier run are not
                        // left on screen.
                        m_model.Data.Clear();
                        m_onFail?.Invoke(response.ErrorText);
                    }
                    WriteTime(m_model.HeaderText, response, DateTimeEx.Now);
                });
        }
    }
}
