/*
 * Models one framed network packet: a 10-byte header followed by a payload, with flags for
 * encryption and compression. The buffer constructor parses incoming packets, and the two static
 * header methods build outgoing headers. Decrypt and Decompress restore the payload; each clears
 * its flag, so a second call does nothing. Dump and GetDump give text forms for logging.
 */
#region Using directives

using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using GALVETIX.Shared.Common;

#endregion
namespace GALVETIX.Shared.Network
{
	/// <summary>
	/// Работа с пакетом данных
	/// </summary>
	public class NetworkCommand
	{
		#region Public const

		/// <summary>
		/// Размер заголовка
		/// </summary>
		public const int C_HEADER_SIZE = 10;
		#endregion
		#region Private Members
		/// <summary>
		/// Размер передаваемого блока данных
		/// </summary>
		private int m_dataLenght;
		/// <summary>
		/// Идентификатор сообщения (для асинхронных сообщений)
		/// </summary>
		private int m_messageId;
		/// <summary>
		/// Идентификатор порядка очередности
		/// </summary>
		private UInt16 m_requestId;
		/// <summary>
		/// Передаваемые данные
		/// </summary>
		private CommandEnum m_command = CommandEnum.SyncRequest;
		private byte[] m_data = null;
		private int m_clientId;
		private bool m_encrypted;
		private bool m_compressed;
		private bool m_redirected;

        /// <summary>
        /// One shared zero-length array, useful for commands that carry no payload.
        /// </summary>
        public static byte[] EmptyData
        {
			get { return m_emptyData; }
        }

		private static byte[] m_emptyData = new byte[0];

		#endregion

		#region Constructors
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="command">Команда</param>
		/// <param name="requestId">Идентификатор запроса</param>
		/// <param name="data">Данные</param>
		public NetworkCommand(CommandEnum command,  int clientId, UInt16 requestId, byte[] data)
		{
			// Reads data.Length, so data must not be null; pass EmptyData for an empty payload.
			// Both flags start out false.
			m_dataLenght = data.Length;
			m_requestId = requestId;
			m_command = command;
			m_encrypted = false;
		    m_compressed = false;
			m_data = data;
			m_clientId = clientId;
		}

		public NetworkCommand(byte[] buffer, int clientId)
		{
			// A null or short buffer leaves every field at its default: null data, command
			// SyncRequest, length 0.
			if (buffer == null || buffer.Length < C_HEADER_SIZE)
				return;

			var block = ConverterBinaryLE.ReadUInt32(buffer, 0);
			// A set top bit marks an async packet, as written by GetPacketHeaderUdp. The low 31
			// bits are the message id and everything after the header is the payload; for example,
			// a first word of 0x80000007 gives message id 7.
			if ((block & 0x80000000) != 0) // для асинхронных сообщений
			{
				m_messageId = (int)(block & 0x7FFFFFFF);
				m_dataLenght = buffer.Length - C_HEADER_SIZE;
				m_data = new byte[m_dataLenght];
				Buffer.BlockCopy(buffer, C_HEADER_SIZE, m_data, 0, m_dataLenght);	
			}
			else
			{
				// With the top bit clear, the low 31 bits give the payload length. Data becomes a
				// zeroed array of that size and is not filled from this buffer.
				m_messageId = 0;
				m_dataLenght = (int)(block & 0x7FFFFFFF);
				m_data = new byte[m_dataLenght];
			}

			m_requestId = ConverterBinaryLE.ReadUInt16(buffer, 4);
			// In the flags word, the low 28 bits hold the command, bit 31 means encrypted and bit
			// 30 means compressed.
			var packetFlags = ConverterBinaryLE.ReadUInt32(buffer, 6);
			m_command = (CommandEnum)(packetFlags & 0x0FFFFFFF);
			m_encrypted = (packetFlags & 0x80000000) != 0;
			m_compressed = (packetFlags & 0x40000000) != 0;
			m_clientId = clientId;
		} 

		#endregion

		#region Public Methods

		/// <summary>
		/// Header layout: bytes 0-3 hold the payload length with the top bit clear, bytes 4-5 the
		/// request id, and bytes 6-9 the command plus flags. For example, dataLength 300, requestId
		/// 5 and encrypted give 300, then 5, then the command ORed with 0x80000000.
		/// </summary>
		internal static byte[] GetPacketHeaderTcp(int dataLength, UInt16 requestId, CommandEnum cmd, bool encrypted = false, bool compressed = false)
		{
			var header = new byte[C_HEADER_SIZE];
			ConverterBinaryLE.WriteUInt32(header, 0, (uint)(dataLength & 0x7FFFFFFF));
			
			ConverterBinaryLE.WriteUInt16(header, 4, requestId);
			var flags = (uint)cmd & 0x0FFFFFFF;
			if (encrypted)
				flags |= 0x80000000;
			if (compressed)
				flags |= 0x40000000;
			ConverterBinaryLE.WriteInt32(header, 6, flags);
			return header;
		}

		internal static byte[] GetPacketHeaderUdp(int messageId, UInt16 requestId, CommandEnum cmd, bool encrypted = false, bool compressed = false)
		{
			var header = new byte[C_HEADER_SIZE];
			// The top bit of the message id is dropped and then forced on, which is how the
			// parsing constructor tells this header apart from the TCP one.
			ConverterBinaryLE.WriteUInt32(header, 0, (uint)(messageId & 0x7FFFFFFF | 0x80000000));
			ConverterBinaryLE.WriteUInt16(header, 4, requestId);
			var flags = (uint)cmd & 0x7FFFFFFF;
			if (encrypted)
				flags |= 0x80000000;
			if (compressed)
				flags |= 0x40000000;
			ConverterBinaryLE.WriteInt32(header, 6, flags);
			return header;
		}

		#endregion

		#region Private Methods

		#endregion

		#region Public Properties

		public int DataLenght
		{
			get { return m_dataLenght; }
		}

		internal int MessageId
		{
			get { return m_messageId; }
		}

		/// <summary>
		/// Идентификатор очередности.
		/// Сообщения отправляются последовательно, в порядке возрастания ID.
		/// Если сервер внутри отвечает на запросы в обработном порядке, порядок передачи будет
		/// тот же, что и порядок обработки данных на сервере
		/// </summary>
		public UInt16 RequestID
		{
			get { return m_requestId; }
		}

		public CommandEnum Command
		{
			get { return m_command; }
		}

		public byte[] Data
		{
			get { return m_data; }
			internal set { m_data = value; }
		}

		public int ClientID
		{
			get { return m_clientId; }
		}

		public bool IsEncryped
		{
			get { return m_encrypted; }
		}

		public bool IsCompressed
		{
			get { return m_compressed; }
		}

		/// <summary>
		/// Does nothing when the flag is clear or the payload is empty. Otherwise it passes the
		/// client id to the crypter and clears the flag, so a second call leaves the data alone.
		/// </summary>
		public void Decrypt(ICrypter crypter)
		{
			if (!m_encrypted || m_data.Length == 0)
				return;
			m_data = crypter.Decrypt(m_data, m_clientId);
			m_encrypted = false;
		}

		/// <summary>
		/// Produces raw deflate output with no header. An empty array is returned as it is, without
		/// compression.
		/// </summary>
		public static byte[] Compress(byte[] data)
		{
			if (data.Length == 0)
				return data;
	        byte[] outBuffer;
            using (var inStream = new MemoryStream(data))
		    {
		        using (var outStream = new MemoryStream())
		        {
		            // The deflate stream must be disposed before ToArray, because disposing writes
		            // the final compressed block.
		            using (var stream = new DeflateStream(outStream, CompressionMode.Compress))
		            {
		                inStream.CopyTo(stream);
		            }
		            outBuffer = outStream.ToArray();
		        }
		    }
		    return outBuffer;
		}

		/// <summary>
		/// Replaces Data with the inflated bytes and clears the flag. DataLenght keeps the length
		/// read from the header.
		/// </summary>
		public void Decompress()
		{
			if (!m_compressed || m_data.Length == 0)
		        return;
            using (var inStream = new MemoryStream(m_data))
            {
                using (var outStream = new MemoryStream())
                {
                    using (var stream = new DeflateStream(inStream, CompressionMode.Decompress))
                    {
                        stream.CopyTo(outStream);
                    }
                    var outBuffer = outStream.ToArray();
                    m_data = outBuffer;
                    m_compressed = false;
                }
            }
		}

		public bool Redirected
		{
			get { return m_redirected; }
			set { m_redirected = value; }
		}

		#endregion

		/// <summary>
		/// Message ID is printed only when it is nonzero; subclasses add their own lines through
		/// OnDump.
		/// </summary>
		public String Dump()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("Command Type: " + m_command);
            if (m_messageId != 0)
                sb.AppendLine("Message ID: " + m_messageId);
			sb.AppendLine("ClientID: " + m_clientId);
			sb.AppendLine("Request ID: " + m_requestId);
			sb.AppendLine("Encrypted: " + m_encrypted);
			sb.AppendLine("Compressed: " +m_compressed);
			sb.AppendLine("Data Length: " +m_dataLenght);
			OnDump(sb);
			return sb.ToString();
		}
		public virtual void OnDump(StringBuilder sb)
		{
			
		}

		#region Implement Properties
		private String m_dump;
		/// <summary>
		/// Built on the first call and cached. A request id of 0 is labelled an async command; any
		/// other value is labelled sync.
		/// </summary>
		public String GetDump()
		{
			if (m_dump == null)
			{
				StringBuilder sb = new StringBuilder();
				sb.AppendLine("=================================");
				sb.AppendFormat("Client ID: {0}", m_clientId);
				sb.AppendLine();
				sb.AppendFormat("Data Lenght: {0}", m_dataLenght);
				sb.AppendLine();
				sb.AppendFormat("Client Request ID: {0}", m_requestId);
				sb.AppendLine();
				sb.AppendFormat((m_requestId == 0) ? "Async command" : "Sync command");
				sb.AppendLine();
				sb.AppendFormat("Command Name: {0}", m_command);
				sb.AppendLine();
				sb.AppendLine("=================================");
				sb.AppendLine();
				m_dump = sb.ToString();
			}
			return m_dump;
		} 
		#endregion
	}
}
