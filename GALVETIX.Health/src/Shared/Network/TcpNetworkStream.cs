/*
 * Wraps a connected TCP socket so that outgoing data is queued and written by a background AQueue
 * that calls back into Process, while reads go straight to the underlying NetworkStream. Callers
 * post arrays of byte chunks. Process hands each one to processInternal, which holds the send lock
 * while sendBuffer packs the chunks into a 1024-byte buffer and writes it. A posted array whose
 * first element is null is a disconnect marker, and a failed send on the queue path also tears the
 * stream down; both paths run Dispose and raise Disconnected. After Dispose the queue, stream and
 * socket fields are null, and the posting, reading, clearing and flushing methods then throw
 * ObjectDisposedException.
 */
using GALVETIX.Lock;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using GALVETIX.Health.Utility;
using GALVETIX.Shared.Common;

namespace GALVETIX.Shared.Network
{
    /// <summary>
    /// Network stream over TCP socket
    /// </summary>
    [SuppressMessage("ReSharper", "UnusedVariable")]
    internal class TcpNetworkStream : IAQueueItemProcessor<byte[][]>, IDisposable
    {
        /// <summary>
        /// Queue
        /// </summary>
        private AQueue<byte[][]> m_queue;

        /// <summary>
        /// Socket
        /// </summary>
        private Socket m_socket;

        /// <summary>
        /// Socket network stream
        /// </summary>
        private NetworkStream m_innerStream;

        /// <summary>
        /// Send Operation lock
        /// </summary>
        private readonly object m_syncSend;

        /// <summary>
        /// Buffer to packe all send to optimize network call
        /// </summary>
        private readonly byte[] m_sendBuffer;

        /// <summary>
        /// Set by Dispose and by the disconnect marker, and reported by IsDisposed. processInternal
        /// reads it before disposing, so a background send failure raises Disconnected only if the
        /// stream was not already flagged.
        /// </summary>
        private bool m_disconnected;
        private EventHandler e_disconnected;
        public event EventHandler Disconnected
        {
            add { this.e_disconnected += value; }
            remove { this.e_disconnected -= value; }
        }

        /// <summary>
        /// Runs the handlers synchronously on whatever thread called it. Process and
        /// processInternal wrap the call in an empty catch, so an exception thrown by a handler
        /// does not propagate.
        /// </summary>
        protected virtual void OnDisconnected(EventArgs e)
        {
            if (this.e_disconnected != null) this.e_disconnected(this, e);
        }

        public bool IsDisposed
        {
            get { return this.m_disconnected; }
        }


        /// <summary>
        /// TCP Socket
        /// </summary>
        public Socket InnerSocket
        {
            get { return this.m_socket; }
        }

        /// <summary>
        /// Could send data
        /// </summary>
        public bool CanWrite
        {
            // Socket.Connected reflects the last socket operation, so this can still be true just
            // before a write fails.
            get { return this.m_socket != null && this.m_socket.Connected; }
        }

        /// <summary>
        /// Construct new TCP stream
        /// </summary>
        /// <param name="socket"></param>
        public TcpNetworkStream(Socket socket)
        {
            // One fixed 1024-byte staging buffer is reused by every send, so it is only touched
            // while m_syncSend is held.
            this.m_sendBuffer = new byte[1024];
            this.m_syncSend = new object();

            this.m_socket = socket;
            // ownsSocket is true, so closing this NetworkStream in Dispose also closes the socket.
            this.m_innerStream = new NetworkStream(this.m_socket, FileAccess.ReadWrite, true);

            // This instance is passed to the queue as its processor, so each dequeued item arrives
            // in Process; StartQueue begins that processing.
            this.m_queue = new AQueue<byte[][]>("TcpClient Network Stream", true, this);
            this.m_queue.StartQueue();
        }

        /// <summary>
        /// Clear all data from queue
        /// </summary>
        public void ClearPendingData()
        {
            // The field is copied to a local because Dispose can set it to null. The null check
            // turns use after Dispose into ObjectDisposedException instead of a null dereference.
            AQueue<byte[][]> queue = this.m_queue;
            if (queue == null) throw new ObjectDisposedException("TCP Network Stream");
            using (LockManager.Lock(queue))
            {
                queue.ClearPendingData();
            }
        }

        /// <summary>
        /// Close connection 
        /// </summary>
        public void Disconnect()
        {
            // A one-element array holding null is the marker Process looks for. It is queued like
            // any other item rather than closing the stream immediately.
            this.PostMessage(new byte[][] { null });
        }


        /// <summary>
        /// Send bytes to remote
        /// </summary>
        /// <param name="data">data to post</param>
        public void PostMessage(params byte[][] data)
        {
            AQueue<byte[][]> queue = this.m_queue;
            if (queue == null) throw new ObjectDisposedException("TCP Network Stream");
            using (LockManager.Lock(queue))
            {
                // The enqueue runs under a LockManager lock on the queue, the same lock that
                // ClearPendingData and Flush take.
                queue.EnqueueItem(data);
            }
        }

        /// <summary>
        /// Send bytes to remote
        /// </summary>
        /// <param name="data">data to post</param>
        public void PostMessageFast(params byte[][] data)
        {
            AQueue<byte[][]> queue = this.m_queue;
            if (queue == null) throw new ObjectDisposedException("TCP Network Stream");
            using (LockManager.Lock(queue))
            {
                queue.EnqueueItemForce(data);
            }
        }

        /// <summary>
        /// Skips the queue and sends on the caller's thread with backgroundMode false, so a failure
        /// is rethrown to the caller without disposing or raising Disconnected. processInternal
        /// still takes m_syncSend, so these bytes do not interleave with queued writes.
        /// </summary>
        public void PostMessageForce(params byte[][] data)
        {
            if (this.m_socket != null)
            {
                this.processInternal(data, false);
            }
            else
            {
                throw new ObjectDisposedException("TCP Network Stream");
            }
        }

        /// <summary>
        /// Asynchronous read 
        /// </summary>
        /// <param name="buffer">data</param>
        /// <param name="offset">offset</param>
        /// <param name="length">length to read</param>
        /// <param name="callback">async callback</param>
        /// <param name="state">async opaque state</param>
        /// <returns></returns>
        public IAsyncResult BeginRead(byte[] buffer, int offset, int length, AsyncCallback callback, object state)
        {
            if (this.m_socket == null)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }
            return this.m_innerStream.BeginRead(buffer, offset, length, callback, state);
        }

        /// <summary>
        /// End asynchronous read
        /// </summary>
        /// <param name="asyncResult">asyn result state</param>
        /// <returns></returns>
        public int EndRead(IAsyncResult asyncResult)
        {
            if (this.m_socket == null)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }

            return this.m_innerStream.EndRead(asyncResult);
        }

        public int Read(byte[] buffer, int offset, int length)
        {
            if (this.m_socket == null)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }

            return this.m_innerStream.Read(buffer, offset, length);
        }

        /// <summary>
        /// Flush all buffered data
        /// </summary>
        /// <param name="timeout">timeout</param>
        public void Flush(TimeSpan timeout)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // Polls the queue count every 2 ms until it reaches zero or the timeout elapses. It
            // returns normally on timeout, so the caller cannot tell the two outcomes apart. A
            // zero or negative timeout returns at once.
            while (sw.Elapsed < timeout)
            {
                AQueue<byte[][]> queue = this.m_queue;
                if (queue == null) throw new ObjectDisposedException("TCP Network Stream");
                using (LockManager.Lock(queue))
                {
                    if (queue.Count == 0) break;
                }
                ThreadManager.Sleep(2);
            }
        }

        /// <summary>
        /// Items have to enter through the Post methods; direct enqueue through the processor
        /// interface is refused.
        /// </summary>
        public void Enqueue(byte[][] item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Process items from Queue
        /// </summary>
        /// <param name="item"></param>
        public void Process(byte[][] item)
        {
            // For the disconnect marker, the flag is set before Dispose and Disconnected is raised
            // unconditionally, unlike the failure path in processInternal.
            if (item[0] == null)
            {
                this.m_disconnected = true;
                this.Dispose();
                try { this.OnDisconnected(EventArgs.Empty); }
                catch
                {
                }
            }
            else if (this.m_socket != null)
            {
                // Runs only while the socket is set. After Dispose has cleared it, items still in
                // the queue are dropped without error.
                this.processInternal(item, true);
            }
        }

        public void processInternal(byte[][] item, bool backgroundMode)
        {
            // Serialises queue-thread sends with PostMessageForce sends, since both write through
            // the shared m_sendBuffer.
            using (LockManager.Lock(this.m_syncSend))
            {
                try
                {
                    if (this.m_socket != null)
                    {
                        this.sendBuffer(item);
                    }
                }
                catch (Exception e)
                {
                    // Only queue-driven sends dispose the stream on failure. The flag is read
                    // before Dispose sets it, so Disconnected fires only when the stream was not
                    // already flagged. The exception is rethrown in both modes.
                    if (backgroundMode)
                    {
                        bool wasDisconnected = !this.m_disconnected;
                        this.Dispose();
                        if (wasDisconnected)
                        {
                            try { this.OnDisconnected(EventArgs.Empty); }
                            catch
                            {
                            }
                        }
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Packs the chunks back to back into m_sendBuffer, writes each time the buffer fills, then
        /// writes the remainder, so many small chunks cost few writes. Null and empty chunks are
        /// skipped. Example: for chunks of 700 and 500 bytes, 700 are copied, then min(324, 500) =
        /// 324 fills the buffer and 1024 bytes are written, then the remaining 176 are copied and
        /// written at the end.
        /// </summary>
        private void sendBuffer(byte[][] item)
        {
            int usedBuffer = 0;
            foreach (byte[] buffer in item)
            {
                if (buffer != null && buffer.Length != 0)
                {
                    int sended = 0;
                    while (sended < buffer.Length)
                    {
                        int take = Math.Min(this.m_sendBuffer.Length - usedBuffer, buffer.Length - sended);
                        Buffer.BlockCopy(buffer, sended, this.m_sendBuffer, usedBuffer, take);
                        usedBuffer += take;
                        sended += take;
                        if (usedBuffer >= this.m_sendBuffer.Length)
                        {
                            // The null-conditional covers a stream already cleared by Dispose; in
                            // that case the buffered bytes are discarded without a write.
                            this.m_innerStream?.Write(this.m_sendBuffer, 0, usedBuffer);
                            usedBuffer = 0;
                        }
                    }
                }
            }

            if (usedBuffer > 0)
            {
                this.m_innerStream?.Write(this.m_sendBuffer, 0, usedBuffer);
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Each release step sits in its own try/catch, so one failure does not stop the rest,
            // and each field is nulled in finally. The queue is stopped first, then the stream
            // (which also closes the owned socket), then the socket itself. A repeat call finds
            // the fields null and only sets the flag.
            this.m_disconnected = true;
            if (this.m_queue != null)
            {
                try
                { this.m_queue?.StopForce(); }
                catch
                {
                }
                try
                {
                    this.m_queue?.Dispose();
                }
                catch
                {
                }
                finally
                {
                    this.m_queue = null;
                }
            }
            if (this.m_innerStream != null)
            {
                try
                {
                    this.m_innerStream?.Close();
                }
                catch
                {
                }
                try
                {
                    this.m_innerStream?.Dispose();
                }
                catch
                {
                }
                finally
                {
                    this.m_innerStream = null;
                }
            }
            if (this.m_socket != null)
            {
                try
                {
                    this.m_socket?.Close();
                }
                catch
                {
                }
                try
                {
                    this.m_socket?.Dispose();
                }
                catch
                {
                }
                finally
                {
                    this.m_socket = null;
                }
            }// end if
        }
    }
}
