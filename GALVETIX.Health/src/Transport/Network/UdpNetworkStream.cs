/*
 * Sends datagrams to one remote endpoint through a background AQueue whose items pair a message id
 * with byte chunks and come back in Process. processInternal joins the chunks into one datagram
 * and sendBuffer sends it. Id 0 is sent without waiting. A non-zero id is sent up to three times,
 * each followed by up to one second of waiting for DeliveryAck to record that id in
 * m_messageDelivered. An unacknowledged send throws a SocketException with ConnectionRefused, and
 * a failure on the queue path also disposes the stream and raises Disconnected. A null chunk array
 * is the disconnect marker.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using GALVETIX.Health.Transport.Network.Messages;
using GALVETIX.Health.Utility;
using GALVETIX.Lock;
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Logger;

namespace GALVETIX.Health.Transport.Network
{
    /// <summary>
    /// Network stream over UDP client
    /// </summary>
    internal class UdpNetworkStream : IAQueueItemProcessor<KeyValueClass<int, byte[][]>>, IDisposable
    {
        /// <summary>
        /// Queue
        /// </summary>
        private AQueue<KeyValueClass<int, byte[][]>> m_queue;

        private IPEndPoint m_endPoint;
        private UdpClient m_client;

        /// <summary>
        /// Serialises acknowledged sends, so only one message id is awaited at a time.
        /// </summary>
        private object m_sendLock = new object();
        private bool m_disconnected;
        /// <summary>
        /// Holds ack flags keyed by message id. DeliveryAck adds an entry only for the id in
        /// m_waitMessageId, and sendBuffer removes the entry before and after each wait.
        /// </summary>
        private ConcurrentDictionary<int, bool> m_messageDelivered = new ConcurrentDictionary<int, bool>();
        private int m_waitMessageId;
        private EventHandler e_disconnected;

        public event EventHandler Disconnected
        {
            add { this.e_disconnected += value; }
            remove { this.e_disconnected -= value; }
        }

        protected virtual void OnDisconnected(EventArgs e)
        {
            if (this.e_disconnected != null) this.e_disconnected(this, e);
        }
        /// <summary>
        /// UDP client
        /// </summary>
        public UdpClient Client
        {
            get { return this.m_client; }
        }

        /// <summary>
        /// Remote end point
        /// </summary>
        public IPEndPoint EndPoint
        {
            get { return this.m_endPoint; }
        }

        /// <summary>
        /// Could send data
        /// </summary>
        public bool CanWrite
        {
            // Checks only that the UdpClient still has an underlying socket; it says nothing about
            // the remote end.
            get { return this.m_client.Client != null; }
        }

        /// <summary>
        /// Construct new UDP stream
        /// </summary>
        /// <param name="client"></param>
        /// <param name="endPoint"></param>
        public UdpNetworkStream(UdpClient client, IPEndPoint endPoint)
        {
            this.m_client = client;
            this.m_endPoint = endPoint;
            this.m_queue = new AQueue<KeyValueClass<int, byte[][]>>("UdpClient Network Stream", true, this);
            this.m_queue.StartQueue();
        }

        /// <summary>
        /// Clear all data from queue
        /// </summary>
        public void ClearPendingData()
        {
            using (LockManager.Lock(this.m_queue))
            {
                this.m_queue.ClearPendingData();
            }
        }

        /// <summary>
        /// Close connection 
        /// </summary>
        public void Disconnect()
        {
            // Passing null binds the params array itself to null, giving an item whose Value is
            // null, which Process treats as the disconnect marker.
            this.PostMessage(0, null);
        }


        /// <summary>
        /// Send bytes to remote
        /// </summary>
        /// <param name="messageId">message Id</param>
        /// <param name="data">data to post</param>
        public void PostMessage(int messageId, params byte[][] data)
        {
            using (LockManager.Lock(this.m_queue))
            {
                this.m_queue.EnqueueItem(new KeyValueClass<int, byte[][]>(messageId, data));
            }
        }

        /// <summary>
        /// Send bytes to remote
        /// </summary>
        /// <param name="messageId">message Id</param>
        /// <param name="data">data to post</param>
        public void PostMessageFast(int messageId, params byte[][] data)
        {
            using (LockManager.Lock(this.m_queue))
            {
                this.m_queue.EnqueueItemForce(new KeyValueClass<int, byte[][]>(messageId, data));
            }
        }

        /// <summary>
        /// Sends on the caller's thread with backgroundMode false. An acknowledged send can block
        /// the caller for about three seconds, and a failure is rethrown without disposing.
        /// </summary>
        public void PostMessageForce(int messageId, params byte[][] data)
        {
            if (this.m_endPoint != null)
            {
                this.processInternal(messageId, data, false);
            }
            else
            {
                throw new ObjectDisposedException("TCP Network Stream");
            }
        }

        /// <summary>
        /// An ack for any id other than the awaited one is ignored. Example: while id 7 is awaited,
        /// DeliveryAck(6) does nothing and DeliveryAck(7) records entry 7.
        /// </summary>
        internal void DeliveryAck(int messageId, [CallerMemberName] string caller = null)
        {
            if (messageId == this.m_waitMessageId)
            {
                this.m_messageDelivered[messageId] = true;
            }
        }

        public void Enqueue(KeyValueClass<int, byte[][]> item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Process items from Queue
        /// </summary>
        /// <param name="item"></param>
        public void Process(KeyValueClass<int, byte[][]> item)
        {
            // For the disconnect marker, the flag is set, Dispose stops the queue, then
            // Disconnected is raised with handler exceptions swallowed.
            if (item.Value == null)
            {
                this.m_disconnected = true;
                this.Dispose();
                try { this.OnDisconnected(EventArgs.Empty); }
                catch
                {
                }
            }
            else
            {
                this.processInternal(item.Key, item.Value, true);
            }
        }

        /// <summary>
        /// Sums the non-null chunk lengths, copies the chunks in order into one array and sends it
        /// as a single datagram. Example: chunks of 3 bytes, null and 5 bytes give an 8-byte
        /// datagram. When the total is zero nothing is sent, so no ack is awaited even for a
        /// non-zero id.
        /// </summary>
        public void processInternal(int messageId, byte[][] item, bool backgroundMode)
        {
            int size = 0;
            foreach (byte[] buffer in item)
            {
                if (buffer != null)
                {
                    size += buffer.Length;
                }
            }

            if (size > 0)
            {
                int copyed = 0;
                byte[] allData = new byte[size];
                foreach (byte[] buffer in item)
                {
                    if (buffer != null && buffer.Length > 0)
                    {
                        Buffer.BlockCopy(buffer, 0, allData, copyed, buffer.Length);
                        copyed += buffer.Length;
                    }
                }
                this.sendBuffer(messageId, allData, backgroundMode);
            }
        }

        private void sendBuffer(int messageId, byte[] buffer, bool backgroundMode)
        {
            try
            {
                // Id 0 means no acknowledgement: SendAsync is started and its result is not
                // awaited.
                if (messageId == 0)
                {
                    this.m_client.SendAsync(buffer, buffer.Length, this.m_endPoint);
                }
                else
                lock (this.m_sendLock)
                {
                    // Publishing the awaited id lets DeliveryAck accept it. Any stale entry for
                    // the id is removed first, so an earlier ack is not taken as this one.
                    this.m_waitMessageId = messageId;
                    {
                        bool acked;
                        this.m_messageDelivered.TryRemove(messageId, out acked);
                    }
                    bool isAck = false;

                    Stopwatch deliveryTimeout = new Stopwatch();

                    // Up to three attempts. Each one resends, then polls every 2 ms for up to 1000
                    // ms and stops as soon as the ack appears, so the worst case is about three
                    // seconds.
                    for (int i = 0; i < 3; i++)
                    {
                        this.m_client.SendAsync(buffer, buffer.Length, this.m_endPoint);
                        deliveryTimeout.Restart();
                        while (!(isAck = this.m_messageDelivered.ContainsKey(messageId))
                               && deliveryTimeout.ElapsedMilliseconds < 1000)
                        {
                            ThreadManager.Sleep(2);
                        }
                        if (isAck)
                            break;
                    }
                    {
                        // The entry is removed whether or not the ack arrived.
                        bool acked;
                        this.m_messageDelivered.TryRemove(messageId, out acked);
                    }
                    if (!isAck)
                    {
                        // No ack after three attempts is reported as ConnectionRefused, which the
                        // catch below handles like any other send failure.
                        throw new SocketException((int)SocketError.ConnectionRefused);
                    }
                }
                // Runs after the send, including for id 0. Ping, ack, connect and disconnect
                // commands are dumped as the raw command; anything else is parsed as a
                // HealthMessage first.
                if (Tracer.IsTrace("HEALTH"))
                {
                    NetworkCommand cmd = new NetworkCommand(buffer, 0);
                    HealthMessage msg = null;
                    if (cmd.Command != CommandEnum.Ping
                        && cmd.Command != CommandEnum.DeliveryAck
                        && cmd.Command != CommandEnum.ConnectRequest
                        && cmd.Command != CommandEnum.ConnectResponse
                        && cmd.Command != CommandEnum.DisconnectNotification)
                    {
                        msg = HealthMessage.Parse(cmd);
                    }
                    Tracer.Write("HEALTH", "SEND", this.m_endPoint.ToString(), ConverterString.ArrayToHex(buffer), msg != null ? msg.Dump(0) : cmd.Dump());
                }
            }
            catch (Exception e)
            {
                // The flag is checked before disposing, so a later failure does not dispose again
                // or raise Disconnected twice. The exception is rethrown in every mode.
                if (backgroundMode && !this.m_disconnected)
                {
                    this.m_disconnected = true;
                    this.Dispose();
                    try { this.OnDisconnected(EventArgs.Empty); }
                    catch
                    {
                    }
                }
                throw e;
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Only stops the queue and swallows any error. The UdpClient is not closed here, and
            // m_queue is not cleared.
            try { this.m_queue.StopForce(); }
            catch
            {
            }
        }
    }// end class
}// end namespace
