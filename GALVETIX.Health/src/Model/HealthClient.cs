/*
 * Client for a health server over UDP: it connects, subscribes to pushed data, runs blocking
 * request-response queries and turns received messages into model events. Datagrams carrying the
 * health flag are parsed and enqueued. This object is the queue's item processor, and Process
 * dispatches each message by type to the HealthDataEvent, LocationEvent, RedundancyEvent or
 * ServerError event. Start hooks the network handlers, connects and subscribes; Stop unhooks,
 * stops the queue and disconnects. Test and TestAliases wrap a whole start-query-stop cycle.
 */
using GALVETIX.Health.Transport.Network;
using GALVETIX.Health.Transport.Network.Client;
using GALVETIX.Health.Transport.Network.Messages;
using GALVETIX.Health.Transport.Network.Messages.Subscriptions.HealthData;
using System;
using GALVETIX.Health.Utility;
using GALVETIX.Health.Transport.Network.Messages.Subscriptions.Location;
using GALVETIX.Health.Transport.Network.Messages.Subscriptions.Redundancy;

namespace GALVETIX.Health.Model
{
    public class HealthClient : IAQueueItemProcessor<HealthMessage>
    {
        private readonly UdpNetworkClient m_client;
        private readonly AQueue<HealthMessage> m_queue;
        /// <summary>
        /// Private backing delegate for ClientStatusChanged, so that raising it can be wrapped in a
        /// try/catch.
        /// </summary>
        private INetworkClientEventHandler e_clientStatusChanged;

        private EventHandler<CriticalErrorEventArgs> e_clientCriticalError;

        public event EventHandler<HealthData> HealthDataEvent;
        /// <summary>
        /// Converts the wire message with the version it was parsed from; exceptions thrown by
        /// handlers are not caught and leave Process.
        /// </summary>
        private void OnHealthDataEvent(EventHealthData data)
        {
            this.HealthDataEvent?.Invoke(this, new HealthData(data, data.ParsedFrom));
        }


        public event EventHandler<Location> LocationEvent;
        private void OnLocationEvent(Transport.Network.Messages.Subscriptions.Location.Location location)
        {
            this.LocationEvent?.Invoke(this, new Location(location, location.ParsedFrom));
        }

        public event EventHandler<ServerError> ServerError;
        private void OnHealthServerError(ServerError error)
        {
            this.ServerError?.Invoke(this, error);
        }

        public event INetworkClientEventHandler ClientStatusChanged
        {
            add
            {
                this.e_clientStatusChanged += value;
            }
            remove
            {
                this.e_clientStatusChanged -= value;
            }
        }

        /// <summary>
        /// A throwing status handler does not escape to the caller; its exception is reported
        /// through ClientCriticalError with a fixed message instead.
        /// </summary>
        private void OnClientStatusChanged(Transport.Network.INetworkClientEventArgs args)
        {
            if (this.e_clientStatusChanged != null)
            {
                try
                {
                    this.e_clientStatusChanged(this, args);
                }
                catch (Exception ex)
                {
                    this.OnClientCriticalError(new CriticalErrorEventArgs("Network: Unhandled exception in ClientStatusChanged handler",
                        ex));
                }
            }
        }

        public event EventHandler<CriticalErrorEventArgs> ClientCriticalError
        {
            add
            {
                this.e_clientCriticalError += value;
            }
            remove
            {
                this.e_clientCriticalError -= value;
            }
        }

        private void OnClientCriticalError(CriticalErrorEventArgs args)
        {
            if (this.e_clientCriticalError != null)
            {
                try
                {
                    this.e_clientCriticalError(this, args);
                }
                catch
                {
                    // these errors should not come back to the Client
                }
            }
        }

        public event EventHandler<Redundancy> RedundancyEvent;
        private void OnRedundancyEvent(EventRedundancy data)
        {
            this.RedundancyEvent?.Invoke(this, new Redundancy(data, data.ParsedFrom));
        }



        public Health.Config.HealthClientConfig Config { get; }
        /// <summary>
        /// Starts as Disconnected and is refreshed from the network client on each status event.
        /// </summary>
        public ClientStatus Status { get; private set; } = ClientStatus.Disconnected;


        /// <summary>
        /// Builds an unconnected client. EncryptData is copied from the config once here, so later
        /// changes to the config do not reach this instance.
        /// </summary>
        public HealthClient(Health.Config.HealthClientConfig config)
        {
            this.Config = config;
            m_client = new UdpNetworkClient(new NetworkCrypter());

            m_client.EncryptData = config.EncryptData;

            m_queue = new AQueue<HealthMessage>("Health client rx", true, this);
        }


        public void Start(bool throwOnError = false)
        {
            // A disabled configuration makes Start a no-op: no queue start, no connection, no
            // subscription.
            if (!Config.Enabled)
                return;
            try
            {
                m_queue.StartQueue();
                // Removing before adding keeps a second Start from attaching the handlers twice
                // and delivering every event twice.
                m_client.ClientStatusChanged -= ClientOnClientStatusChanged;
                m_client.ClientDataRecieved -= ClientOnClientDataReceived;
                m_client.ClientStatusChanged += ClientOnClientStatusChanged;
                m_client.ClientDataRecieved += ClientOnClientDataReceived;
                m_client.Connect(new NetworkConnectionParam(Config.Address, Config.Port));
                Subscribe();
            }
            catch
            {
                // On any failure the handlers come off again. With throwOnError the exception is
                // rethrown; otherwise Stop tears everything down and the failure stays silent.
                m_client.ClientStatusChanged -= ClientOnClientStatusChanged;
                m_client.ClientDataRecieved -= ClientOnClientDataReceived;
                if (throwOnError)  
                    throw;
                Stop();
            }

        }

        public void Stop()
        {
            // The data handler goes first, so nothing is enqueued once the queue stops. The status
            // handler goes last, so a status change raised during Disconnect still updates Status.
            m_client.ClientDataRecieved -= ClientOnClientDataReceived;
            m_queue.StopQueue();
            m_client.Disconnect();
            m_client.ClientStatusChanged -= ClientOnClientStatusChanged;
        }

        /// <summary>
        /// Renders the request for the client's selected version and blocks for the reply. A
        /// ServerError reply is thrown as a plain Exception carrying the server's message. Any
        /// other unexpected reply type fails the cast with InvalidCastException.
        /// </summary>
        public Health.Model.Config.Config GetServerConfig()
        {
            var cmd = new Transport.Network.Messages.Config.ConfigRequest();
            var response = HealthMessage.Parse(m_client.SendMessageWithSyncAnswer(cmd.Render(m_client.SelectedVersion), cmd.Command));
            if (response is ServerError error)
                throw new Exception(error.Message);
            return new Health.Model.Config.Config((Transport.Network.Messages.Config.ConfigResponse)response, response.ParsedFrom);
        }

        public Health.Model.Config.RedundancyConfig GetRedundancyInfo()
        {
            var cmd = new Transport.Network.Messages.Config.RedundancyConfigRequest();
            var response = HealthMessage.Parse(m_client.SendMessageWithSyncAnswer(cmd.Render(m_client.SelectedVersion), cmd.Command));
            if (response is ServerError error)
                throw new Exception(error.Message);
            return new Health.Model.Config.RedundancyConfig((Transport.Network.Messages.Config.RedundancyConfigResponse)response, response.ParsedFrom);
        }

        /// <summary>
        /// Same request pattern as GetServerConfig; the lists are filled only for the versions the
        /// Aliases constructor handles.
        /// </summary>
        public Aliases GetAliases()
        {
            var cmd = new AliasRequest();
            var response = HealthMessage.Parse(m_client.SendMessageWithSyncAnswer(cmd.Render(m_client.SelectedVersion), cmd.Command));
            if (response is ServerError error)
                throw new Exception(error.Message);
            return new Aliases((AliasResponse)response, response.ParsedFrom);
        }

        /// <summary>
        /// Only health data is subscribed automatically; location and redundancy need their own
        /// calls.
        /// </summary>
        public void Subscribe()
        {
            if (this.Config.SubscribeHealthData)
                SubscribeHealthData(this.Config.IntervalHealthData);
        }

        public void SubscribeHealthData(TimeSpan period)
        {
            Send(new SubscribeHealthDataRequest(period));
        }

        /// <summary>
        /// Reuses the subscribe request with Unsubscribe set, so one message type carries both
        /// directions.
        /// </summary>
        public void UnSubscribeHealthData()
        {
            Send(new SubscribeHealthDataRequest() { Unsubscribe = true });
        }

        public void SubscribeLocation(Guid systemId)
        {
            Send(new SubscribeLocationRequest(systemId));
        }

        public void UnSubscribeLocation(Guid systemId)
        {
            Send(new SubscribeLocationRequest(systemId) { Unsubscribe = true });
        }

        public void SubscribeRedundancy()
        {
            Send(new SubscribeRedundancyRequest());
        }

        public void UnSubscribeRedundancy()
        {
            Send(new SubscribeRedundancyRequest() { Unsubscribe = true });
        }

        /// <summary>
        /// Start(true) lets connection failures reach the caller, and Stop runs in finally either
        /// way. cfgInfo can be read after Stop, because reaching that point means the try block
        /// finished. Redundancy details are fetched only when the server reports support; otherwise
        /// RedundancyConfig stays null.
        /// </summary>
        public static ClientTestResult Test(Health.Config.HealthClientConfig cfg)
        {
            var ret = new ClientTestResult();
            HealthClient c = new HealthClient(cfg);
            Health.Model.Config.Config cfgInfo;
            try
            {
                c.Start(true);
                cfgInfo = c.GetServerConfig();
                if (cfgInfo.SupportsRedundancy)
                    ret.RedundancyConfig = c.GetRedundancyInfo();
                ret.SelectedVersion = c.m_client.SelectedVersion;
            }
            finally
            {
                c.Stop();
            }

            ret.MinSupportedVersion = cfgInfo.MinSupportedVersion;
            ret.MaxSupportedVersion = cfgInfo.MaxSupportedVersion;
            ret.BuildVersion = cfgInfo.BuildVersion;
            ret.ProductType = cfgInfo.ProductType;
            // A blank AppName falls back to Name: AppName " " with Name "Server A" gives "Server
            // A".
            ret.AppName = string.IsNullOrWhiteSpace(cfgInfo.AppName) ? cfgInfo.Name : cfgInfo.AppName;
            ret.InstanceName = cfgInfo.InstanceName;
            ret.SupportsRedundancy = cfgInfo.SupportsRedundancy;
            ret.Systems = cfgInfo.Systems;
            ret.RemoteAgents = cfgInfo.RemoteAgents;
            return ret;
        }

        /// <summary>
        /// Same cycle as Test but fetching only aliases; exceptions from Start or the query reach
        /// the caller after Stop has run.
        /// </summary>
        public static Aliases TestAliases(Health.Config.HealthClientConfig cfg)
        {
            HealthClient c = new HealthClient(cfg);
            Aliases alias;
            try
            {
                c.Start(true);
                alias = c.GetAliases();
            }
            finally
            {
                c.Stop();
            }
            return alias;
        }

        /// <summary>
        /// Unlike the query methods, this uses SendMessage and takes no reply.
        /// </summary>
        void Send(HealthMessage message)
        {
            m_client.SendMessage(message.Render(m_client.SelectedVersion), message.Command);
        }

        private void ClientOnClientStatusChanged(object sender,
            GALVETIX.Health.Transport.Network.INetworkClientEventArgs args)
        {
            // Status is updated before subscribers are notified, so handlers already see the new
            // value.
            this.Status = args.Client.Status;
            this.OnClientStatusChanged(args);
        }

        void ClientOnClientDataReceived(object sender,
         GALVETIX.Health.Transport.Network.DataRecievedEventArgs args)
        {
            // Messages without the health flag bit are dropped; the rest are parsed here and
            // handed to the queue rather than dispatched directly.
            if (!args.Command.Command.HasFlag(CommandEnum.HealthFlag))
                return;
            Enqueue(HealthMessage.Parse(args.Command));
        }

        public void Enqueue(HealthMessage item)
        {
            m_queue.EnqueueItem(item);
        }

        /// <summary>
        /// Health data gets Host set to the configured server address before conversion; message
        /// types not listed are ignored.
        /// </summary>
        public void Process(HealthMessage item)
        {
            switch (item)
            {
                case EventHealthData data:
                    data.Host = Config.Address;
                    OnHealthDataEvent(data);
                    break;
                case Transport.Network.Messages.Subscriptions.Location.Location location:
                    OnLocationEvent(location);
                    break;
                case EventRedundancy redundancy:
                    OnRedundancyEvent(redundancy);
                    break;
                case ServerError serverError:
                    OnHealthServerError(serverError);
                    break;
            }
        }
    }
}
