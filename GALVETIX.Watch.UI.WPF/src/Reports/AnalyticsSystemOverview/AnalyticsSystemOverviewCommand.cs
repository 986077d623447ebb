/*
 * Connects the system-overview view model to the client and starts it. The constructor installs
 * request runners and an engineering-window opener on the control's Model. RunRequest uses this
 * command's own token source, so Cancel stops it; the engineering runner passes on the caller's
 * token. Execute calls the start delegate and hands the filter to Model.Run together with the
 * success and failure delegates and a callback that sets IsDataAvailable. Cancel is valid only
 * after Execute, because the request object is created there.
 */
using System;
using System.Threading;
using System.Windows;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsSystemOverview;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.EngineeringControl;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;
using GALVETIX.Watch.UI.WPF.Services;


namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview
{
	public class AnalyticsSystemOverviewCommand : Common.Command.Command
	{
		private AnalyticsSystemOverviewControl m_model;
		private FilterModel m_target;
		private CancellationTokenSource m_cts;

		private AnalyticsSystemOverviewRequest m_request;
		private Action<bool, bool> m_commandSuccessDelegate;
		private Action<string> m_commandFailDelegate;
		private Action m_commandStartDelegate;
		public Client Client { get; set; }

		public AnalyticsSystemOverviewCommand(Client client, FilterModel rollback, FilterModel target, AnalyticsSystemOverviewControl model, Action onCommandStartDelegate, Action<bool, bool> onCommandSuccessDelegate, Action<string> commandFailDelegate)
		{
			Client = client;
			// The target filter is required; the model and client are also dereferenced right
			// away.
			if (target == null)
			{
				throw new ArgumentNullException(nameof(target));
			}

			m_model = model;
			// A missing duration format from the client falls back to the type's default value.
			m_model.Model.DurationFormat = Client.DurationFormat.GetValueOrDefault();
			m_cts = new CancellationTokenSource();
			m_model.Model.RunRequest = (request, token) =>
			                             Client.ExecuteCommandAsync<AnalyticsSystemOverviewRequest, AnalyticsSystemOverviewResponse>(request, m_cts.Token);

			m_model.Model.RunEngineeringRequest = (request, token) => Client.ExecuteCommandAsync<
				                                       Objects.Commands.Reports.AnalyticsSystemOverview.EngineeringView.AnalyticsSystemOverviewEngineeringRequest,
				                                       Objects.Commands.Reports.AnalyticsSystemOverview.EngineeringView.AnalyticsSystemOverviewEngineeringResponse
			                                       >(request, token);

			m_model.Model.ShowEngineeringView = ShowEngineeringView;

			m_target                = target;
			m_commandStartDelegate  = onCommandStartDelegate;
			m_commandSuccessDelegate = onCommandSuccessDelegate;
			m_commandFailDelegate   = commandFailDelegate;
		}

		private void ShowEngineeringView(string s, EngineeringViewModel model, System.ComponentModel.CancelEventHandler closing)
		{
			// Each call opens a new window and parents it to the window that holds the overview
			// control; the closing handler is forwarded.
			var control = new EngineeringControl.EngineeringControl();
			control.HeaderText = Resources.DetailedView;
			control.Vm         = model;
			Services.Windows.ShowWindow(control, Services.Windows.WindowType.ENGINEERING, control, Window.GetWindow(m_model), closing);
		}

		public override void Execute()
		{
			m_commandStartDelegate();
			// m_request is kept so that Cancel can cancel it; Model.Run receives the filter
			// itself.
			m_request = new AnalyticsSystemOverviewRequest();
			m_request.Params = m_target;
			m_request.HorizontalResolution = 468;
			m_model.Model.Run(m_target, m_commandSuccessDelegate, m_commandFailDelegate, b => m_model.IsDataAvailable = b);
			// The finished event fires as soon as Run returns.
			FireCommandFinishedEvent();
		}

		public override void Cancel()
		{
			// Throws if Execute never ran, since m_request is null until then. The token source is
			// disposed after the cancelled event, so this command cannot be cancelled twice.
			m_request.Cancel();
			m_cts.Cancel();
			FireCommandCancelledEvent();
			m_cts.Dispose();
		}
	}
}
