/*
 * Abstract base for transport messages. Subclasses turn themselves into bytes through Render,
 * while the base keeps the raw bytes, a timestamp, and the sender and recipient endpoints. Dump
 * prints only the parts that have been set.
 */
using System;
using System.Net;
using System.Text;

namespace GALVETIX.Health.Transport
{
	public abstract class Message
	{
		#region Constructors
		protected Message()
		{
		}

		/// <summary>
		/// Only this constructor stamps the time. The parameterless one leaves Date at
		/// DateTime.MinValue, which Dump treats as unset.
		/// </summary>
		protected Message(byte[] data)
		{
			m_date = DateTime.Now;
			m_rawData = data;
		}
		#endregion

		#region Public Methods
		public abstract byte[] Render();
		#endregion

		#region Properties
		private DateTime m_date = DateTime.MinValue;
		public DateTime Date
		{
			get { return m_date; }
			set { m_date = value; }
		}

		private byte[] m_rawData;
		public byte[] RawData
		{
			get { return m_rawData; }
			set { m_rawData = value; }
		}

		/// <summary>
		/// IPAddress.None with port 0 marks an endpoint as unset. Dump skips endpoints left like
		/// this or set to null.
		/// </summary>
		private IPEndPoint m_senderEndPoint =new IPEndPoint(IPAddress.None, 0);
		public IPEndPoint SenderEndPoint
		{
			get { return m_senderEndPoint; }
			set { m_senderEndPoint = value; }
		}

		private IPEndPoint m_recipientEndPoint = new IPEndPoint(IPAddress.None, 0);
		public IPEndPoint RecipientEndPoint
		{
			get { return m_recipientEndPoint; }
			set { m_recipientEndPoint = value; }
		} 
		#endregion

		public virtual String Dump()
		{
			var builder = new StringBuilder();
			if (m_date != DateTime.MinValue)
				builder.AppendLine("Date: " + m_date.ToString("o"));
			if (m_senderEndPoint!=null && !m_senderEndPoint.Address.Equals(IPAddress.None))
				builder.AppendLine("Sender: "+m_senderEndPoint);
			if (m_recipientEndPoint != null && !m_recipientEndPoint.Address.Equals(IPAddress.None))
				builder.AppendLine("Recipient: " + m_recipientEndPoint);
			return builder.ToString();
		}
	}
}
