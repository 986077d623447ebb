/*
 * Wraps a network client as a typed request/response API for a monitoring server, and turns the
 * event commands the server pushes into .NET events. Most methods build a request and pass it to
 * ExecuteSyncCommand. That method writes the session id and then the request, sends both through
 * SendMessageWithSyncAnswer, and either deserializes a SYNC_RESPONSE into the response type or
 * throws on SYNC_ERROR. The async variants run that same blocking path on the thread pool. Connect
 * must run first: it starts the two queues, hooks the network client's events, signs in a
 * RemoteUser whose session id later requests carry, and checks the server's type and version.
 * Incoming commands are split by a voice flag into two queues, and both hand their items to
 * Process, which dispatches each event code to a handler that reads the payload and raises the
 * matching event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization.Json;
using System.Threading;
using System.Threading.Tasks;

using GALVETIX.License;
using GALVETIX.Logger;
using GALVETIX.Shared;
using GALVETIX.Shared.AsyncQueue;
using GALVETIX.Shared.Network;
using GALVETIX.Shared.Network.Client;
using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI.Properties;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.Objects.Auth.Users;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.AuthServer;
using GALVETIX.Watch.Objects.Commands.Configuration;
using GALVETIX.Watch.Objects.Commands.Dashboard;
using GALVETIX.Watch.Objects.Commands.Devices;
using GALVETIX.Watch.Objects.Commands.IM;
using GALVETIX.Watch.Objects.Commands.License;
using GALVETIX.Watch.Objects.Commands.LiveMonitor.SlotAudioClient;
using GALVETIX.Watch.Objects.Commands.Notifications;
using GALVETIX.Watch.Objects.Commands.Ranges;
using GALVETIX.Watch.Objects.Commands.Server;
using GALVETIX.Watch.Objects.EngineMirroredObjects.Network;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Watch.Objects.IM.Detection;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Config.Ranges;
using GALVETIX.Watch.Objects.NotificationNew;
using GALVETIX.Watch.Objects.Commands.Aliasing;
using GALVETIX.Watch.Objects.TrboSystem.Diagnostics.RadioStatus;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.Auth;

namespace GALVETIX.Watch.ClientAPI
{
    /// <summary>
    /// Implements IAQueueItemProcessor so that both queues created in the constructor pass their
    /// items back to Process.
    /// </summary>
    public class Client :
        IAQueueItemProcessor<NetworkCommand>
    {
        /// <summary>
        /// Default wait used by ExecuteSyncCommand(request): hours 0, minutes 90, seconds 0, which
        /// is 90 minutes. Any call that takes the default can block its thread that long before
        /// SendMessageWithSyncAnswer gives up.
        /// </summary>
        static readonly TimeSpan C_WAIT_TIME = new TimeSpan(0, 90, 0);
        static readonly TimeSpan C_SYNC_SERVER_TIME = new TimeSpan(0, 0, 30);

        /// <summary>
        /// Connection supplied by the caller. Connect and Disconnect add and remove this class's
        /// handlers on it, and every request and event passes through it.
        /// </summary>
        INetworkClient m_networkClient;
        readonly ILogger m_logger;
        /// <summary>
        /// Null until Connect succeeds, and assigned only after the type and version checks pass.
        /// MinRssi, MaxRssi and DurationFormat therefore return null before a successful connect.
        /// </summary>
        ServerDescription m_serverConfig;
        /// <summary>
        /// Created in Connect. ExecuteSyncCommand and SendReadyForEvents read User.SessionId, so
        /// both require Connect to have assigned this first.
        /// </summary>
        IUser m_user;

        /// <summary>
        /// Receives incoming commands without the voice flag; m_voiceQueue receives those with it.
        /// Keeping voice traffic in its own queue separates it from data events, although both
        /// queues deliver to the same Process method.
        /// </summary>
        AQueue<NetworkCommand> m_dataQueue;
        AQueue<NetworkCommand> m_voiceQueue;
        /// <summary>
        /// The queues are created here but not started; Connect starts them and Disconnect stops
        /// them. A null logger is replaced with an empty logger, so m_logger never needs a null
        /// check.
        /// </summary>
        public Client(INetworkClient networkClient, ILogger logger)
        {
            m_networkClient = networkClient;
            m_logger = logger ?? new LoggerEmpty();
            m_dataQueue = new AQueue<NetworkCommand>("TCP Command Data", true, this);
            m_voiceQueue = new AQueue<NetworkCommand>("TCP Command Voice", true, this);
        }



        #region == Events ================================================

        /// <summary>
        /// Generated when the client connection status changed.
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionChanged;
        /// <summary>
        /// Generated when the client connection established with the server.
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ClientConnected;
        /// <summary>
        /// Generated when the client receives a new notification.
        /// </summary>
        public event EventHandler<ConsoleNotificationAddedEventArgs> ConsoleNotificationAdded;
        /// <summary>
        /// Generated when the client receives a new RSSI readings.
        /// </summary>
        public event EventHandler<RadioStatusBunch> RssiReadingsReceived;
        /// <summary>
        /// Generated when the client receives Dashboard data.
        /// </summary>
        public event EventHandler<(WatchKey, DataSlice)> DashboardDataReceived;
        /// <summary>
        /// Generated when the client receives Dashboard Live Data.
        /// </summary>
        public event EventHandler<(WatchKey, LiveData)> DashboardLiveDataReceived;
        /// <summary>
        /// Generated when the client receives updated PN rangeset.
        /// </summary>
        public event EventHandler<RangeSet> PnRangesChanged;

        /// <summary>
        /// Generated when the client receives updated RSSI rangeset
        /// </summary>
        public event EventHandler<RangeSet> RssiRangesChanged;
        /// <summary>
        /// Generated when the client receives updated Aliasing info
        /// </summary>
        public event EventHandler<RadioTagsChangedEventArgs> RadioTagsChanged;
        /// <summary>
        /// Generated when the client receives new System messages
        /// </summary>
        public event EventHandler<SystemMessageBunchEventArgs> SystemMessageBunchReceived;
        /// <summary>
        /// Generated when the client receives new Remote Station Message
        /// </summary>
        public event EventHandler<SystemMessageEventArgs> RemoteStationMessageReceived;

        /// <summary>
        /// Server Status event occured
        /// </summary>
        public event EventHandler<ServerStatusEvent> ServerStatusEventReceived;

        /// <summary>
        /// When Users collection changed on server
        /// </summary>
        public event EventHandler<UsersChangedEventArgs> UsersChanged;
        /// <summary>
        /// When User resource changed on server
        /// </summary>
        public event EventHandler<UserChangedEventArgs> UserChanged;
        /// <summary>
        /// When Accounts collection changed on server
        /// </summary>
        public event EventHandler<AccountsChangedEventArgs> AccountsChanged;
        /// <summary>
        /// When Accounts was banned or unbanned on server
        /// </summary>
        public event EventHandler<AccountBannedEventArgs> AccountBanned;
        /// <summary>
        /// when Incident(IM) changed
        /// </summary>
        public event EventHandler<IncidentChangedEventArgs> IncidentImChanged;
        /// <summary>
        /// when SystemManager add new Incident IM to collection;
        /// </summary>
        public event EventHandler<IncidentChangedEventArgs> IncidentImAdded;
        /// <summary>
        /// when detecton rules on server are changed;
        /// </summary>
        public event EventHandler<DetectionRuleChangedEventArgs> IMDetectionRuleChanged;
        #endregion








        #region == Properties ============================================

        /// <summary>
        /// Comes from the server configuration received in Connect, and is null before a successful
        /// connect.
        /// </summary>
        public double? MinRssi
        {
            get
            {
                return m_serverConfig?.MinRssi;
            }
        }

        /// <summary>
        /// Null before a successful connect, for the same reason as MinRssi.
        /// </summary>
        public double? MaxRssi
        {
            get
            {
                return m_serverConfig?.MaxRssi;
            }
        }

        /// <summary>
        /// Null until Connect has stored the server configuration.
        /// </summary>
        public DurationFormat? DurationFormat
        {
            get
            {
                return m_serverConfig?.DurationFormat;
            }
        }

        public IPEndPoint RemoteEndPoint
        {
            get
            {
                // A DNS name is resolved as Connect resolves it (an IPv4 address first). The
                // endpoint is built again on every read.
                return m_networkClient.ConnectionParams.GetEndPoint();
            }
        }
        /// <summary>
        /// Read from the network client on every access, so it reflects the socket currently in
        /// use.
        /// </summary>
        public IPEndPoint LocalEndPoint
        {
            get
            {
                return m_networkClient.GetLocalAddress();
            }
        }
        public NetworkConnectionParam ConnectionParams
        {
            get { return m_networkClient.ConnectionParams; }
        }
        /// <summary>
        /// Read live from the network client. ClientConnectedChanged also reports this value in its
        /// event args.
        /// </summary>
        public ClientStatus Status
        {
            get { return m_networkClient.Status; }
        }
        public IUser User
        {
            get { return m_user; }
        }
        /// <summary>
        /// Set from the server config response at the end of Connect. Until then it keeps its
        /// default value, Guid.Empty.
        /// </summary>
        public Guid ServerGuid { get; private set; }
        #endregion

        #region == API ====================================================
        ///<summary>
        ///Executes a sync command on server.
        ///</summary>
        ///
        ///<typeparam name="R">Command request type.</typeparam>
        ///<typeparam name="V">Command response type.</typeparam>
        ///
        /// <param name="request">Request which will be send to server.</param>
        ///
        /// <returns>Command response.</returns>
        ///
        /// <remarks>If server doesn't answer during waitTime (see <seealso cref="C_WAIT_TIME"/>), TimeoutException would be generated.</remarks>
        public V ExecuteSyncCommand<R, V>(R request)
            where R : RequestBase
            where V : ResponseBase, new()
        {
            // Uses the 90-minute default wait, so the caller's thread can block for that long.
            return ExecuteSyncCommand<R, V>(request, C_WAIT_TIME);
        }
        ///<summary>
        ///Executes a command on server in the background.
        ///</summary>
        ///
        ///<typeparam name="R">Command request type.</typeparam>
        ///<typeparam name="V">Command response type.</typeparam>
        ///
        /// <param name="request">Request which will be send to server.</param>
        ///
        ///<param name="callback">Delegate that will be called after command execution.</param>
        ///
        public void ExecuteAsyncCommand<R, V>(R request, CommandFinishDelegate<R, V> callback)
            where R : RequestBase
            where V : ResponseBase, new()
        {
            // Runs the blocking call on a thread-pool thread and passes the request as state, so
            // the callback also runs on that pool thread. If the request is cancelled by the time
            // the reply returns, the callback is skipped. If an exception is thrown, the catch
            // builds a server-error response and passes it to the callback, so failures reach the
            // caller there and are not thrown.
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    // state is the same object as request. The callback is still given request,
                    // the captured parameter.
                    R rec = (R)state;
                    V rsp = ExecuteSyncCommand<R, V>(rec);
                    if (rsp == null)
                    {
                        return;
                    }

                    // Checked only after the call has returned. Cancelling does not interrupt the
                    // send; it only suppresses the callback for a reply that arrives after
                    // cancellation.
                    if (!rec.IsCancelled)
                    {
                        callback(request, rsp);
                    }
                }
                catch (Exception ex)
                {
                    m_logger.WriteLog(ex);
                    // Builds a response shaped like a server error, with ServerErrorCode and the
                    // exception message, so callers can handle local and remote failures through
                    // Result and ErrorText in the same way.
                    V rsp = new V
                    {
                        Result = ServerResultCodes.ServerErrorCode,
                        ErrorText = ex.Message,
                    };

                    callback(request, rsp);
                }
            }, request);
        }

        /// <summary>
        /// Starts the command task and awaits it through WithCancel with the same token. If ct is
        /// already cancelled when this is called, ExecuteCommandAsyncInternal throws before the try
        /// block, so the catch below is not reached. An OperationCanceledException from the await
        /// is rethrown after the local response has been marked CancelledCode. Other exceptions
        /// from the command propagate to the awaiting caller unchanged.
        /// </summary>
        public async Task<V> ExecuteCommandAsync<R, V>(R request, CancellationToken ct)
            where R : RequestBase
            where V : ResponseBase, new()
        {
            var cmdTask = ExecuteCommandAsyncInternal<R, V>(request, ct);
            V response = new V();
            try
            {
                response = await cmdTask.WithCancel(ct);
            }
            catch (OperationCanceledException ex)
            {
                response.Result = ServerResultCodes.CancelledCode;
                response.ErrorText = ex.Message;
                throw;
            }

            return response;
        }
        /// <summary>
        /// Bridges the blocking ExecuteSyncCommand into a Task through a TaskCompletionSource: a
        /// returned response completes the task, and any exception faults it. Cancellation is
        /// checked synchronously before scheduling, by Task.Run before the delegate starts, and
        /// once inside the delegate. Once ExecuteSyncCommand is running, ct is no longer observed.
        /// </summary>
        private Task<V> ExecuteCommandAsyncInternal<R, V>(R request, CancellationToken ct)
            where R : RequestBase
            where V : ResponseBase, new()
        {
            TaskCompletionSource<V> tcs = new TaskCompletionSource<V>();
            V response = new V();
            ct.ThrowIfCancellationRequested();
            Task.Run(() =>
            {
                try
                {
                    // An OperationCanceledException thrown here falls into the general catch, so
                    // the task faults with it. Awaiting that task still rethrows the
                    // OperationCanceledException, which the handler in ExecuteCommandAsync then
                    // catches.
                    ct.ThrowIfCancellationRequested();
                    response = ExecuteSyncCommand<R, V>(request);
                    tcs.TrySetResult(response);
                }
                catch (AggregateException ex)
                {
                    // ErrorText takes ToString, which includes the inner exceptions, while the
                    // catch below keeps only Message.
                    response.Result = ServerResultCodes.ServerErrorCode;
                    response.ErrorText = ex.ToString();
                    tcs.TrySetException(ex);
                }
                catch (Exception ex)
                {
                    response.Result = ServerResultCodes.ServerErrorCode;
                    response.ErrorText = ex.Message;
                    tcs.TrySetException(ex);
                }
            }, ct);
            return tcs.Task;
        }
        ///<summary>
        ///Executes a sync command on server.
        ///</summary>
        ///
        ///<typeparam name="R">Command request type.</typeparam>
        ///<typeparam name="V">Command response type.</typeparam>
        ///
        /// <param name="request">Request which will be send to server.</param>
        /// <param name="waitTime">Amount of time to wait for server response.</param>
        ///
        /// <returns>Command response.</returns>
        ///
        /// <remarks>If server doesn't answer during waitTime, TimeoutException would be generated.</remarks>
        public V ExecuteSyncCommand<R, V>(R request, TimeSpan waitTime)
                    where R : RequestBase
                    where V : ResponseBase, new()
        {
            // Frame layout: WatchNetworkCommand.Serialize writes the session id first, then the
            // request writes its own fields. The command code is not in the buffer; it travels as
            // a separate argument to SendMessageWithSyncAnswer.
            NetworkCommand rsp;
            byte[] reqbuf;
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter writer = new BinaryWriter(stream);
                WatchNetworkCommand.Serialize(writer, User.SessionId);
                request.Serialize(writer);
                // Closing the writer flushes it and closes the stream. MemoryStream.ToArray still
                // works on a closed stream, so the bytes are taken after the close.
                writer.Close();
                reqbuf = stream.ToArray();
            }
            // Blocks until the server answers or waitTime elapses.
            rsp = m_networkClient.SendMessageWithSyncAnswer(reqbuf, request.Command, waitTime);
            // Cancellation is checked only once the reply is in. A cancelled request returns
            // CancelledCode and discards whatever the server sent, even a successful reply.
            if (request.IsCancelled)
            {
                return new V
                {
                    Result = ServerResultCodes.CancelledCode
                };
            }
            // A null reply produces a default-constructed V, so callers get an object and never
            // null; its Result is whatever V's constructor sets.
            if (rsp == null)
            {
                return new V();
            }
            using (MemoryStream stream = new MemoryStream(rsp.Data))
            {
                BinaryReader reader = new BinaryReader(stream);
                // Only two reply codes are accepted. SYNC_RESPONSE is deserialized into a new V.
                // SYNC_ERROR carries a string that is thrown as a plain Exception. Any other code
                // falls through to the unknown-response exception below.
                switch (rsp.Command)
                {
                    case CommandEnum.SYNC_RESPONSE:
                        {
                            V rv = new V();
                            rv.Deserialize(reader);
                            return rv;
                        }

                    case CommandEnum.SYNC_ERROR:
                        {
                            throw new Exception(reader.ReadString());
                        }
                }

                throw new Exception(Resources.Error_UnknownServerResponse);
            }
        }
        ///<summary>
        ///Connects remote server.
        ///</summary>
        /// <exception cref="System.Exception">Thrown when problems with user/password/server validity
        /// </exception>
        public void Connect(NetworkConnectionParam serverParams, string login, string password, Device device)
        {
            // Disconnect runs first so that repeated Connect calls do not attach the handlers
            // twice or leave an earlier session signed in. Its errors are ignored because there
            // may be no prior connection to tear down.
            try
            {
                Disconnect();
            }
            catch { }
            try
            {
                // The queues start and the handlers are attached before the network connect, so
                // commands that arrive right after connecting are already routed into the queues.
                m_dataQueue.StartQueue();
                m_voiceQueue.StartQueue();

                m_networkClient.ClientConnectionChanged += m_networkClient_ClientConnectionChanged;
                m_networkClient.ClientStatusChanged += m_networkClient_ClientStatusChanged;
                m_networkClient.ClientCriticalError += m_networkClient_ClientCriticalError;
                m_networkClient.ClientDataRecieved += m_networkClient_ClientDataRecieved;

                m_networkClient.Connect(serverParams);
                // Encryption is off during sign-in and the configuration exchange. It is switched
                // to the server's EncryptData setting only after every check below passes.
                m_networkClient.EncryptData = false;

                // m_user is assigned before Signin, so User is non-null for any request made
                // during and after sign-in, and each request writes User.SessionId into its
                // header.
                m_user = new RemoteUser(this);
                m_user.Signin(new UserCredentials
                {
                    Login = login,
                    Password = password
                }, device);

                ServerConfigResponse response;
                var requestServerConfig = new ServerConfigRequest();

                response = ExecuteSyncCommand<ServerConfigRequest, ServerConfigResponse>(requestServerConfig);
                if (response == null)
                {
                    throw new Exception(Resources.Error_ServerNotResponse);
                }
                // Rejects any server whose reported type is not the monitoring server type.
                if (response.ServerConfig.ServerType != ServerTypes.MonitoringServer)
                {
                    throw new Exception(Resources.Error_InvalidServerType);
                }

                // Requires an exact match between the server version and this assembly's version.
                // System.Version equality compares major, minor, build and revision, so a
                // difference in any one part throws, and the message includes both versions.
                Version currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
                if (response.ServerConfig.ServerVersion != currentVersion)
                {
                    throw new Exception(string.Format(Resources.Error_InvalidServerVersion, response.ServerConfig.ServerVersion, currentVersion));
                }

                // refresh timestamps
                m_user.UpdateDeviceInfo(device);
                m_user.UpdateAccount();

                // Stored only after every check has passed, so a failed Connect does not replace
                // m_serverConfig or ServerGuid.
                m_serverConfig = response.ServerConfig;
                ServerGuid = response.ServerGuid;
                m_networkClient.EncryptData = response.ServerConfig.EncryptData;
            }
            catch (Exception ex)
            {
                // ExceptionDispatchInfo rethrows the original exception with its stack trace, so
                // callers see where the failure happened and not this catch. No cleanup runs here;
                // the next Connect or Disconnect detaches the handlers and stops the queues.
                ExceptionDispatchInfo.Capture(ex).Throw();
            }
        }

        /// <summary>
        /// Sends a 4-byte payload holding only the session id, written at offset 0. Unlike the
        /// request methods, it uses SendMessage and does not wait for an answer.
        /// </summary>
        public void SendReadyForEvents()
        {
            var request = new byte[4];
            WatchNetworkCommand.Serialize(request, 0, User.SessionId);
            m_networkClient.SendMessage(request, CommandEnum.SYNC_COMMAND_READY_FOR_EVENTS);
        }

        ///<summary>
        ///Disconnects from remote server.
        ///</summary>
        public void Disconnect()
        {
            // User is null before the first Connect, so Signout is skipped then. For standard
            // events, removing a handler that was never added has no effect, so this method can
            // run on a client that never connected.
            User?.Signout();

            m_networkClient.ClientConnectionChanged -= m_networkClient_ClientConnectionChanged;
            m_networkClient.ClientStatusChanged -= m_networkClient_ClientStatusChanged;
            m_networkClient.ClientCriticalError -= m_networkClient_ClientCriticalError;
            m_networkClient.ClientDataRecieved -= m_networkClient_ClientDataRecieved;

            // Both queues are stopped before the socket is closed, so no queued event is processed
            // against a disconnected client.
            m_dataQueue.StopForce();
            m_voiceQueue.StopForce();
            m_networkClient.Disconnect();
        }
        /// <summary>
        /// Returns the field straight from the response. If the server replied with nothing, this
        /// is whatever a default-constructed LicenseResponse holds.
        /// </summary>
        public LicenseInfo LoadServerLicense()
        {
            LicenseRequest request = new LicenseRequest();
            LicenseResponse response = ExecuteSyncCommand<LicenseRequest, LicenseResponse>(request);
            return response.LicenseInfo;
        }
        /// <summary>
        /// Has the network client's status-change handler signature. It raises ClientConnected with
        /// a zero id, an empty host and a zero port; only the current Status carries information.
        /// </summary>
        public void ClientConnectedChanged(object sender, INetworkClientEventArgs args)
        {
            ClientConnected?.Invoke(this, new ConnectionEventArgs(0, "", 0, Status));
        }
        ///<summary>
        ///Returns Devices json array.
        ///</summary>
        ///
        /// <returns>Devices jsonarray.</returns>
        public string LoadDevices()
        {
            // Returns the server's device list as a raw JSON string, left for the caller to parse.
            DevicesRequest request = new DevicesRequest();
            DevicesResponse response = ExecuteSyncCommand<DevicesRequest, DevicesResponse>(request);
            return response.Json;
        }
        ///<summary>
        ///Returns Data info array.
        ///</summary>
        ///
        ///<param name="keys">List of keys to implement request.</param>
        ///
        /// <returns>Data response items.</returns>
        public List<DataResponseItem> LoadData2(List<KeySubscription2> keys)
        {
            // Sends every key subscription in one request and returns the server's item list as
            // received.
            var request = new DataRequest2(keys);
            DataResponse2 response = ExecuteSyncCommand<DataRequest2, DataResponse2>(request);
            return response.Response;
        }

        #endregion // API

        #region Monitoring

        /// <summary>
        /// Loads server configuration.
        /// </summary>
        /// <returns>Server configuration</returns>
        public ServerConfigurationResponse LoadConfiguration()
        {
            // The same request type serves get, save and discard; IsGet, Cfg and IsDiscard select
            // the operation.
            var request = new ServerConfigurationRequest
            {
                IsGet = true,
            };
            return ExecuteSyncCommand<ServerConfigurationRequest, ServerConfigurationResponse>(request);
        }

        /// <summary>
        /// Passes CancellationToken.None, so this call cannot be cancelled and fails only on server
        /// or transport errors.
        /// </summary>
        public async Task<ServerConfigurationResponse> LoadConfigurationAsync()
        {
            var request = new ServerConfigurationRequest
            {
                IsGet = true,
            };
            return await ExecuteCommandAsync<ServerConfigurationRequest, ServerConfigurationResponse>(request, CancellationToken.None);
        }

        /// <summary>
        /// Saves configuration on server
        /// </summary>
        public ServerConfigurationResponse SaveConfiguration(ConfigSystemTree cfg)
        {
            // IsGet false with Cfg set asks the server to store the given tree.
            var request = new ServerConfigurationRequest
            {
                IsGet = false,
                Cfg = cfg,
            };
            return ExecuteSyncCommand<ServerConfigurationRequest, ServerConfigurationResponse>(request);
        }

        /// <summary>
        /// Async form of SaveConfiguration; it cannot be cancelled because it passes
        /// CancellationToken.None.
        /// </summary>
        public async Task<ServerConfigurationResponse> SaveConfigurationAsync(ConfigSystemTree cfg)
        {
            var request = new ServerConfigurationRequest
            {
                IsGet = false,
                Cfg = cfg,
            };
            return await ExecuteCommandAsync<ServerConfigurationRequest, ServerConfigurationResponse>(request, CancellationToken.None);
        }

        /// <summary>
        /// Sends an empty apply request and returns the server's answer without checking it.
        /// </summary>
        public ApplyConfigResponse ApplyConfiguration()
        {
            var request = new ApplyConfigRequest();
            return ExecuteSyncCommand<ApplyConfigRequest, ApplyConfigResponse>(request);
        }

        public async Task<ApplyConfigResponse> ApplyConfigurationAsync()
        {
            var request = new ApplyConfigRequest();
            return await ExecuteCommandAsync<ApplyConfigRequest, ApplyConfigResponse>(request, CancellationToken.None);
        }

        /// <summary>
        /// Asks the server whether the configuration can be applied; the caller reads the verdict
        /// from the returned response.
        /// </summary>
        public CheckCanApplyConfigResponse CheckCanApplyConfiguration()
        {
            var request = new CheckCanApplyConfigRequest();
            return ExecuteSyncCommand<CheckCanApplyConfigRequest, CheckCanApplyConfigResponse>(request);
        }

        public async Task<CheckCanApplyConfigResponse> CheckCanApplyConfigurationAsync()
        {
            var request = new CheckCanApplyConfigRequest();
            return await ExecuteCommandAsync<CheckCanApplyConfigRequest, CheckCanApplyConfigResponse>(request, CancellationToken.None);
        }

        /// <summary>
        /// Only IsDiscard is set; no Cfg is sent.
        /// </summary>
        public ServerConfigurationResponse DiscardConfiguration()
        {
            var request = new ServerConfigurationRequest
            {
                IsDiscard = true,
            };
            return ExecuteSyncCommand<ServerConfigurationRequest, ServerConfigurationResponse>(request);
        }

        public async Task<ServerConfigurationResponse> DiscardConfigurationAsync()
        {
            var request = new ServerConfigurationRequest
            {
                IsDiscard = true,
            };
            return await ExecuteCommandAsync<ServerConfigurationRequest, ServerConfigurationResponse>(request, CancellationToken.None);
        }

        /// <summary>
        /// Returns the task without awaiting it, so any exception surfaces when the caller awaits
        /// the result.
        /// </summary>
        public Task<LockConfigResponse> LockConfiguration()
        {
            var request = new LockConfigRequest();
            return ExecuteCommandAsync<LockConfigRequest, LockConfigResponse>(request, CancellationToken.None);
        }

        /// <summary>
        /// Same pattern as LockConfiguration: the caller gets the task and observes errors by
        /// awaiting it.
        /// </summary>
        public Task<UnLockConfigResponse> UnlockConfiguration()
        {
            var request = new UnLockConfigRequest();
            return ExecuteCommandAsync<UnLockConfigRequest, UnLockConfigResponse>(request, CancellationToken.None);
        }

        #region TestConnection

        /// <summary>
        /// Sends one configuration node to the server for a connection test and returns the task
        /// uncancellable.
        /// </summary>
        public Task<TestConnectionResponse> TestConnection(ConfigBase config)
        {
            var request = new TestConnectionRequest
            {
                Config = config,
            };
            return ExecuteCommandAsync<TestConnectionRequest, TestConnectionResponse>(request, CancellationToken.None);
        }

        #endregion

        #endregion

        #region SlotAudioClient

        /// <summary>
        /// Asks the server to open an audio stream for one slot, identified by system id and
        /// optional site, peer and slot ids. It returns the server-side endpoint for audio: the
        /// address of the current server connection combined with the port the server allocated.
        /// SessionId stays 0 unless registration succeeds; it is the value UnregisterAudioClient
        /// needs later.
        /// </summary>
        public IPEndPoint RegisterAudioClient(IPEndPoint localEP, ProtocolType protocol, Guid systemId, uint? siteId, uint? peerId, byte? slotId, out uint SessionId)
        {
            SessionId = 0;

            var request = new RegisterSlotAudioClientRequest();
            request.LocalEP = localEP;
            request.SystemId = systemId;
            request.SiteId = siteId;
            request.PeerId = peerId;
            request.SlotId = slotId;
            request.Protocol = protocol;
            var response = ExecuteSyncCommand<RegisterSlotAudioClientRequest, RegisterSlotAudioClientResponse>(request);
            // register the audio connection
            if (response == null || !response.Success)
            {
                throw new Exception(response.ErrorText);
            }

            // A zero port is rejected because the returned endpoint would have no usable port.
            if (response.RemotePort == 0)
            {
                throw new Exception(Resources.exc_wrongPort);
            }
            SessionId = response.SessionID;
            // The host comes from the command connection and not from the response, so audio goes
            // to the same server address as the commands.
            return new IPEndPoint(m_networkClient.GetServerAddress().Address, response.RemotePort);
        }
        /// <summary>
        /// Same flow as the overload above, but it identifies the streams by a list of keys instead
        /// of system, site, peer and slot ids.
        /// </summary>
        public IPEndPoint RegisterAudioClient(IPEndPoint localEP, ProtocolType protocol, List<WatchKey>keys, out uint SessionId)
        {
            SessionId = 0;

            var request = new RegisterSlotAudioClientRequest();
            request.LocalEP = localEP;
            request.Keys=keys;
            request.Protocol = protocol;
            var response = ExecuteSyncCommand<RegisterSlotAudioClientRequest, RegisterSlotAudioClientResponse>(request);
            // register the audio connection
            if (response == null || !response.Success)
            {
                throw new Exception(response.ErrorText);
            }

            if (response.RemotePort == 0)
            {
                throw new Exception(Resources.exc_wrongPort);
            }
            SessionId = response.SessionID;
            return new IPEndPoint(m_networkClient.GetServerAddress().Address, response.RemotePort);
        }
        /// <summary>
        /// Throws with the server's error text when the server reports Success false.
        /// </summary>
        public void UnregisterAudioClient(IPEndPoint localEP, uint sessionId)
        {
            var request = new UnregisterSlotAudioClientRequest();
            request.SessionID = sessionId;
            var response = ExecuteSyncCommand<UnregisterSlotAudioClientRequest, UnregisterSlotAudioClientResponse>(request);
            if (response == null || !response.Success)
            {
                throw new Exception(response.ErrorText);
            }
        }
        #endregion //SlotAUdioClient

        #region Authorisation
        #region Users

        /// <summary>
        /// Returns the server's user list as received.
        /// </summary>
        public IEnumerable<UserDto> LoadUsers()
        {
            var request = new GetUsersRequest();
            var response = ExecuteSyncCommand<GetUsersRequest, GetUsersResponse>(request);
            return response.Users;
        }

        #endregion

        #region Account

        public IEnumerable<Account> LoadAccounts()
        {
            var request = new GetAccountsRequest();
            var response = ExecuteSyncCommand<GetAccountsRequest, GetAccountsResponse>(request);
            return response.Accounts;
        }

        /// <summary>
        /// With AccountUpdateOptions.None nothing is sent and no round trip is made. The response
        /// is not checked, unlike in CreateAccount.
        /// </summary>
        public void UpdateAccount(Account acc, AccountUpdateOptions options)
        {
            if (options != AccountUpdateOptions.None)
            {
                var request = new AccountEditRequest(acc, options);
                ExecuteSyncCommand<AccountEditRequest, AccountEditResponse>(request);
            }
        }

        /// <summary>
        /// Sets SendNewPass on the caller's own account object before sending, so that instance is
        /// changed. A failure throws InvalidOperationException with the server's error text.
        /// </summary>
        public void CreateAccount(Account acc)
        {
            acc.SendNewPass = true;
            var request = new AccountAddRequest(acc);
            var response = ExecuteSyncCommand<AccountAddRequest, AccountAddResponse>(request);
            if (!response.Success)
            {
                throw new InvalidOperationException(response.ErrorText);
            }
        }
        #endregion

        #region Ban

        /// <summary>
        /// Throws InvalidOperationException with the server's text when Success is false.
        /// </summary>
        public void BanAccount(Ban ban, Account target)
        {
            var request = new BanAccountRequest(ban, target);
            var response = ExecuteSyncCommand<BanAccountRequest, BanAccountResponse>(request);
            if (!response.Success)
            {
                throw new InvalidOperationException(response.ErrorText);
            }
        }

        /// <summary>
        /// Sends the source account, target account, reason and timestamp to the server as given; a
        /// failure throws InvalidOperationException.
        /// </summary>
        public void UnbanAccount(Account source, Account target, string reason, DateTimeEx timestamp)
        {
            var request = new RemoveBanRequest(source, target, reason, timestamp);
            var response = ExecuteSyncCommand<RemoveBanRequest, RemoveBanResponse>(request);
            if (!response.Success)
            {
                throw new InvalidOperationException(response.ErrorText);
            }
        }

        #endregion

        #endregion


        #region Notifications

        /// <summary>
        /// Returns the response's Records list as received.
        /// </summary>
        public List<EmailGroup> LoadEmailGroups()
        {
            var request = new EmailGroupLoadRequest();
            var response = ExecuteSyncCommand<EmailGroupLoadRequest, EmailGroupLoadResponse>(request);
            return response.Records;
        }
        #endregion

        #region Presets

        /// <summary>
        /// Returns the presets exactly as the response holds them.
        /// </summary>
        public List<Preset> LoadPresets()
        {
            var request = new PresetLoadRequest();
            var response = ExecuteSyncCommand<PresetLoadRequest, PresetLoadResponse>(request);
            return response.Records;
        }
        #endregion

        #region SLA

        /// <summary>
        /// Returns the SLA records from the response without filtering.
        /// </summary>
        public List<SlaRecord> LoadSLA()
        {
            var request = new SLALoadRequest();
            var response = ExecuteSyncCommand<SLALoadRequest, SLALoadResponse>(request);
            return response.Records;
        }
        #endregion

        #region Client Setting

        /// <summary>
        /// Returns the number of devices the server reports as affected. A failure throws
        /// InvalidOperationException.
        /// </summary>
        public int ForgetAllDevices(Account profile)
        {
            var request = new ForgetAllDevicesRequest(profile);
            var response = ExecuteSyncCommand<ForgetAllDevicesRequest, ForgetAllDevicesResponse>(request);
            if (!response.Success)
            {
                throw new InvalidOperationException(response.ErrorText);
            }
            return response.AffectedDevices;
        }
        #endregion

        #region RangeSets
        /// <summary>
        /// Returns the range set the server holds.
        /// </summary>
        public RangeSet LoadPnRangeSet()
        {
            var request = new LoadPnRangeSetRequest();
            var response = ExecuteSyncCommand<LoadPnRangeSetRequest, LoadPnRangeSetResponse>(request);
            return response.RangeSet;
        }

        public RangeSet LoadRssiRangeSet()
        {
            var request = new LoadRssiRangeSetRequest();
            var response = ExecuteSyncCommand<LoadRssiRangeSetRequest, LoadRssiRangeSetResponse>(request);
            return response.RangeSet;
        }

        /// <summary>
        /// The response is not inspected, so a rejection shows up here only if the server answers
        /// with SYNC_ERROR, which ExecuteSyncCommand throws.
        /// </summary>
        public void SetPnRangeSet(RangeSet pn)
        {
            var request = new SetPnRangeSetRequest(pn);
            ExecuteSyncCommand<SetPnRangeSetRequest, SetPnRangeSetResponse>(request);
        }

        /// <summary>
        /// Same as SetPnRangeSet: the response is ignored, and only a SYNC_ERROR raises an
        /// exception.
        /// </summary>
        public void SetRssiRangeSet(RangeSet rssi)
        {
            var request = new SetRssiRangeSetRequest(rssi);
            ExecuteSyncCommand<SetRssiRangeSetRequest, SetRssiRangeSetResponse>(request);
        }
        #endregion

        #region Aliasing

        /// <summary>
        /// Returns the tag list from the response unchanged.
        /// </summary>
        public List<RadioTag> LoadRadioTags()
        {
            LoadRadioTagsRequest request = new LoadRadioTagsRequest();
            LoadRadioTagsResponse response = ExecuteSyncCommand<LoadRadioTagsRequest, LoadRadioTagsResponse>(request);
            return response.Tags;
        }
        public List<RadioAlias> LoadRadioAliases()
        {
            LoadRadioAliasesRequest request = new LoadRadioAliasesRequest();
            LoadRadioAliasesResponse response = ExecuteSyncCommand<LoadRadioAliasesRequest, LoadRadioAliasesResponse>(request);
            return response.Aliases;
        }

        public List<GroupAlias> LoadGroupAliases()
        {
            LoadGroupAliasesRequest request = new LoadGroupAliasesRequest();
            LoadGroupAliasesResponse response = ExecuteSyncCommand<LoadGroupAliasesRequest, LoadGroupAliasesResponse>(request);
            return response.Aliases;
        }

        /// <summary>
        /// Additions or updates and removals go in one request; removals are identified by integer
        /// ids. The response is ignored.
        /// </summary>
        public void UpdateRadioTags(List<RadioTag> addOrUpdate, List<int> remove)
        {
            UpdateTagsRequest request = new UpdateTagsRequest(addOrUpdate, remove);
            ExecuteSyncCommand<UpdateTagsRequest, UpdateTagsResponse>(request);
        }
        /// <summary>
        /// Same single-request pattern as UpdateRadioTags, for radio aliases.
        /// </summary>
        public void UpdateRadioAliases(List<RadioAlias> addOrUpdate, List<int> remove)
        {
            UpdateRadioAliasesRequest request = new UpdateRadioAliasesRequest(addOrUpdate, remove);
            ExecuteSyncCommand<UpdateRadioAliasesRequest, UpdateRadioAliasesResponse>(request);
        }

        /// <summary>
        /// Same single-request pattern, for group aliases.
        /// </summary>
        public void UpdateGroupAliases(List<GroupAlias> addOrUpdate, List<int> remove)
        {
            UpdateGroupAliasesRequest request = new UpdateGroupAliasesRequest(addOrUpdate, remove);
            ExecuteSyncCommand<UpdateGroupAliasesRequest, UpdateGroupAliasesResponse>(request);
        }
        #endregion

        /// <summary>
        /// Returns the incident records from the response as received.
        /// </summary>
        public List<IncidentRecord> LoadIncidents()
        {
            var request = new IncidentRecordsRequest();
            var response = ExecuteSyncCommand<IncidentRecordsRequest, IncidentRecordsResponse>(request);
            return response.Records;
        }

        #region Subscribical

        /// <summary>
        /// unsubscribe false subscribes and true unsubscribes. ct can stop the wait for the reply,
        /// but it cannot stop a send that has already started.
        /// </summary>
        public Task<SubscribeDashboardResponse> ChangeDashboardSubscription(WatchKey system, bool unsubscribe, CancellationToken ct)
        {
            var request = new SubscribeDashboardRequest(system, unsubscribe);
            return ExecuteCommandAsync<SubscribeDashboardRequest, SubscribeDashboardResponse>(request, ct);
        }

        /// <summary>
        /// Sends a subscribe request again for the same system to ask for its dashboard data once
        /// more.
        /// </summary>
        public Task<SubscribeDashboardResponse> ReloadDashboardData(WatchKey system, CancellationToken ct)
        {
            var request = new SubscribeDashboardRequest(system, false);
            return ExecuteCommandAsync<SubscribeDashboardRequest, SubscribeDashboardResponse>(request, ct);
        }

        /// <summary>
        /// Live-data counterpart of ChangeDashboardSubscription, with the same token behaviour.
        /// </summary>
        public Task<SubscribeDashboardLiveDataResponse> ChangeDashboardLiveDataSubscription(WatchKey system, bool unsubscribe, CancellationToken ct)
        {
            var request = new SubscribeDashboardLiveDataRequest(system, unsubscribe);
            return ExecuteCommandAsync<SubscribeDashboardLiveDataRequest, SubscribeDashboardLiveDataResponse>(request, ct);
        }

        #endregion

        #region Events
        /// <summary>
        /// The payload is an Int32 count followed by that many records. All records are read even
        /// when nobody listens, and an empty bunch raises nothing. Records are sorted by Start
        /// before the event fires; OrderBy is stable, so records with equal Start keep the order
        /// they arrived in.
        /// </summary>
        void onSystemMessageBunchReceived(BinaryReader reader)
        {
            List<LogRecord> list = new List<LogRecord>();
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                list.Add(new LogRecord(reader));
            }
            if (list.Count > 0 && SystemMessageBunchReceived != null)
            {
                SystemMessageBunchReceived(this, new SystemMessageBunchEventArgs(list.OrderBy(x => x.Start).ToList()));
            }
        }

        /// <summary>
        /// The RadioStatusBunch constructor reads the payload only when a subscriber exists,
        /// because the null-conditional invoke skips evaluating the arguments.
        /// </summary>
        private void onRdacRssiReceived(BinaryReader reader)
        {
            RssiReadingsReceived?.Invoke(this, new RadioStatusBunch(reader));
        }

        /// <summary>
        /// As with the other handlers, the event args are built from the reader only when the event
        /// has subscribers.
        /// </summary>
        private void onUsersChanged(BinaryReader reader)
        {
            UsersChanged?.Invoke(this, new UsersChangedEventArgs(reader));
        }

        private void onUserChanged(BinaryReader reader)
        {
            UserChanged?.Invoke(this, new UserChangedEventArgs(reader));
        }

        private void onAccountsChanged(BinaryReader reader)
        {
            AccountsChanged?.Invoke(this, new AccountsChangedEventArgs(reader));
        }

        private void onAccountBanned(BinaryReader reader)
        {
            AccountBanned?.Invoke(this, new AccountBannedEventArgs(reader));
        }

        private void onRemoteStationMessageReceived(BinaryReader reader)
        {
            // A remote station message carries a single LogRecord and is wrapped in
            // SystemMessageEventArgs.
            RemoteStationMessageReceived?.Invoke(this, new SystemMessageEventArgs(new LogRecord(reader)));
        }


        /// <summary>
        /// Added and changed incidents share the same event args type and payload layout.
        /// </summary>
        private void OnIncedentIMAdded(BinaryReader reader)
        {
            IncidentImAdded?.Invoke(this, new IncidentChangedEventArgs(reader));
        }

        private void OnIncedentIMChanged(BinaryReader reader)
        {
            IncidentImChanged?.Invoke(this, new IncidentChangedEventArgs(reader));
        }

        /// <summary>
        /// Raised when the server reports a change to its detection rules; the payload is read into
        /// DetectionRuleChangedEventArgs.
        /// </summary>
        private void OnDetectedRuleChanged(BinaryReader reader)
        {
            IMDetectionRuleChanged?.Invoke(this, new DetectionRuleChangedEventArgs(reader));
        }

        /// <summary>
        /// Only notifications addressed to the signed-in account's login are handled; others are
        /// dropped without raising the event. For a matching notification, it is marked as sent and
        /// no longer new, and the edit goes to the server through ExecuteAsyncCommand with an empty
        /// callback, so Process does not wait for it. ConsoleNotificationAdded then fires with the
        /// already-updated notification.
        /// </summary>
        private void OnConsoleNotificationAdded(BinaryReader reader)
        {
            var e = new ConsoleNotificationAddedEventArgs(reader);

            // update status
            if (User.Account.Login == e.Notification.UserLogin)
            {

                e.Notification.SuccessfulSending = true;
                e.Notification.IsNew = false;
                var req = new NotificationRecordEditRequest(e.Notification);
                ExecuteAsyncCommand<NotificationRecordEditRequest, NotificationRecordEditResponse>(req, (request, response) => { });
                ConsoleNotificationAdded?.Invoke(this, e);
            }
        }
        private void OnRadioTagsChanged(BinaryReader reader)
        {
            RadioTagsChanged?.Invoke(this, new RadioTagsChangedEventArgs(reader));
        }

        private void OnServerStatusEvent(BinaryReader reader)
        {
            ServerStatusEventReceived?.Invoke(this, new ServerStatusEvent(reader));
        }

        /// <summary>
        /// The payload has the layout of a SubscribeDashboardResponse; subscribers receive the
        /// system key and the data slice as a tuple.
        /// </summary>
        private void OnDashboardData(BinaryReader reader)
        {
            SubscribeDashboardResponse data = new SubscribeDashboardResponse(reader);
            DashboardDataReceived?.Invoke(this, (data.System, data.Data));
        }
        /// <summary>
        /// Same as OnDashboardData, using the live-data response layout.
        /// </summary>
        private void OnDashboardLiveData(BinaryReader reader)
        {
            SubscribeDashboardLiveDataResponse data = new SubscribeDashboardLiveDataResponse(reader);
            DashboardLiveDataReceived?.Invoke(this, (data.System, data.Data));
        }
        #region RangeSets
        /// <summary>
        /// The payload is a full RangeSet, which is passed to subscribers as the new PN ranges.
        /// </summary>
        private void OnPnRangesChanged(BinaryReader reader)
        {
            PnRangesChanged?.Invoke(this, new RangeSet(reader));
        }

        /// <summary>
        /// Reads the same RangeSet layout as OnPnRangesChanged, but raises RssiRangesChanged
        /// instead.
        /// </summary>
        private void OnRssiRangesChanged(BinaryReader reader)
        {
            RssiRangesChanged?.Invoke(this, new RangeSet(reader));
        }
        #endregion



        #endregion

        #region == Privates ==============================================

        /// <summary>
        /// Only logs: the message at Error level, and the exception message at Debug level when
        /// present. The connection is not closed here.
        /// </summary>
        void m_networkClient_ClientCriticalError(object sender, CriticalErrorEventArgs e)
        {
            m_logger.WriteLog(LogSeverity.Error, e.Message);
            if (!string.IsNullOrWhiteSpace(e.Exception?.Message))
            {
                m_logger.WriteLog(LogSeverity.Debug, e.Exception.Message);
            }
        }
        /// <summary>
        /// A command counts as voice only when every bit of CG_TYPE_VOICE is set in its code.
        /// Enqueuing keeps this network callback short and leaves parsing to Process.
        /// </summary>
        void m_networkClient_ClientDataRecieved(object sender, DataRecievedEventArgs args)
        {
            if ((args.Command.Command & CommandEnum.CG_TYPE_VOICE) == CommandEnum.CG_TYPE_VOICE)
            {
                m_voiceQueue.EnqueueItem(args.Command);
                return;
            }
            m_dataQueue.EnqueueItem(args.Command);
        }
        /// <summary>
        /// Re-raised with a new args object copied field by field, so subscribers see this Client
        /// as the sender.
        /// </summary>
        void m_networkClient_ClientConnectionChanged(object sender, ConnectionEventArgs args)
        {
            ConnectionChanged?.Invoke(this, new ConnectionEventArgs(args.ClientId, args.HostName, args.Port, args.Status));
        }
        /// <summary>
        /// Status changes go out through the same ConnectionChanged event, with a zero id, an empty
        /// host and port 0.
        /// </summary>
        void m_networkClient_ClientStatusChanged(object sender, INetworkClientEventArgs args)
        {
            ConnectionChanged?.Invoke(this, new ConnectionEventArgs(0, "", 0, args.Client.Status));
        }
        #endregion

        #region == IAQueueItemProcessor =================================


        public void Enqueue(NetworkCommand item)
        {
        }

        /// <summary>
        /// Rejects any command whose group bits under CG_MASK differ from the monitor group, and
        /// logs an error. Event codes with no case below are ignored silently. Exceptions from
        /// payload parsing or from event subscribers are logged and not passed on to the queue.
        /// </summary>
        public void Process(NetworkCommand item)
        {
            if ((item.Command & CommandEnum.CG_MASK) != CommandEnum.CG_TCP_COMMAND_MONITOR)
            {
                m_logger.WriteLog(LogSeverity.Error, "Command not from MonitoringServer");
                return;
            }
            BinaryReader reader = null;
            try
            {
                // The reader wraps a MemoryStream over item.Data, so disposing the reader also
                // disposes the stream.
                using (reader = new BinaryReader(new MemoryStream(item.Data)))
                {
                    switch (item.Command)
                    {
                        case CommandEnum.EVENT_SYSTEM_MESSAGE_BUNCH:
                            onSystemMessageBunchReceived(reader);
                            break;
                        case CommandEnum.EVENT_DIAG_RADIO_STATUS:
                            onRdacRssiReceived(reader);
                            break;
                        case CommandEnum.EVENT_USERS_CHANGED:
                            onUsersChanged(reader);
                            break;
                        case CommandEnum.EVENT_USER_CHANGED:
                            onUserChanged(reader);
                            break;
                        case CommandEnum.EVENT_ACCOUNTS_CHANGED:
                            onAccountsChanged(reader);
                            break;
                        case CommandEnum.EVENT_ACCOUNT_BANNED:
                            onAccountBanned(reader);
                            break;
                        case CommandEnum.EVENT_REMOTE_MESSAGE:
                            onRemoteStationMessageReceived(reader);
                            break;
                        case CommandEnum.EVENT_INCIDENT_ADDED:
                            OnIncedentIMAdded(reader);
                            break;
                        case CommandEnum.EVENT_INCIDENT_CHANGED:
                            OnIncedentIMChanged(reader);
                            break;
                        case CommandEnum.EVENT_IM_DETECTION_CHANGED:
                            OnDetectedRuleChanged(reader);
                            break;
                        case CommandEnum.EVENT_SERVER_STATUS_CHANGED:
                            OnServerStatusEvent(reader);
                            break;
                        case CommandEnum.EVENT_DASHBOARD_DATA:
                            OnDashboardData(reader);
                            break;
                        case CommandEnum.EVENT_DASHBOARD_LIVE_DATA:
                            OnDashboardLiveData(reader);
                            break;
                        case CommandEnum.EVENT_PN_CHANGED:
                            OnPnRangesChanged(reader);
                            break;
                        case CommandEnum.EVENT_RSSI_CHANGED:
                            OnRssiRangesChanged(reader);
                            break;
                        case CommandEnum.EVENT_CONSOLE_NOTIFICATION_ADDED:
                            OnConsoleNotificationAdded(reader);
                            break;
                        case CommandEnum.EVENT_MONITORING_RADIO_TAG_CHANGED:
                            OnRadioTagsChanged(reader);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                m_logger.WriteLog(ex);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }
        #endregion
    }
}
