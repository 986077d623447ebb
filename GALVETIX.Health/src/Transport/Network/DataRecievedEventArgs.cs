/*
 * Event argument that hands one received NetworkCommand to its handlers.
 */
using System;

namespace GALVETIX.Health.Transport.Network
{
	public class DataRecievedEventArgs : EventArgs
	{
		public DataRecievedEventArgs(NetworkCommand command)
		{
			m_command = command;
		}

		private NetworkCommand m_command;
		public NetworkCommand Command
		{
			get { return m_command; }
		}
	}
}
