/*
 * Event argument that carries one Message to ReceiveMessage handlers.
 */
using System;

namespace GALVETIX.Health.Transport
{
	/// <summary>
	/// Аргумент входящего сообщения
	/// </summary>
	public class MessageEventArgs : EventArgs
	{
		#region Members
		private readonly Message m_message;
		#endregion

		#region Constructors
		public MessageEventArgs(Message message)
		{
			m_message = message;
		} 
		#endregion

		#region Properties
		public Message Message
		{
			get { return m_message; }
		} 
		#endregion
	}
}
