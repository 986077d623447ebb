/*
 * Creates named connection objects that wrap one Client and expose its account, user and device
 * services, range sets, radio tags and aliases as tasks run off the calling thread. Connect and
 * Disconnect drive a shared StateInfo through Connecting/Connected and Disconnecting/Disconnected,
 * raising StateChanged after each change. The client's own connection events keep that state
 * current between calls, and the hierarchy load returns an empty node unless the state is
 * Connected. The range, tag and alias wrappers log failures and return empty results or nothing,
 * LoadData2 returns an empty list without logging, and Connect and LoadHierarchy rethrow.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel.Description;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using GALVETIX.Logger;
using GALVETIX.Shared.Network;
using GALVETIX.Shared.Network.Client;
using GALVETIX.Watch.Materials.Infrastructure;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Auth;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Aliasing;
using GALVETIX.Watch.Objects.Commands.Devices;
using GALVETIX.Watch.Objects.Config.Ranges;
using GALVETIX.Watch.Objects.Rest;
using GALVETIX.Watch.Objects.Rest.Converters;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.UI.WPF.Network.Services.UserManagement;
using Newtonsoft.Json;
using ConnectionStatus = GALVETIX.Watch.Objects.Rest.Data.Parts.ConnectionStatus;
using Convert = GALVETIX.Watch.Objects.Rest.Data.Parts.Convert;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch {
    public class ServerWatchCommFactory : IServerWatchFactory {
        /// <summary>
        /// Each call builds a new ServerWatchComm with its own Client and services; nothing is
        /// shared between instances.
        /// </summary>
        public IServerWatchComm Create(String name) => new ServerWatchComm(name);

        private sealed class ServerWatchComm : IServerWatchComm {
            #region Fields

            /// <summary>
            /// The device from the latest Connect call that got past the blank-login and
            /// already-Connected checks.
            /// </summary>
            private Device m_clientDevice;
            private readonly Client m_client;
            /// Accounting on server
            private readonly AccountService m_accountService;
            private readonly UsersService m_usersService;
            /// Devices state
            private readonly DeviceService m_deviceService;
            /// <summary>
            /// Mutated in place by Connect (host, port, user); until then it holds the NA
            /// placeholders and port 0 set in the constructor.
            /// </summary>
            private ServerInfo m_serverInfo;

            #endregion

            #region Properties

            /// <summary>
            /// One StateInfo instance is reused throughout, so every StateChanged handler receives
            /// this same object, not a snapshot.
            /// </summary>
            public StateInfo State { get; } = new StateInfo();
            #endregion

            #region C-tor

            public ServerWatchComm(String name) {
                State.Name = name;
                State.ClientStatus = ConnectionStatus.Disconnected;
                // All three services below get this same client, so they share its connection and
                // its state.
                m_client = new Client( new TcpNetworkClient(new NetworkCrypter()), Settings.Logger );
                m_serverInfo = new ServerInfo(Resources.NA, 0, Resources.NA);
                m_accountService = new AccountService(m_client);
                m_usersService = new UsersService(m_client);
                m_deviceService = new DeviceService(m_client);
            }

            #endregion

            public Client Client
            {
                get { return m_client; }
            }

            public ServerInfo Info
            {
                get { return m_serverInfo; }
            }

            public IAccountService AccountService
            {
                get { return m_accountService;}
            }

             public IUsersService UsersService
            {
                get { return m_usersService;}
            }

             public IDeviceService DeviceService
            {
                get { return m_deviceService; }
            }

            #region IServerWatchComm

            public event EventHandler<EventArgs<StateInfo>> StateChanged;
            /// <summary>
            /// Runs on whatever thread changed the state: the caller or the awaiting context in
            /// Connect and Disconnect, or the client's thread through client_ConnectionChanged.
            /// </summary>
            private void OnStateChanged() {
                StateChanged?.Invoke(this, new EventArgs<StateInfo>(State));
            }

            /// <summary>
            /// Throws before any state change when the login is blank; a second call while Connected
            /// returns without reconnecting or updating server info.
            /// </summary>
            public async Task Connect(NetworkConnectionParam cp, String login, String password, Device clientDevice) {
                if (String.IsNullOrWhiteSpace(login)) {
                    throw new Exception(Resources.AttentionRequired);
                }

                // Only Connected returns early; Connecting, Unavailable and Disconnected all go on
                // to a new connect attempt.
                if (State.ClientStatus == ConnectionStatus.Connected) return;

                m_serverInfo.HostName = cp.HostName;
                m_serverInfo.Port = cp.Port;
                m_serverInfo.User = login;
                m_clientDevice = clientDevice;

                // Connecting is published before the blocking connect runs, so listeners can show
                // progress.
                State.ClientStatus = ConnectionStatus.Connecting;
                OnStateChanged();

                try {
                    // The blocking connect runs on the thread pool, and the handlers are attached
                    // only after it returns without throwing.
                    await Task.Run(() => {
                        m_client.Connect(cp, login, password, clientDevice);
                        // Removing before adding keeps one subscription per handler when Connect
                        // is called again after a disconnect or a lost connection.
                        m_client.ConnectionChanged -= client_ConnectionChanged;
                        m_client.ConnectionChanged += client_ConnectionChanged;
                        m_client.PnRangesChanged -= ClientOnPnRangesChanged;
                        m_client.PnRangesChanged += ClientOnPnRangesChanged;
                        m_client.RssiRangesChanged -= ClientOnRssiRangesChanged;
                        m_client.RssiRangesChanged += ClientOnRssiRangesChanged;
                    });
                    // Runs on the awaiting context after the connect task, and only when it did
                    // not throw; Connected is set only after this call succeeds.
                    m_client.SendReadyForEvents();
                    State.ClientStatus = ConnectionStatus.Connected;
                    State.Message = "";
                    OnStateChanged();
                } catch (OperationCanceledException) {
                    State.ClientStatus = ConnectionStatus.Disconnected;
                    State.Message = "";
                    OnStateChanged();
                } catch (Exception ex) {
                    State.ClientStatus = ConnectionStatus.Disconnected;
                    State.Message = ex.GetBaseException().Message;
                    OnStateChanged();
                    throw;
                }

            }

            public async Task Disconnect() {
                // Only Disconnected returns early, so an Unavailable or Connecting state still
                // goes through the disconnect.
                if (State.ClientStatus == ConnectionStatus.Disconnected) return;

                State.ClientStatus = ConnectionStatus.Disconnecting;
                OnStateChanged();

                try {
                    await Task.Run(() => {
                        // Handlers are detached before the disconnect, so the client's own status
                        // change during Disconnect does not overwrite Disconnecting.
                        m_client.ConnectionChanged -= client_ConnectionChanged;
                        m_client.PnRangesChanged -= ClientOnPnRangesChanged;
                        m_client.RssiRangesChanged -= ClientOnRssiRangesChanged;
                        m_client.Disconnect();
                    });
                    // The Stopped message marks a completed disconnect; both failure branches
                    // leave the message empty.
                    State.ClientStatus = ConnectionStatus.Disconnected;
                    State.Message = Resources.Stopped;
                    OnStateChanged();
                } catch (OperationCanceledException) {
                    State.ClientStatus = ConnectionStatus.Disconnected;
                    State.Message = "";
                    OnStateChanged();
                } catch {
                    State.ClientStatus = ConnectionStatus.Disconnected;
                    State.Message = "";
                    OnStateChanged();
                }
            }


            public async Task<DtoNode<IData>> LoadHierarchy(CancellationToken ct) {
                try {
                    // The method group binds to the private parameterless LoadHierarchy; the token
                    // can cancel the task only before it starts, and the server call itself does
                    // not observe it.
                    return await Task.Run(LoadHierarchy, ct);
                } catch (Exception ex) {
                    // Logged at Debug level with the server info, then rethrown, so callers see
                    // the failure.
                    Settings.Logger.WriteLog(LogSeverity.Debug, "TREE_DEBUG " + String.Format("Failed invoke /Devices on {0}", m_serverInfo) + ex.Message);
                    throw;
                }
            }

            public async Task<List<DataResponseItem>> LoadData2(List<KeySubscription2> keys, CancellationToken ct) {
                try {
                    return await Task.Run(() => LoadData2(keys), ct);
                }catch {
                    return new List<DataResponseItem>();
                }
            }

            public async Task<RangeSet> LoadPnRanges(CancellationToken ct) {
                try {
                    return await Task.Run(() => m_client.LoadPnRangeSet(), ct);
                }catch(Exception ex) {
                    Settings.Logger.WriteLog(ex);
                    return new RangeSet();
                }
            }

            public async Task<RangeSet> LoadRssiRanges(CancellationToken ct) {
                try {
                    return await Task.Run(() => m_client.LoadRssiRangeSet(), ct);
                }catch(Exception ex) {
                    Settings.Logger.WriteLog(ex);
                    return new RangeSet();
                }
            }

            public async Task SetPnRanges(RangeSet pn, CancellationToken ct) {
                try {
                    // Write failures are only logged, and the returned task completes normally;
                    // the other set and update wrappers behave the same way.
                    await Task.Run(() => m_client.SetPnRangeSet(pn), ct);
                } catch (Exception ex) {
                    Settings.Logger.WriteLog(ex);
                }
            }

            public async Task SetRssiRanges(RangeSet rssi, CancellationToken ct) {
                try {
                    await Task.Run(() => m_client.SetRssiRangeSet(rssi), ct);
                } catch (Exception ex) {
                    Settings.Logger.WriteLog(ex);
                }
            }

            public async Task<List<RadioTag>> LoadRadioTags(CancellationToken ct) {
                try {
                    return await Task.Run(() => m_client.LoadRadioTags(), ct);
                }catch(Exception ex) {
                    Settings.Logger.WriteLog(ex);
                    return new List<RadioTag>();
                }
            }

            public async Task<List<RadioAlias>> LoadRadioAliases(CancellationToken ct) {
                try {
                    return await Task.Run(() => m_client.LoadRadioAliases(), ct);
                }catch(Exception ex) {
                    Settings.Logger.WriteLog(ex);
                    return new List<RadioAlias>();
                }
            }

            public async Task<List<GroupAlias>> LoadGroupAliases(CancellationToken ct) {
                try {
                    return await Task.Run(() => m_client.LoadGroupAliases(), ct);
                }catch(Exception ex) {
                    Settings.Logger.WriteLog(ex);
                    return new List<GroupAlias>();
                }
            }

            public async Task UpdateRadioTags(List<RadioTag> update, List<int> remove, CancellationToken ct) {
                try {
                    // The update and removal lists go to the client as given, in a single call.
                    await Task.Run(() => m_client.UpdateRadioTags(update, remove), ct);
                } catch (Exception ex) {
                    Settings.Logger.WriteLog(ex);
                }
            }

            public async Task UpdateRadioAliases(List<RadioAlias> update, List<int> remove, CancellationToken ct) {
                try {
                    await Task.Run(() => m_client.UpdateRadioAliases(update, remove), ct);
                } catch (Exception ex) {
                    Settings.Logger.WriteLog(ex);
                }
            }

            public async Task UpdateGroupAliases(List<GroupAlias> update, List<int> remove, CancellationToken ct) {
                try {
                    await Task.Run(() => m_client.UpdateGroupAliases(update, remove), ct);
                } catch (Exception ex) {
                    Settings.Logger.WriteLog(ex);
                }
            }

            /// <summary>
            /// Выполнить команду
            /// </summary>
            /// <param name="request">Запрос</param>
            /// <typeparam name="R">Тип запроса</typeparam>
            /// <typeparam name="V">Тип ответа</typeparam>
            public Task<V> ExecuteAsync<R, V>(R request)
                where R : RequestBase
                where V : ResponseBase, new() {

                // Turns the callback-based command call into a Task that completes when the
                // callback delivers the response.
                var tcs = new TaskCompletionSource<V>();


                try {
                    // The callback's first argument is ignored, and only the response completes
                    // the task; TrySet* lets whichever completion comes first win.
                    m_client.ExecuteAsyncCommand<R, V>(request, (r, v) => tcs.TrySetResult(v));
                } catch (OperationCanceledException) {
                    tcs.TrySetCanceled();
                } catch (Exception ex) {
                    // Exceptions thrown synchronously by the call fault the returned task with the
                    // innermost exception instead of escaping ExecuteAsync.
                    tcs.TrySetException(ex.GetBaseException());
                }

                return tcs.Task;
            }

            public event EventHandler<EventArgs<RangeSet>> PnRangesChanged;
            private void OnPnRangesChanged(RangeSet @new) {
                PnRangesChanged?.Invoke(this, new EventArgs<RangeSet>(@new));
            }

            public event EventHandler<EventArgs<RangeSet>> RssiRangesChanged;
            private void OnRssiRangesChanged(RangeSet @new) {
                RssiRangesChanged?.Invoke(this, new EventArgs<RangeSet>(@new));
            }
            #endregion

            #region Private methods

            /// <summary>
            /// Mirrors status changes reported by the client; runs on whatever thread the client
            /// raises the event from. Disconnect detaches this handler first, so a Disconnected
            /// seen here is a lost connection: Unavailable, which the server object reconnects.
            /// </summary>
            private void client_ConnectionChanged(Object sender, ConnectionEventArgs e) {
                // For example, a client report of Disconnected becomes Unavailable; every other
                // status goes through Convert.To.
                State.ClientStatus = e.Status == ClientStatus.Disconnected ? ConnectionStatus.Unavailable : Convert.To(e.Status);
                OnStateChanged();
            }

            /// <summary>
            /// Range events from the client are re-raised with this object as the sender instead of
            /// the client.
            /// </summary>
            private void ClientOnPnRangesChanged(object sender, RangeSet e) {
                OnPnRangesChanged(e);
            }

            private void ClientOnRssiRangesChanged(object sender, RangeSet e) {
                OnRssiRangesChanged(e);
            }

            /// <summary>
            /// When not Connected, this returns an empty node with null data instead of querying the
            /// server.
            /// </summary>
            private DtoNode<IData> LoadHierarchy() {
                // When Connected, the JSON from LoadDevices is deserialized with the
                // Converters.Read settings into a tree of IData nodes.
                return State.ClientStatus != ConnectionStatus.Connected
                    ? new DtoNode<IData>(null)
                    : JsonConvert.DeserializeObject<DtoNode<IData>>(m_client.LoadDevices(), Watch.Objects.Rest.Converters.Converters.Read);
            }

            private List<DataResponseItem> LoadData2(List<KeySubscription2> keys) {
                return m_client.LoadData2(keys);
            }

            private static IDeviceMapService GetWatchService(String hostname, Int32 port) {
                // Builds a WCF channel over WebHttpBinding to the host on HTTP port 80, with
                // buffer, message and pool limits raised to Int32.MaxValue so large responses are
                // not cut off by the default quotas.
                var factory = new ChannelFactory<IDeviceMapService>(new WebHttpBinding {
                    MaxBufferSize = Int32.MaxValue,
                    MaxReceivedMessageSize = Int32.MaxValue,
                    MaxBufferPoolSize = Int32.MaxValue
                }, "http://" + hostname + ":80");

                // WebHttpBehavior makes the channel issue REST-style HTTP calls as declared by the
                // contract's attributes.
                factory.Endpoint.Behaviors.Add(new WebHttpBehavior());
                return factory.CreateChannel();
            }
            #endregion
        }
    }
}
