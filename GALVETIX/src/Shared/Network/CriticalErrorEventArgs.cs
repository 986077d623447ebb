/*
 * Carries a critical error to event handlers as a message and the exception behind it; both
 * properties can be replaced after construction, and neither is checked for null.
 */
using System;

namespace GALVETIX.Shared.Network
{
	public class CriticalErrorEventArgs : EventArgs
	{
		#region Constructors
		public CriticalErrorEventArgs(string message, System.Exception exception)
		{
			m_message = message;
			m_exception = exception;
		}

		#endregion
		#region Properties
		private string m_message;
		public string Message
		{
			get { return m_message; }
			set { m_message = value; }
		}

		private System.Exception m_exception;
		public System.Exception Exception
		{
			get { return m_exception; }
			set { m_exception = value; }
		}
		#endregion
	}
}
