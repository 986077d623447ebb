/*
 * Two commands fetch all-channels-busy data from the server. ReportAllChannelsBusyCommand requests
 * the busy periods for the filter, turns each returned fragment into an AllChannelsBusyRecord in
 * the control's Data, and reports success or the error text through the base delegates.
 * ReportAllChannelsBusyPartyCommand requests the log records for one period and hands the whole
 * response to a continuation. The caller then decides what success or failure means.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Reports.ReportAllChannelsBusy;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.Objects.TrboSystem.Usage;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportAllChannelsBusy
{
	public class ReportAllChannelsBusyCommand : ReportCommand
	{
		readonly ReportAllChannelsBusyControl m_model;

		public ReportAllChannelsBusyCommand(Client client, FilterModel target, ReportAllChannelsBusyControl model,
			Action onCommandStartDelegate, Action<bool, bool> onCommandSuccessDelegate, Action<string> commandFailDelegate)
			: base(client, target, onCommandStartDelegate, onCommandSuccessDelegate, commandFailDelegate)
		{
			m_model = model;
		}

		#region Implementation of ICommand

		public override void Execute()
		{
			base.Execute();

			// Loading takes the value of SplashScreenVisible, so the indicator shows only when the
			// control has its splash screen visible; the callback clears it.
			m_model.SetValue(ReportAllChannelsBusyControl.LoadingProperty, m_model.SplashScreenVisible);

			m_request = new ReportAllChannelsBusyRequest()
			{
				Params = m_target
			};
			m_client.ExecuteAsyncCommand<ReportAllChannelsBusyRequest, ReportAllChannelsBusyResponse>((ReportAllChannelsBusyRequest)m_request, Callback);
		}

		private void Callback(ReportAllChannelsBusyRequest request, ReportAllChannelsBusyResponse response)
		{
			// The response is handled inside Framework.UI.PostNormal, where the control's
			// dependency properties are set.
			Framework.UI.PostNormal(() =>
			{
				m_model.SetValue(ReportAllChannelsBusyControl.LoadingProperty, false);

				// Both the transport success flag and the server result code must be good;
				// anything else clears Data and passes ErrorText to the failure delegate.
				if (response.Success && response.Result == ServerResultCodes.SuccessCode)
				{
					m_model.Data = new ObservableCollection<AllChannelsBusyRecord>(
					response.Items.Select(el => new AllChannelsBusyRecord(el)));
					// IsDataAvailable is true only when at least one period came back, and it
					// enables the control's detail-grid commands.
					m_model.IsDataAvailable = m_model.Data.Any();

					m_onSuccess?.Invoke(m_model.Data != null && m_model.Data.Any(), false);
				}
				else
				{
					m_model.Data = null;

					m_onFail?.Invoke(response.ErrorText);
				}

				// The timing is written in both branches, using the header text and the current
				// time.
				WriteTime(m_model.HeaderText, response, DateTimeEx.Now);
			});
		}

		#endregion
	}

	public class ReportAllChannelsBusyPartyCommand : Common.Command.Command
	{
		#region Data

		private ReportAllChannelsBusyPartyRequest m_request;
		private FilterModel m_target;

		public Client m_Client { get; set; }
		private Action<ReportAllChannelsBusyPartyResponse> m_continuation;

		#endregion

		#region ctor

		public ReportAllChannelsBusyPartyCommand(Client client, FilterModel rp, Action<ReportAllChannelsBusyPartyResponse> continuation)
		{
			m_Client = client;
			m_target = rp;
			m_continuation = continuation;
		}

		#endregion

		#region ICommand

		public override void Execute()
		{
			FireCommandStartedEvent();

			m_request = new ReportAllChannelsBusyPartyRequest()
			{
				Params = m_target
			};
			m_Client.ExecuteAsyncCommand<ReportAllChannelsBusyPartyRequest, ReportAllChannelsBusyPartyResponse>(m_request, callback);
		}

		public override void Cancel()
		{
			m_request.Cancel();
			FireCommandCancelledEvent();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Every response, failed or not, goes to the continuation; an exception it throws is
		/// swallowed, and the finished event fires either way.
		/// </summary>
		private void callback(ReportAllChannelsBusyPartyRequest request, ReportAllChannelsBusyPartyResponse response)
		{
			try
			{
				m_continuation(response);
			}
			catch
			{
			}
			finally
			{
				FireCommandFinishedEvent();
			}
		}

		#endregion
	}
}
