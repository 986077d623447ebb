/*
 * Exercises the TCP network client against a listener driven by the test, and the ordered work
 * queue. The client tests play the server by hand. They read the framed request, undo its
 * encryption and compression, and write back packets built with NetworkCommand's header helper, or
 * close the socket to force a disconnect. The queue tests hold the handler on the first item so
 * that later items pile up. They then check the processing order, and that StopForce drops pending
 * work and a stopped queue processes nothing new.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using GALVETIX.Shared.AsyncQueue;
using GALVETIX.Shared.Network;
using GALVETIX.Shared.Network.Client;
using Xunit;

namespace GALVETIX.Tests.Network
{
    public class TcpNetworkClientTests
    {
        /// <summary>
        /// Stream.Read may return fewer bytes than asked for, so it loops until the full length has
        /// arrived; a read of 0 means the peer closed the connection.
        /// </summary>
        private static byte[] ReadExactly(Stream stream, int length)
        {
            var buffer = new byte[length];
            var offset = 0;
            while (offset < length)
            {
                var read = stream.Read(buffer, offset, length - offset);
                Assert.True(read > 0, "connection closed");
                offset += read;
            }
            return buffer;
        }

        [Fact]
        public void SyncRequest_IsFramedCompressedAndEncrypted_AndTheAnswerComesBackByRequestId()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var crypter = new NetworkCrypter();
            var client = new TcpNetworkClient(crypter) { EncryptData = true };
            var pushed = new TaskCompletionSource<NetworkCommand>();
            client.ClientDataRecieved += (s, e) => pushed.TrySetResult(e.Command);
            try
            {
                // Accept is started before Connect so that the listener takes the client's
                // connection; its Result is the server side of the socket.
                var accept = listener.AcceptTcpClientAsync();
                client.Connect(new NetworkConnectionParam("127.0.0.1", port));
                using (var server = accept.Result)
                {
                    var stream = server.GetStream();
                    var payload = new byte[2000];
                    new Random(1).NextBytes(payload);

                    // The synchronous send blocks until its answer arrives, so it runs on another
                    // thread while this one plays the server.
                    var answer = Task.Run(() => client.SendMessageWithSyncAnswer(payload, CommandEnum.AUTH_TEST, TimeSpan.FromSeconds(10)));

                    // The request as the server sees it: header, then the compressed and encrypted data.
                    var request = new NetworkCommand(ReadExactly(stream, NetworkCommand.C_HEADER_SIZE), 1);
                    Assert.Equal(CommandEnum.AUTH_TEST, request.Command);
                    Assert.True(request.RequestID > 0);
                    Assert.True(request.IsEncryped && request.IsCompressed);
                    request.Data = ReadExactly(stream, request.DataLenght);
                    // Decrypt comes before Decompress: the data was compressed and then encrypted,
                    // so the steps are undone in reverse.
                    request.Decrypt(crypter);
                    request.Decompress();
                    Assert.Equal(payload, request.Data);

                    // A pushed packet (request id 0) and then the answer under the request's id.
                    var push = new byte[] { 7, 8, 9 };
                    stream.Write(NetworkCommand.GetPacketHeaderTcp(push.Length, 0, CommandEnum.EVENT_USERS_CHANGED), 0, NetworkCommand.C_HEADER_SIZE);
                    stream.Write(push, 0, push.Length);
                    var reply = new byte[] { 1, 2, 3, 4 };
                    // The answer carries the request id read above. The pushed packet with id 0
                    // before it must not be taken as the answer and is raised through
                    // ClientDataRecieved instead.
                    stream.Write(NetworkCommand.GetPacketHeaderTcp(reply.Length, request.RequestID, CommandEnum.SYNC_RESPONSE), 0, NetworkCommand.C_HEADER_SIZE);
                    stream.Write(reply, 0, reply.Length);

                    var response = answer.Result;
                    Assert.Equal(CommandEnum.SYNC_RESPONSE, response.Command);
                    Assert.Equal(reply, response.Data);
                    Assert.True(pushed.Task.Wait(TimeSpan.FromSeconds(10)));
                    Assert.Equal(CommandEnum.EVENT_USERS_CHANGED, pushed.Task.Result.Command);
                    Assert.Equal(push, pushed.Task.Result.Data);
                }
            }
            finally
            {
                client.Dispose();
                listener.Stop();
            }
        }

        [Fact]
        public void ServerClosingTheConnection_DisconnectsTheClient()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var client = new TcpNetworkClient(new NetworkCrypter());
            var changed = new TaskCompletionSource<ClientStatus>();
            client.ClientConnectionChanged += (s, e) => changed.TrySetResult(e.Status);
            try
            {
                var accept = listener.AcceptTcpClientAsync();
                client.Connect(new NetworkConnectionParam("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
                // Closing the accepted socket is the server hanging up; the client has to notice
                // this by itself.
                accept.Result.Close();

                Assert.True(changed.Task.Wait(TimeSpan.FromSeconds(10)));
                Assert.Equal(ClientStatus.Disconnected, changed.Task.Result);
                Assert.Equal(ClientStatus.Disconnected, client.Status);
                Assert.Throws<NetworkException>(() => client.SendMessage(new byte[1], CommandEnum.AUTH_TEST));
            }
            finally
            {
                client.Dispose();
                listener.Stop();
            }
        }
    }

    public class AQueueTests
    {
        [Fact]
        public void Items_AreProcessedInOrder_ForcedItemsFirst()
        {
            var processed = new List<string>();
            var started = new ManualResetEventSlim(false);
            var release = new ManualResetEventSlim(false);
            var done = new CountdownEvent(4);
            // The handler runs on the queue's thread, hence the lock on processed. For item "a" it
            // signals started and then blocks until released.
            var queue = new AQueue<string>("test", true, item =>
            {
                if (item == "a")
                {
                    started.Set();
                    release.Wait(TimeSpan.FromSeconds(10));
                }
                lock (processed)
                    processed.Add(item);
                done.Signal();
            });
            queue.StartQueue();
            try
            {
                queue.EnqueueItem("a");
                Assert.True(started.Wait(TimeSpan.FromSeconds(10)));
                queue.EnqueueItem("b");
                queue.EnqueueItem("c");
                // "x" is forced in while "a" is still in the handler and "b" and "c" wait. The
                // expected order shows that a forced item goes ahead of pending items but not of
                // the one already running.
                queue.EnqueueItemForce("x");
                release.Set();

                Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
                Assert.Equal(new[] { "a", "x", "b", "c" }, processed);
            }
            finally
            {
                queue.Dispose();
            }
        }

        [Fact]
        public void StopForce_DropsPendingItems_AndAStoppedQueueTakesNone()
        {
            var processed = new List<string>();
            var started = new ManualResetEventSlim(false);
            var release = new ManualResetEventSlim(false);
            var queue = new AQueue<string>("test", true, item =>
            {
                started.Set();
                release.Wait(TimeSpan.FromSeconds(10));
                lock (processed)
                    processed.Add(item);
            });
            queue.StartQueue();
            queue.EnqueueItem("a");
            Assert.True(started.Wait(TimeSpan.FromSeconds(10)));
            queue.EnqueueItem("b");

            // StopForce drops "b" at once and then waits for the item in progress.
            var stop = Task.Run(() => queue.StopForce());
            // Release is set only after "b" has left the queue, so "b" cannot reach the handler.
            SpinWait.SpinUntil(() => !queue.Contains("b"), TimeSpan.FromSeconds(10));
            release.Set();
            Assert.True(stop.Wait(TimeSpan.FromSeconds(10)));
            queue.EnqueueItem("c");
            // The pause gives a worker time to pick up "c"; the asserts then show it was neither
            // processed nor kept.
            Thread.Sleep(200);

            lock (processed)
                Assert.Equal(new[] { "a" }, processed);
            Assert.Equal(0, queue.Count);
        }
    }
}
