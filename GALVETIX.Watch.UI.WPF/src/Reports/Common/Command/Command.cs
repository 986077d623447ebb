/*
 * Abstract base for cancellable commands. Subclasses implement Execute and Cancel and report
 * progress through the protected Fire methods, which invoke whatever handlers are subscribed to
 * the matching public event; each event is backed by its own private delegate field.
 */
using System;

namespace GALVETIX.Watch.UI.WPF.Reports.Common.Command
{
	public abstract class Command
	{
		private EventHandler commandStarted;
		private EventHandler commandFinished;
		private EventHandler commandCancelled;

		public abstract void Execute();
		public abstract void Cancel();

		public event EventHandler CommandStarted
		{
			add { commandStarted += value; }
			remove { commandStarted -= value; }
		}
		/// <summary>
		/// With no subscribers the null check skips the call, so firing is harmless.
		/// </summary>
		protected virtual void FireCommandStartedEvent()
		{
			if (commandStarted != null)
				commandStarted(this, EventArgs.Empty);
		}
		public event EventHandler CommandFinished
		{
			add { commandFinished += value; }
			remove { commandFinished -= value; }
		}

		protected virtual void FireCommandFinishedEvent()
		{
			if (commandFinished != null)
				commandFinished(this, EventArgs.Empty);
		}
		public event EventHandler CommandCancelled
		{
			add { commandCancelled += value; }
			remove { commandCancelled -= value; }
		}
		protected virtual void FireCommandCancelledEvent()
		{
			if (commandCancelled != null)
				commandCancelled(this, EventArgs.Empty);
		}
	}
}
