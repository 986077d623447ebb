using System;
using System.Net;
using System.Net.Sockets;

namespace GALVETIX.Shared.Network.Audio
{
	/// <summary>
	/// Receives an RTP stream over UDP: OpenUdp takes a local port, Bind fixes the one remote end
	/// that packets are taken from, and each RTP packet goes to the handler given at creation.
	/// Datagrams that are not RTP are dropped.
	/// </summary>
	public class RTPClient : IRTPClient, IDisposable
	{
		private readonly Action<IRTPClient, IPEndPoint, IRTPPacket> m_packetReceived;
		private UdpClient m_udp;

		public RTPClient(Action<IRTPClient, IPEndPoint, IRTPPacket> packetReceived)
		{
			m_packetReceived = packetReceived;
		}

		public IPEndPoint LocalEndPoint => (IPEndPoint)m_udp?.Client.LocalEndPoint;

		/// <summary>
		/// Opens the socket on a free port of the given local address and starts receiving.
		/// </summary>
		public void OpenUdp(IPAddress localAddress)
		{
			if (m_udp != null)
				throw new InvalidOperationException("RTP client is already open");
			m_udp = new UdpClient(new IPEndPoint(localAddress, 0));
			receive(m_udp);
		}

		/// <summary>
		/// From now on only packets from remoteEndPoint are received.
		/// </summary>
		public void Bind(IPEndPoint remoteEndPoint)
		{
			if (m_udp == null)
				throw new InvalidOperationException("RTP client is not open");
			m_udp.Connect(remoteEndPoint);
		}

		public void Close()
		{
			var udp = m_udp;
			m_udp = null;
			udp?.Close();
		}

		public void Dispose()
		{
			Close();
		}

		private void receive(UdpClient udp)
		{
			udp.ReceiveAsync().ContinueWith(task =>
			{
				if (task.IsFaulted)
				{
					// The socket was closed (or failed): the receiving ends here.
					var ignored = task.Exception;
					return;
				}
				if (task.IsCanceled || m_udp != udp)
					return;
				receive(udp);
				var packet = RTPPacket.Parse(task.Result.Buffer);
				if (packet != null)
					m_packetReceived?.Invoke(this, task.Result.RemoteEndPoint, packet);
			});
		}
	}
}
