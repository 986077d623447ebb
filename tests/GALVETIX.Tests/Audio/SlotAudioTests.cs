/*
 * Follows the audio feed against a live WatchServer process: the test signs in and opens a UDP RTP
 * socket. It then registers that socket for slot audio and decodes the first two vocoder payloads
 * that arrive. The RTP callback runs on the receive side and hands payloads over through a
 * blocking collection, and the test thread waits on that collection. The registration is undone
 * with the same endpoint and session before the socket is disposed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using GALVETIX.Audio;
using GALVETIX.Shared.Network;
using GALVETIX.Shared.Network.Audio;
using GALVETIX.Shared.Network.Client;
using GALVETIX.Tests.ClientAPI;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Auth;
using Xunit;

namespace GALVETIX.Tests.Audio
{
    public class SlotAudioTests
    {
        /// <summary>
        /// The steps of GALVETIX.Watch.UI.WPF's audio feed (its player needs Windows): an RTP socket, the slot-audio
        /// registration with the server, and the vocoder frames that come back decoded to PCM.
        /// </summary>
        [Fact]
        public void SlotAudioFromTheServer_IsDecodedToPcm()
        {
            using (var server = new WatchServerProcess())
            {
                var client = new Client(new TcpNetworkClient(new NetworkCrypter()), null);
                client.Connect(new NetworkConnectionParam("127.0.0.1", server.Port), "operator", "operator", new Device(Guid.NewGuid(), DeviceType.PC, "test console"));
                var voice = new BlockingCollection<byte[]>();
                // Only packets whose payload type maps to Ambe are kept, so any other payload is
                // dropped.
                using (var rtp = new RTPClient((c, ep, packet) =>
                {
                    if (AudioCodecInfo.GetCodec(packet.PayloadType) == AudioCodecInfo.Ambe)
                        voice.Add(packet.Payload);
                }))
                {
                    rtp.OpenUdp(IPAddress.Any);
                    var keys = new List<WatchKey> { WatchKey.FromString("3c311462-ccf0-412a-8fff-c82ae75def07") };
                    // The server returns the endpoint it sends from and a session id, and the
                    // session id is needed later to unregister.
                    IPEndPoint remote = client.RegisterAudioClient(rtp.LocalEndPoint, ProtocolType.Udp, keys, out uint session);
                    // Ties the RTP client to the endpoint the server returned.
                    rtp.Bind(remote);

                    var decoder = AudioCodecInfo.Ambe.GetDecoder();
                    for (int i = 0; i < 2; i++)
                    {
                        // Each take waits up to 10 s, so the test fails if the server sends fewer
                        // than two voice packets in that time.
                        Assert.True(voice.TryTake(out byte[] payload, TimeSpan.FromSeconds(10)));
                        // 320 bytes is one 20 ms PCM frame, so each payload carries exactly one
                        // vocoder frame.
                        Assert.Equal(320, decoder.Decode(payload).Length);
                    }
                    decoder.Release();
                    client.UnregisterAudioClient(rtp.LocalEndPoint, session);
                }
                client.Disconnect();
            }
        }
    }
}
