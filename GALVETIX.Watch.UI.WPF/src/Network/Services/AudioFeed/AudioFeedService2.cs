/*
 * Keeps one reference-counted audio feed per monitored object, where each feed registers a UDP RTP
 * client with its device server, decodes incoming Ambe packets to PCM, writes them to a player
 * shared by all feeds and passes the PCM on to listeners. GetOrAdd builds feeds lazily in a
 * concurrent dictionary and hooks each one to a switcher that stops every other feed in the
 * dictionary when one becomes active, so only one plays at a time. Each Dispose drops one
 * reference; the last one stops the feed and disposes the unsubscriber built for its key, whose
 * callback disposes the removed feed and unhooks it from the switcher.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using GALVETIX.Audio;
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Network.Audio;
using GALVETIX.Tree.Model;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.Materials.Infrastructure.Logs;
using GALVETIX.Watch.Materials.Unsubscriber;

namespace GALVETIX.Watch.UI.WPF.Network.Services.AudioFeed
{
    public class AudioFeedService2
    {
        /// <summary>
        /// The Lazy wrapper matters because ConcurrentDictionary.GetOrAdd may run its factory more
        /// than once when calls race, but only the stored Lazy's Value is read, so one AudioFeed
        /// per key is built and hooked to the switcher.
        /// </summary>
        private readonly ConcurrentDictionary<IMonitoringObject, Lazy<AudioFeed>> m_feeds;
        private readonly OnlyOneFeedActive m_switcher;
        private readonly ILogService m_logger;
        /// <summary>
        /// The one player shared by every feed; only the PlaybackDeviceName setter replaces it.
        /// </summary>
        private AudioPlayer m_player;
        private string m_playbackDeviceName;

        /// <summary>
        /// The setter is used here so that a player always exists: the field starts as null, so
        /// even the default "" differs from it and creates a player.
        /// </summary>
        public AudioFeedService2(ILogService logger, string playbackDeviceName = "")
        {
            m_feeds = new ConcurrentDictionary<IMonitoringObject, Lazy<AudioFeed>>();
            m_switcher = new OnlyOneFeedActive(m_feeds);
            m_logger = logger;
            PlaybackDeviceName = playbackDeviceName;
        }

        public string PlaybackDeviceName
        {
            get => m_playbackDeviceName;
            set
            {
                // Changing the device disposes the old player; feeds read the current player, so
                // those created earlier use the new one from their next start.
                if (value != m_playbackDeviceName)
                {
                    m_player?.Dispose();
                    m_playbackDeviceName = value;
                    m_player = new AudioPlayer(value);
                }
            }
        }

        /// <summary>
        /// Every call adds one to RefCount, including the first, so each caller owns one reference
        /// and must call Dispose once. Example: two calls for the same object give RefCount 2; the
        /// first Dispose leaves 1 and the feed keeps running, the second reaches 0 and stops it.
        /// </summary>
        public IAudioFeed GetOrAdd(INode<IMonitoringObject> node)
        {
            var lazyAudioFeed = m_feeds.GetOrAdd(node.Data, key =>
            {
                return new Lazy<AudioFeed>(() =>
                {
                    // The player is passed as a delegate, so the feed reads m_player each time it
                    // uses it and sees a player replaced after the feed was built.
                    var af = new AudioFeed(node, () => m_player, new UnsubscriberConcurrentDict<IMonitoringObject, Lazy<AudioFeed>>(m_feeds, node.Data,
                        removed =>
                        {
                            removed.Value.Dispose();
                            m_switcher.OnRemove(removed.Value);
                        }), m_logger);
                    // Runs inside the Lazy factory, so it runs once per feed that is actually
                    // built.
                    m_switcher.OnAdd(af);
                    return af;
                });
            });
            lazyAudioFeed.Value.RefCount++;
            return lazyAudioFeed.Value;
        }

        private class AudioFeed : IAudioFeed, IDisposable, INotifyPropertyChanged
        {
            private RTPClient m_audioClient;
            private IPEndPoint m_localEP;
            private uint m_sessionId;
            private readonly string m_name;
            private Client m_api;
            private AudioDecoder m_decoder;
            private readonly Func<AudioPlayer> m_player;
            private readonly IDisposable m_disposer;
            private bool m_isDisposed;
            private bool m_isActive;
            private readonly ILogService m_logger;
            /// <summary>
            /// Built once in the constructor from the node's branch and sent with each
            /// registration.
            /// </summary>
            private readonly List<WatchKey> m_requestKey;

            public AudioFeed(INode<IMonitoringObject> node, Func<AudioPlayer> player, IDisposable disposer, ILogService logger)
            {
                m_requestKey = CreateKeyTree(node);
                m_name = node.ToStringRecursive();
                // A feed needs the client of its nearest DeviceServerWatch ancestor; without one,
                // construction throws.
                m_api = node.FindAncestor<DeviceServerWatch>(false).Client ?? throw new InvalidOperationException();
                m_player = player ?? throw new InvalidOperationException();
                m_disposer = disposer ?? throw new InvalidOperationException();
                m_logger = logger;
            }

            /// <summary>
            /// Number of GetOrAdd calls not yet matched by a Dispose.
            /// </summary>
            public int RefCount { get; set; }

            /// <summary>
            /// A change raises PropertyChanged and IsActiveChanged, which the switcher and the voice
            /// control listen to.
            /// </summary>
            public bool IsActive
            {
                get => m_isActive;
                private set
                {
                    if (value != m_isActive)
                    {
                        m_isActive = value;
                        OnIsActiveChanged();
                    }
                }
            }

            public event EventHandler<AudioPacketReceivedEventArgs> AudioReceived;

            private void OnAudioReceived(IRTPPacket audioPacket, AudioCodecInfo aci) =>
                AudioReceived?.Invoke(this, new AudioPacketReceivedEventArgs(aci, audioPacket.Payload));

            private void OnAudioReceived(byte[] pcm, AudioCodecInfo aci) =>
                AudioReceived?.Invoke(this, new AudioPacketReceivedEventArgs(aci, pcm));

            public event EventHandler IsActiveChanged;

            private void OnIsActiveChanged()
            {
                OnPropertyChanged(nameof(IsActive));
                IsActiveChanged?.Invoke(this, EventArgs.Empty);
            }

            /// <summary>
            /// Does nothing while already active. Opens UDP on any local address, registers that
            /// endpoint with the server, which returns its remote endpoint and a session id, binds
            /// to it and creates the Ambe decoder. Any failure resets IsActive, disposes the RTP
            /// client and is logged, not rethrown.
            /// </summary>
            public void Start()
            {
                if (IsActive) return;
                try
                {
                    m_audioClient = new RTPClient(audioClient_AudioPacketReceived);
                    m_audioClient.OpenUdp(IPAddress.Any);
                    m_localEP = m_audioClient.LocalEndPoint;
                    var remoteEp = m_api.RegisterAudioClient(m_localEP, ProtocolType.Udp, m_requestKey, out m_sessionId);
                    // A null remote endpoint is turned into an exception so the catch block undoes
                    // the partial setup.
                    if (remoteEp == null)
                        throw new Exception($"No registration from server {m_api.RemoteEndPoint}");
                    m_audioClient.Bind(remoteEp);
                    m_decoder = AudioCodecInfo.Ambe.GetDecoder();
                    // Turning active first lets the switcher stop the other feeds, whose Stop
                    // closes the shared player, before this feed opens it.
                    IsActive = true;
                    m_player().Open();
                    // Volume is set to 50 on each start.
                    m_player().Volume = 50;
                }
                catch (Exception ex)
                {
                    IsActive = false;
                    m_audioClient?.Dispose();
                    m_audioClient = null;
                    m_logger?.LogException(ex);
                }
            }

            /// <summary>
            /// Each step releases only what this feed holds: the shared player only while active, the
            /// session only once after it was opened. IsActive is cleared even if a step throws.
            /// </summary>
            public void Stop()
            {
                try
                {
                    if (IsActive)
                        m_player()?.Close();
                    m_decoder?.Release();
                    m_audioClient?.Close();
                    m_audioClient = null;
                    if (m_localEP != null)
                        m_api?.UnregisterAudioClient(m_localEP, m_sessionId);
                    // Clearing the endpoint makes a second Stop skip unregistering.
                    m_localEP = null;
                }
                catch (Exception ex)
                {
                    m_logger?.LogException(ex);
                }
                finally
                {
                    IsActive = false;
                }
            }

            /// <summary>
            /// Only the call that takes RefCount to zero or below tears the feed down; after that,
            /// every further call returns at once.
            /// </summary>
            public void Dispose()
            {
                if (m_isDisposed) return;
                if (--RefCount <= 0)
                {
                    try
                    {
                        Stop();
                        // Dropping the client makes a later Stop skip unregistering.
                        m_api = null;
                    }
                    catch
                    {
                        // ignored
                    }

                    m_disposer?.Dispose();
                    m_isDisposed = true;
                }
            }

            /// <summary>
            /// Builds the branch of the tree leading to the node, maps each node to its Wid, sets
            /// the root's key to ServerWatch and returns the values of the root's AllChildren as
            /// the list sent at registration.
            /// </summary>
            private static List<WatchKey> CreateKeyTree(INode<IMonitoringObject> objTree)
            {
                var branch = objTree.GenerateBranchTree();
                branch.ShiftRoot();
                var keyState = branch.Translate(x => x.Data.Data.Wid);
                keyState.Root.Data = WatchKey.ServerWatch;
                return keyState.AllChildren.Values.ToList();
            }

            /// <summary>
            /// Packets whose codec is not Ambe are dropped. Decoded PCM goes to the player on the
            /// receive thread, while listeners are called on the thread pool so that slow handlers
            /// don't hold up the next packet; exceptions from either path are swallowed. If no
            /// decoder exists, pcm is null and is still passed on.
            /// </summary>
            private void audioClient_AudioPacketReceived(IRTPClient audioClient, IPEndPoint ep, IRTPPacket audioPacket)
            {
                try
                {
                    var aci = AudioCodecInfo.GetCodec(audioPacket.PayloadType);
                    if (aci.Id == AudioCodecInfo.Ambe.Id) // Для голосовой связи устанавливается Ambe
                    {
                        // 1) Декодировать в pcm8k_16
                        var pcm = m_decoder?.Decode(audioPacket.Payload);
                        // 2) Отправить на client для вывода
                        m_player()?.WriteMono(AudioCodecInfo.PCM8k, pcm);
                        // 3) Отправитить в слушатели
                        Task.Run(() =>
                        {
                            try
                            {
                                OnAudioReceived(pcm, aci);
                            }
                            catch
                            {
                                //pass
                            }
                        });
                    }
                }
                catch (Exception)
                {
                    //pass
                }
            }

            /// <summary>
            /// Shows the name with the current reference count, e.g. "name [2]".
            /// </summary>
            public override string ToString()
            {
                return $"{m_name} [{RefCount}]";
            }

            public event PropertyChangedEventHandler PropertyChanged;

            private void OnPropertyChanged([CallerMemberName] string propertyName = null)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Reads the same dictionary as the service, so it sees every feed added or removed there.
        /// </summary>
        private class OnlyOneFeedActive
        {
            private readonly ConcurrentDictionary<IMonitoringObject, Lazy<AudioFeed>> m_feeds;

            public OnlyOneFeedActive(ConcurrentDictionary<IMonitoringObject, Lazy<AudioFeed>> feeds)
            {
                m_feeds = feeds;
            }

            public void OnAdd(IAudioFeed feed)
            {
                feed.IsActiveChanged += Feed_IsActiveChanged;
            }

            public void OnRemove(IAudioFeed feed)
            {
                feed.IsActiveChanged -= Feed_IsActiveChanged;
            }

            /// <summary>
            /// Only a feed turning active triggers anything. The feeds it stops raise
            /// IsActiveChanged with false, which this handler ignores, so stopping does not
            /// cascade.
            /// </summary>
            private void Feed_IsActiveChanged(object sender, EventArgs e)
            {
                if (((IAudioFeed)sender).IsActive)
                {
                    foreach (var keyValuePair in m_feeds.Values)
                    {
                        if (keyValuePair.Value != sender)
                        {
                            keyValuePair.Value.Stop();
                        }
                    }
                }
            }
        }
    }
}
