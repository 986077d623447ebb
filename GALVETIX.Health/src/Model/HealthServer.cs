/*
 * Runs a UDP server for health clients: parsed requests go into a queue that has this object as
 * its processor, and Process handles them one at a time. Connected clients and their protocol
 * versions live in m_clients, and periodic health-data pushes live as scheduler tasks in
 * m_healthDataSubscriptions; both are guarded by m_lockObj. Every outgoing message is rendered for
 * the recipient's version. Configuration, aliases, database properties and the location and
 * redundancy subscriptions come from delegate fields the host assigns, and an unassigned delegate
 * gives a default response or no action. Start does nothing unless the config is enabled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using GALVETIX.Health.Config;
using GALVETIX.Health.Diagnostics;
using GALVETIX.Health.Model.Config;
using GALVETIX.Health.Transport.Network;
using GALVETIX.Health.Transport.Network.Client;
using GALVETIX.Health.Transport.Network.Messages;
using GALVETIX.Health.Transport.Network.Messages.Config;
using GALVETIX.Health.Transport.Network.Messages.Subscriptions.HealthData;
using GALVETIX.Health.Transport.Network.Messages.Subscriptions.Location;
using GALVETIX.Health.Transport.Network.Messages.Subscriptions.Redundancy;
using GALVETIX.Health.Transport.Network.Server;
using GALVETIX.Health.Utility;
using GALVETIX.Health.Utility.Scheduler;
using GALVETIX.Lock;
using GALVETIX.Time;
using Newtonsoft.Json;
using DbProperties = GALVETIX.Health.DB.DbProperties;

namespace GALVETIX.Health.Model
{
    /// <summary>
    /// A queue item holds the client ID, the request ID and the parsed message, in that order, as
    /// built in ServerOnServerDataRecieved.
    /// </summary>
    public class HealthServer : IAQueueItemProcessor<Tuple<int, ushort, HealthMessage>>
    {
        private readonly HealthServerConfig m_serverConfig;
        public NetworkServerStatus Status { get; private set; }

        private readonly INetworkServer m_server;

        private AQueue<Tuple<int, ushort, HealthMessage>> m_queue;

        private Scheduler m_subscriptionsScheduler;

        private readonly object m_lockObj;
        /// <summary>
        /// Maps a client ID to the protocol version it connected with; sends go only to clients
        /// found here.
        /// </summary>
        private readonly Dictionary<int, Version> m_clients;
        /// <summary>
        /// Holds at most one scheduler task per client, added or retimed by
        /// SubscribeHealthDataRequest and removed on unsubscribe or disconnect.
        /// </summary>
        private Dictionary<int, SchedulerTask> m_healthDataSubscriptions;
        public Func<Config.Config> GetConfig;
        public Func<RedundancyConfig> GetRedundancyConfig;
        public Func<Aliases> GetAliases;
        public Action<Guid, int> SubscribeLocation;
        public Action<Guid, int> UnSubscribeLocation;
        public Action<int> SubscribeRedundancy;
        public Action<int> UnSubscribeRedundancy;
        public Func<DbProperties> GetDbProps;

        private ConnectionEventHandler e_clientConnected;

        public event ConnectionEventHandler ClientConnected
        {
            add => e_clientConnected += value;
            remove => e_clientConnected -= value;
        }

        /// <summary>
        /// An exception from a handler is swallowed, so it never reaches the network server's
        /// connection callback.
        /// </summary>
        private void OnClientConnected(ConnectionEventArgs args)
        {
            if (e_clientConnected != null)
            {
                try
                {
                    e_clientConnected(this, args);
                }
                catch
                {
                }
            }
        }

        public HealthServer(HealthServerConfig serverConfig)
        {
            m_lockObj = new object();
            m_serverConfig = serverConfig;
            m_server = new UdpNetworkServer(serverConfig.MaxClients, new NetworkCrypter());
            m_server.EncryptData = serverConfig.EncryptData;
            m_queue = new AQueue<Tuple<int, ushort, HealthMessage>>("Health server rx", true, this);
            m_clients = new Dictionary<int, Version>();
            m_healthDataSubscriptions = new Dictionary<int, SchedulerTask>();
            m_subscriptionsScheduler = new Scheduler();
        }

        /// <summary>
        /// The queue is started before the data handler is attached, so messages that arrive early
        /// have a running queue. On failure Status becomes Stopped and the exception is rethrown.
        /// </summary>
        public void Start()
        {
            if (!m_serverConfig.Enabled)
                return;
            Status = NetworkServerStatus.Starting;
            try
            {
                m_queue.StartQueue();
                m_server.ClientConnected += ServerOnClientConnected;
                m_server.ServerDataRecieved += ServerOnServerDataRecieved;
                m_server.Start(m_serverConfig.Port);
                m_subscriptionsScheduler.Start();
                Status = NetworkServerStatus.Started;
            }
            catch
            {
                Status = NetworkServerStatus.Stopped;
                throw;
            }
        }

        public void Stop(bool force = false)
        {
            Status = NetworkServerStatus.Stopping;
            try
            {
                // The scheduler stops first so no subscription task sends while the server is
                // being torn down. The handlers are detached before the queue stops.
                m_subscriptionsScheduler.Stop();
                m_server.ClientConnected -= ServerOnClientConnected;
                m_server.ServerDataRecieved -= ServerOnServerDataRecieved;
                m_queue.StopQueue();

                // The server stop and the clearing run under the lock, so SendLocation,
                // SendRedundancy and subscription tasks see either the full state or an empty one.
                using (LockManager.Lock(m_lockObj))
                {
                    m_server.Stop();
                    m_clients.Clear();
                    m_healthDataSubscriptions.Clear();
                }
            }
            finally
            {
                // Status ends as Stopped even if a step threw; that exception still propagates.
                Status = NetworkServerStatus.Stopped;
            }
        }

        public void SendLocation(Location location, IEnumerable<int> clients)
        {
            using (LockManager.Lock(m_lockObj))
            {
                foreach (int client in clients)
                {
                    Version version;
                    // IDs that are not connected are skipped silently. Request ID 0 marks the
                    // message as an unsolicited event.
                    if (m_clients.TryGetValue(client, out version))
                    {
                        var loc = new Transport.Network.Messages.Subscriptions.Location.Location(location);
                        m_server.SendMessage(loc.Render(version), 0, loc.Command, client);
                    }
                }

            }
        }

        public void SendRedundancy(bool isWorking, IEnumerable<int> clients)
        {
            using (LockManager.Lock(m_lockObj))
            {
                foreach (int client in clients)
                {
                    Version version;
                    if (m_clients.TryGetValue(client, out version))
                    {
                        // The config is fetched again for each client. If it is missing, the
                        // redundant and active flags are false and the main servers are null.
                        RedundancyConfig conf = GetRedundancyConfig?.Invoke();
                        var ev = new EventRedundancy(conf?.IsRedundant ?? false, conf?.IsActive ?? false, isWorking, conf?.MainServers);
                        m_server.SendMessage(ev.Render(version), 0, ev.Command, client);
                    }
                }
                
            }
        }

        private void ServerOnServerDataRecieved(object sender, DataRecievedEventArgs args)
        {
            // Commands without HealthFlag are ignored here.
            if (args.Command.Command.HasFlag(CommandEnum.HealthFlag))
            {
                try
                {
                    HealthMessage msg = HealthMessage.Parse(args.Command);
                    Enqueue(Tuple.Create(args.Command.ClientID, args.Command.RequestID, msg));
                }
                catch (Exception ex)
                {
                    try
                    {
                        var error = new ServerError(ex.Message);
                        // The error reply reuses the request ID. If the client ID is not in
                        // m_clients, the indexer throws, the inner catch swallows it and no reply
                        // goes out.
                        m_server.SendMessage(error.Render(m_clients[args.Command.ClientID]), args.Command.RequestID, error.Command, args.Command.ClientID);
                    }
                    catch
                    {
                    }
                }
            }
        }

        private void ServerOnClientConnected(object sender, ConnectionEventArgs args)
        {
            using (LockManager.Lock(m_lockObj))
            {
                if (args.Status == ClientStatus.Connected)
                {
                    // Dictionary.Add throws if this ID is already registered. Any other status
                    // counts as a disconnect and removes the client's subscription task along with
                    // the client.
                    m_clients.Add(args.ClientId, args.Version);
                }
                else
                {
                    if (m_healthDataSubscriptions.TryGetValue(args.ClientId, out SchedulerTask task))
                    {
                        m_subscriptionsScheduler.RemoveTask(task);
                        m_healthDataSubscriptions.Remove(args.ClientId);
                    }
                    m_clients.Remove(args.ClientId);
                }
            }
            // Handlers are called after the lock is released.
            OnClientConnected(args);
        }

        public async Task<HealthData> GetCurrentHealthData()
        {
            // A mock file, when set and present, takes precedence over the database. Bad JSON
            // yields an invalid result with a message, and that result is not cached.
            if (!string.IsNullOrWhiteSpace(Settings.HealthData_MockFile) && File.Exists(Settings.HealthData_MockFile))
            {
                try
                {
                    return JsonConvert.DeserializeObject<HealthData>(File.ReadAllText(Settings.HealthData_MockFile));
                }
                catch
                {
                    return new HealthData
                    {
                        IsValid = false,
                        ErrorMessage = "Invalid emulator file format."
                    };
                }
            }

            var now = DateTimeEx.Now;
            // Caches the last read: a valid result is reused for under 1 second, an invalid one
            // for under 30 seconds. For example, a failed read is returned as is for the next 30
            // seconds before the database is queried again.
            if (m_currentData == null || 
                (m_currentData.IsValid && (now - m_currentData.Time) >= TimeSpan.FromSeconds(1)) ||
                (!m_currentData.IsValid && (now - m_currentData.Time) >= TimeSpan.FromSeconds(30)))
            {
                var dbProps = GetDbProps?.Invoke();
                // If GetDbProps is unassigned, the database name and connection string are passed
                // as null.
                var data = await HealthReader.GetCurrentDataTask(new HealthReaderConfig(dbProps?.Database, dbProps?.ConnectionString, m_serverConfig.CheckSql, m_serverConfig.Name, m_serverConfig.SqlCmdTimeout));
                m_currentData = data;
                m_currentData.Port = m_serverConfig.Port;
            }
            return m_currentData;
        }

        private HealthData m_currentData;

        public void Enqueue(Tuple<int, ushort, HealthMessage> item)
        {
            m_queue.EnqueueItem(item);
        }

        /// <summary>
        /// Any exception is turned into a ServerError reply that carries the original request ID.
        /// </summary>
        public void Process(Tuple<int, ushort, HealthMessage> item)
        {
            try
            {
                switch (item.Item3)
                {
                    case SubscribeHealthDataRequest req:
                        using (LockManager.Lock(m_lockObj))
                        {
                            if (req.Unsubscribe)
                            {
                                // Unsubscribing without an existing subscription does nothing.
                                if (m_healthDataSubscriptions.TryGetValue(item.Item1, out SchedulerTask task))
                                {
                                    m_subscriptionsScheduler.RemoveTask(task);
                                    m_healthDataSubscriptions.Remove(item.Item1);
                                }
                            }
                            else
                            {
                                if (m_healthDataSubscriptions.TryGetValue(item.Item1, out SchedulerTask task))
                                {
                                    // A repeated subscribe changes the period of the existing task
                                    // instead of adding a second one.
                                    task.Duration = req.Period;
                                }
                                else
                                {
                                    // Each run blocks on the cached health read and checks under
                                    // the lock that the client is still connected, because it may
                                    // have left since subscribing. The push uses request ID 0.
                                    task = new SchedulerTask(req.Period, true, () =>
                                    {
                                        var resp = new EventHealthData(GetCurrentHealthData().Result);
                                        using (LockManager.Lock(m_lockObj))
                                        {
                                            Version subscriberVer;
                                            if (m_clients.TryGetValue(item.Item1, out subscriberVer))
                                                m_server.SendMessage(resp.Render(subscriberVer), 0, resp.Command, item.Item1);
                                        }
                                    }, true);
                                    m_healthDataSubscriptions.Add(item.Item1, task);
                                    m_subscriptionsScheduler.AddTask(task);
                                }
                            }
                        }

                        break;
                    case SubscribeLocationRequest req:
                        // The system ID and the client ID are handed to the host; no reply is sent
                        // from here.
                        if (req.Unsubscribe)
                        {
                            UnSubscribeLocation?.Invoke(req.SystemId, item.Item1);
                        }
                        else
                        {
                            SubscribeLocation?.Invoke(req.SystemId, item.Item1);
                        }

                        break;
                    case SubscribeRedundancyRequest req:
                        if (req.Unsubscribe)
                        {
                            UnSubscribeRedundancy?.Invoke(item.Item1);
                        }
                        else
                        {
                            SubscribeRedundancy?.Invoke(item.Item1);
                        }

                        break;
                    case ConfigRequest _:
                        ConfigResponse configResponse = new ConfigResponse();
                        // Without GetConfig an empty response is sent, but the name fields and the
                        // supported protocol range are always filled in.
                        if (GetConfig != null)
                        {
                            configResponse = new ConfigResponse(GetConfig?.Invoke());
                        }
                        configResponse.Name = m_serverConfig.Name;
                        configResponse.AppName = m_serverConfig.AppName;
                        configResponse.InstanceName = m_serverConfig.InstanceName;
                        configResponse.MinSupportedVersion = Settings.MinProtocolVersion;
                        configResponse.MaxSupportedVersion = Settings.ProtocolVersion;
                        Version clientVer;
                        using (LockManager.Lock(m_lockObj))
                        {
                            // The indexer throws if the client disconnected after queuing the
                            // request, so the code moves to the catch.
                            clientVer = m_clients[item.Item1];
                        }

                        m_server.SendMessage(configResponse.Render(clientVer), item.Item2, configResponse.Command, item.Item1);
                        break;
                    case RedundancyConfigRequest _:
                        RedundancyConfigResponse redundancyConfigResponse = new RedundancyConfigResponse();
                        if (GetRedundancyConfig != null)
                        {
                            redundancyConfigResponse = new RedundancyConfigResponse(GetRedundancyConfig?.Invoke());
                        }

                        using (LockManager.Lock(m_lockObj))
                        {
                            // clientVer is the variable declared in the ConfigRequest section,
                            // since switch sections share one scope; it is assigned here before
                            // use.
                            clientVer = m_clients[item.Item1];
                        }

                        m_server.SendMessage(redundancyConfigResponse.Render(clientVer), item.Item2, redundancyConfigResponse.Command, item.Item1);
                        break;
                    case AliasRequest _:
                        AliasResponse aliasResponse = new AliasResponse();
                        if (GetAliases != null)
                        {
                            aliasResponse = new AliasResponse(GetAliases?.Invoke());
                        }

                        using (LockManager.Lock(m_lockObj))
                        {
                            clientVer = m_clients[item.Item1];
                        }

                        m_server.SendMessage(aliasResponse.Render(clientVer), item.Item2, aliasResponse.Command, item.Item1);
                        break;
                }
            }
            catch (Exception ex)
            {
                var error = new ServerError(ex.Message);
                // The request ID is echoed so the client can match the error to its request.
                m_server.SendMessage(error.Render(m_clients[item.Item1]), item.Item2, error.Command, item.Item1);
            }
        }
    }
}
