/*
 * Base for report commands that hold a client, a filter target and three callbacks. The
 * constructor replaces any null callback with an empty one, so later calls need no null checks.
 * Execute runs the start callback and records StartDate, while Cancel cancels m_request and raises
 * the cancelled event.
 */
using System;
using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Filter;

namespace GALVETIX.Watch.UI.WPF.Reports.Common.Command
{
	public abstract class ReportCommand : Command
	{
		public DateTimeEx StartDate;

		protected ReportParamsRequest m_request;
		protected Client m_client;
		protected FilterModel m_target;

		protected Action m_onStart;
		protected Action<bool, bool> m_onSuccess;
		protected Action<String> m_onFail;

		public ReportCommand(Client client, FilterModel target, Action onCommandStartDelegate, Action<bool, bool> onCommandSuccessDelegate, Action<String> commandFailDelegate)
		{
			m_client = client;
			m_target = target;
			m_onStart = onCommandStartDelegate ?? new Action(() => { });
			m_onSuccess = onCommandSuccessDelegate ?? new Action<bool, bool>((b, b1) => { });
			m_onFail = commandFailDelegate ?? new Action<String>((s) => { });
		}

		public override void Execute()
		{
			if (m_onStart != null) m_onStart();
			StartDate = DateTimeEx.Now;
		}

		public override void Cancel()
		{
			// Requires that a subclass has assigned m_request before Cancel is called, or this
			// line throws.
			m_request.Cancel();
			FireCommandCancelledEvent();
		}

		protected void WriteTime(String reportName, ResponseBase response, DateTimeEx timeEndRender)
		{
		}
	}
}
