/*
 * Transport building blocks: an exception for a listener that has not been started, per-message
 * session flags that write themselves to a binary stream, the abstract ClientBase that protocol
 * transports derive from, and optional send hints in MessageSendInfo. ClientBase holds the state
 * that transports share: a start date and a virtual flag set when listening starts, a cancellation
 * token, a list of owner objects, and events for state changes and incoming messages. Subclasses
 * supply the protocol, the availability checks, stopping, and the actual sending through
 * PostMessage.
 */
#region Using directives

using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Timers;
using GALVETIX.Health.Transport.Network;
using GALVETIX.Health.Utility;
using GALVETIX.Shared.Common;

#endregion

namespace GALVETIX.Health.Transport
{
 	public class ListenerNotStartedException : Exception
   {
   	/// <summary>
   	/// The message names the protocol through ProtocolName, e.g. "TLM: Listener is not started".
   	/// </summary>
   	public ListenerNotStartedException(Protocols protocol)
   		: base(ProtocolName.GetName(protocol) + ": Listener is not started")
     {
     }
   }
   

	
	/// <summary>
	/// Class to store information about current data session
	/// </summary>
	public class DataSessionInfo
	{
		private bool m_encrypted;
		public bool Encrypted
		{
			get { return m_encrypted; }
			set { m_encrypted = value; }
		}

        /// <summary>
        /// Starts as true, so a new session counts as confirmed until something sets it to false.
        /// </summary>
        private bool m_confirmed = true;
        
        /// <summary>
        /// Получено подтверждение в том, что сообщение доставлено
        /// </summary>
        public bool Confirmed
        {
            get { return m_confirmed; }
            set { m_confirmed = value; }
        }

		/// <summary>
		/// Writes two booleans, Encrypted then Confirmed. Deserialize reads them in the same order,
		/// so the two methods must change together.
		/// </summary>
		public void Serialize(BinaryWriter writer)
		{
			writer.Write(m_encrypted);
			writer.Write(m_confirmed);
		}

		public void Deserialize(BinaryReader reader)
		{
			m_encrypted = reader.ReadBoolean();
			m_confirmed = reader.ReadBoolean();
		}
	}

	public abstract class ClientBase
	{
		#region Nested Types

		public event EventHandler StateChanged;
		protected virtual void OnStateChanged(EventArgs e)
		{
			// Handlers receive a fresh EventArgs in place of the shared EventArgs.Empty instance;
			// any other argument is passed through unchanged.
			if (StateChanged != null)
				StateChanged(this, e == EventArgs.Empty ? new EventArgs() : e);
		}

		public event EventHandler<MessageEventArgs> ReceiveMessage;
		protected virtual void OnReceiveMessage(MessageEventArgs e)
		{
			if (ReceiveMessage != null)
				ReceiveMessage(this, e);
		}
		#endregion
		/// <summary>
		/// Returns false unless a subclass overrides it; StartListen does not change it.
		/// </summary>
		public virtual bool IsStarted
		{
			get { return false; }
		}

		#region Public Methods

		public abstract bool IsAvailable { get; }

		/// <summary>
		/// Stores the token, or CancellationToken.None when null is passed, before the virtual
		/// StartListen runs. An override can therefore already read Cancellation.
		/// </summary>
		public bool StartListen(CancellationToken? cancellation, bool isVirtual = false)
		{
			m_cancellation = cancellation.HasValue ? cancellation.Value : CancellationToken.None;
			return StartListen(isVirtual);
		}

        public abstract void StopListen();
		public abstract bool TestAvailable(bool force);
		public abstract Byte[] PostMessage(IRejectNotifier rejectNotifier, IPAddress recipient, Message message);

		#endregion

		#region Properties

		public abstract Protocols Protocol { get; }

        private string m_name = String.Empty;
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

		private bool m_isVirtual = false;
		public bool IsVirtual
		{
			get { return m_isVirtual; }
		}

        private DateTime m_startDate = DateTime.MinValue;
        /// <summary>
        /// Дата/время запуска
        /// </summary>
        public DateTime StartDate
        {
            get { return m_startDate; }
        }

        /// <summary>
        /// Objects that currently use this client; TestOwned reports whether any remain.
        /// </summary>
        private SyncList<Object> m_owners = new SyncList<object>();
        public SyncList<Object> Owners
        {
            get { return m_owners; }
        }

		private CancellationToken m_cancellation = CancellationToken.None;
		public CancellationToken Cancellation
		{
			get { return m_cancellation; }
			set { m_cancellation = value; }
		}

		#endregion

		#region Public Methods

		public void AddOwner(Object owner)
		{
            // Duplicates are detected with Equals and skipped, so adding the same owner twice
            // still needs only one DeleteOwner.
            if (!m_owners.Exists(item => item.Equals(owner)))
                m_owners.Add(owner);
		}

		public void DeleteOwner(Object owner)
		{
		    // Removes every entry equal to owner; an unknown owner is ignored.
		    m_owners.RemoveAll(item => item.Equals(owner));
		}

		public bool TestOwned()
		{
			return m_owners.Count > 0;
		}

		public bool TestOwned(Object owner)
		{
		    return m_owners.Exists(item => item.Equals(owner));
		}
		#endregion

		#region Protected methods

		/// <summary>
		/// Records the virtual flag and the start time, then reports success. An override that does
		/// not call the base leaves IsVirtual false and StartDate at DateTime.MinValue.
		/// </summary>
		protected virtual bool StartListen(bool isVirtual)
		{
			m_isVirtual = isVirtual;
			m_startDate = DateTime.Now;
			return true;
		}

		/// <summary>
		/// By default the message renders its own bytes; subclasses can wrap or replace this.
		/// </summary>
		protected virtual byte[] RenderMessage(Message message)
		{
			return message.Render();
		}

		#endregion
	}

	/// <summary>
	/// Класс описывает дополнительную информацию о сообщении, которое будет отправлено. 
	/// Необязательный параметр для отправки сообщений
	/// </summary>
	public class MessageSendInfo
	{
		private MessageSendPriority m_priority;

		/// <summary>
		/// Приоритет сообщения
		/// </summary>
		public MessageSendPriority Priority
		{
			get { return m_priority; }
			set { m_priority = value; }
		}

		/// <summary>
		/// Идентификатор сайта
		/// </summary>
		public int SiteId { get; set; }
		/// <summary>
		///  Идентификатор ТТ
		/// </summary>
		public int PeerId { get; set; }
		/// <summary>
		/// Тайм слот 
		/// </summary>
		public byte SlotId { get; set; }

		/// <summary>
		/// Список удаленных радио, через которые доставляется сообщение
		/// </summary>
		public List<UInt32> RadioList { get; set; }
	}
}
