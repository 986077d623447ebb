/*
 * Wraps one monitored server for the UI. It connects through an IServerWatchComm, hooks the
 * client's events, loads the server's object hierarchy and pushes it into the monitoring network,
 * then turns connection status changes into view states and disconnect notifications. Connect,
 * Disconnect and the hierarchy refresh in TestAlive share one single-slot semaphore. In Connect
 * the slot is released inside the UI-thread continuation that loads the license and updates the
 * hierarchy, or right away if connecting fails. DisconnectInternal unhooks the same seven handlers
 * Connect attaches, so repeated connects do not stack them. Server status events are tracked by id
 * as client tasks until a result arrives.
 */
using DevExpress.Mvvm;
using GALVETIX.Common.WPF.Framework.Mediator;
using GALVETIX.Controls.ClientTasks;
using GALVETIX.License;
using GALVETIX.Shared.Network;
using GALVETIX.Time;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Auth;
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Aliasing;
using GALVETIX.Watch.Objects.Commands.Health;
using GALVETIX.Watch.Objects.Commands.Notifications;
using GALVETIX.Watch.Objects.Config.Ranges;
using GALVETIX.Watch.Objects.NotificationNew;
using GALVETIX.Watch.Objects.Rest;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Network.Notification;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Services;
using GALVETIX.Watch.UI.WPF.Services.Notification;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch
{
    using UI = GALVETIX.Watch.UI.WPF.Framework.UI;

    /// <summary>
    /// Клиент Сервера.
    /// </summary>
    public class DeviceServerWatch: MonitoringObject
    {
        #region Fields

        /// <summary>
        /// Api
        /// </summary>
        private readonly IServerWatchComm m_serverApi;

        /// <summary>
        /// Holds the connect that is in flight, whether started by Connect or by TestAlive;
        /// TestAlive returns early while this task is not yet completed.
        /// </summary>
        private Task m_connectTask;

        /// <summary>
        /// Set to true only at the end of a successful connect's UI continuation and set to false
        /// by Disconnect; while it is false, TestAlive never reconnects.
        /// </summary>
        private bool m_isStarted;

        #endregion

        #region Members

        /// <summary>
        /// The data object passed to the constructor; it supplies ConnectionInfo, State and
        /// HealthData, so those properties read through to it.
        /// </summary>
        private readonly GALVETIX.Watch.Objects.Rest.Data.ServerWatch m_serverData;

        public ConnectionInfo ConnectionInfo => m_serverData.Info;

        public ServerInfo Info => ConnectionInfo.Info;

        #endregion

        /// <summary>
        /// Клиент.
        /// </summary>
        public GALVETIX.Watch.ClientAPI.Client Client => m_serverApi.Client;

        /// <summary>
        /// Api
        /// </summary>
        public IServerWatchComm ServerApi => m_serverApi;

        /// <summary>
        /// Аккаунт.
        /// </summary>
        public Account Account => Client.User?.Account;

        /// <summary>
        /// Дата первого подключения
        /// </summary>
        public DateTimeEx? FirstConnectionDate { get; private set; }

        #region Properties

        /// <summary>
        /// Хост.
        /// </summary>
        public string Hostname => Info.HostName;

        /// <summary>
        /// Порт.
        /// </summary>
        public int Port => Info.Port;

        /// <summary>
        /// Emits batches of system-message items; it is built in the constructor but only
        /// subscribed in OnLoad.
        /// </summary>
        public IObservable<IList<LogRecord>> Observer { get; private set;}
        private readonly GALVETIX.Watch.Materials.Infrastructure.Logs.ILogService m_log;
        private readonly Device m_deviceInfo;
        /// <summary>
        /// Subscription created in OnLoad and disposed in Dispose before the base object.
        /// </summary>
        private IDisposable m_messageSubscription;
        #endregion

        #region Events
        /// <summary>
        /// Данные получены впервые.
        /// </summary>
        public event EventHandler FirstDataLoaded;

        /// <summary>
        /// Данные получены впервые.
        /// </summary>
        private void OnFirstDataLoaded()
        {
            // Runs on the UI thread, in this order: the plain event, the routed ConnectedEvent to
            // all children, then the mediator's first-connection notice.
            UI.SendNormal(() =>
            {
                FirstDataLoaded?.Invoke(this, EventArgs.Empty);

                RaiseEvent(new RoutedMessageArgs(ConnectedEvent));

                Mediator.Instance.NotifyColleagues(EventNames.ServerConnectedFirstTime, this);
            });            
        }
        #endregion

        /// <summary>
        /// Reset by DisconnectInternal, so each new connection raises the first-load notifications
        /// once more.
        /// </summary>
        private bool m_dataFirstLoad;
        /// <summary>
        /// Initial count 1: only one connect, disconnect or refresh holds the slot at a time.
        /// </summary>
        private readonly SemaphoreSlim m_connectionAwaiter = new SemaphoreSlim(1);
        public DeviceServerWatch(IServerWatchComm serverApi, Network.MonitoringNetwork mn, Watch.Objects.Rest.Data.ServerWatch spec, Device device, GALVETIX.Watch.Materials.Infrastructure.Logs.ILogService log) : base(spec, spec.State, mn)
        {
            m_serverApi = serverApi;
            
            m_serverData = spec;
            if (m_serverData != null)
            {
                // Re-raises a health change as a change of HealthData, so bindings to that
                // property refresh.
                m_serverData.HealthPeerDataChangedEvent += (sender, tuple) => OnPropertyChanged(nameof(HealthData));
            }
            
            m_log = log;
            m_deviceInfo = device;
            
            // FromEventPattern attaches its handler only on subscription, so nothing listens to
            // message bunches until OnLoad runs.
            Observer = CreateObserver();

        }
        /// <inheritdoc/>
        protected override void OnLoad(object sender, EventArgs e)
        {
            // Batches from Observer go straight to the network's message processing.
            m_messageSubscription = Observer.Subscribe(Network.ProcessMessages);
        }
        /// <summary>
        /// Поиск аккаунта по логину.
        /// </summary>
        public async Task<AccountExtendedInfo> FindAcc(string login)
        {
            // Loads every account and returns the first whose login matches exactly, or null if
            // none matches.
            return (await ServerApi.AccountService.GetAccountsAsync()).FirstOrDefault(el => el.Acc.Login == login);
        }
        /// <summary>
        /// Создать задачу для подключения
        /// </summary>
        public Func<Task> CreateConnectTask()
        {
            // The delegate reads ConnectionInfo when it is invoked, not when it is created, so
            // credentials changed in between are the ones used.
            return () =>
            {
                if (ConnectionInfo.IsAttentionRequired)
                {
                    // Thrown synchronously by the delegate instead of as a faulted task.
                    throw new Exception(GALVETIX.Watch.UI.WPF.Properties.Resources.AttentionRequired);
                }             

                return Connect(ConnectionInfo.Params, ConnectionInfo.Login,
                            ConnectionInfo.Password, m_deviceInfo);
            };
        }

        /// <summary>
        /// Подключиться.
        /// </summary>
        public async Task Connect(NetworkConnectionParam cp, string login, string password, Device device)
        {
            // The slot stays taken after this method returns; it is released later by the posted
            // UI continuation.
            await m_connectionAwaiter.WaitAsync(); //Погашение рассинхрона в работе разных тасков.

            try
            {
                try
                {
                    // Errors from tearing down the previous session are ignored so that they
                    // cannot block a new connection.
                    await DisconnectInternal();
                }
                catch { }

                // Handlers are attached before connecting so that state changes raised during the
                // connect are already seen.
                m_serverApi.StateChanged += serverApi_StateChanged;
                m_serverApi.Client.SystemMessageBunchReceived += serverApi_SystemMessageBunchReceived;
                m_serverApi.Client.RemoteStationMessageReceived += serverApi_RemoteStationMessageReceived;
                m_serverApi.Client.ConsoleNotificationAdded += ClientOnConsoleNotificationAdded;
                m_serverApi.Client.ServerStatusEventReceived += ClientOnServerStatusEventReceived;
                m_serverApi.Client.RssiRangesChanged += serverApi_RssiRangesChanged;
                m_serverApi.Client.RadioTagsChanged += ClientOnRadioTagsChanged;

                m_connectTask = m_serverApi.Connect(cp, login, password, device);
                await m_connectTask;

                // The hierarchy is loaded before the UI-thread work is posted.
                var data = await m_serverApi.LoadHierarchy(CancellationToken.None);

                // Posted, not awaited: the returned task completes before this runs, and the next
                // caller of the semaphore waits until it finishes.
                UI.PostNormal(async () =>
                {
                    try
                    {
                        OnPropertyChanged(nameof(Account));

                        // The license is loaded on the thread pool so that the UI thread is not
                        // blocked.
                        License.Instance = await Task.Run(() => m_serverApi.Client.LoadServerLicense());
                        UpdateHierarchy(data);

                        m_isStarted = true;

                        Mediator.Instance.NotifyColleagues(EventNames.ServerConnected, this);
                    }
                    finally
                    {
                        // Released in finally so that a license or hierarchy failure still frees
                        // the slot.
                        m_connectionAwaiter.Release();
                    }
                });
            }
            catch //Если не получилось подключиться, то разрешаем таск ожидания init, чтобы конфиг сервера обновился.
            {
                // Any failure before the continuation is posted releases the slot here and is
                // rethrown to the caller.
                m_connectionAwaiter?.Release();
                throw;
            }
        }

        /// <summary>
        /// Отключиться.
        /// </summary>
        public async Task Disconnect()
        {
            // Waits for the slot so that a disconnect never interleaves with a connect whose UI
            // continuation is still pending.
            await m_connectionAwaiter.WaitAsync();
            try
            {
                // Cleared first, so TestAlive stops trying to reconnect even if the teardown
                // throws.
                m_isStarted = false;

                await DisconnectInternal();
                RaiseEventDisconnect();
            }
            finally
            {
                m_connectionAwaiter?.Release();
            }
        }
        /// <summary>
        /// Raises the routed DisconnectedEvent, notifies the mediator, then runs OnDisconnect,
        /// which marks health as Unavailable; Disconnect and the Unavailable branch of the state
        /// handler both call it.
        /// </summary>
        public void RaiseEventDisconnect()
        {
            RaiseEvent(new RoutedMessageArgs(DisconnectedEvent));
            Mediator.Instance.NotifyColleagues(EventNames.ServerDisconnected, this);
            OnDisconnect();
        }
        
        /// <summary>
        /// Выполнить выход из системы.
        /// </summary>
        public async Task Logout()
        {
            // The credentials are cleared after disconnecting, so a later CreateConnectTask
            // delegate connects with empty values.
            await Disconnect();

            //Сбрасывает логин и пароль
            ConnectionInfo.Login = "";
            ConnectionInfo.Password = "";
        }
        /// <inheritdoc/>
        public async Task TestAlive()
        {
            // Does nothing while a connect is still pending, after an explicit disconnect, or when
            // the password is not remembered.
            if(m_connectTask != null && !m_connectTask.IsCompleted) return;
            if (!m_isStarted) return; //если остановились, то больше пробовать не надо
            if (!ConnectionInfo.RememberPassword) return; //не надо пробовать переподключиться, если пользователь не выбрал галку "сохранять пароль"
            
            // A lost link leaves Unavailable, a failed reconnect Disconnected: both are tried again.
            if (State.ClientStatus == ConnectionStatus.Unavailable || State.ClientStatus == ConnectionStatus.Disconnected)
            {
                try
                {
                    m_connectTask = Connect(ConnectionInfo.Params, ConnectionInfo.Login, ConnectionInfo.Password, m_deviceInfo);
                    await m_connectTask;
                }
                catch { }//игнорирую. будет пересоздавать снова
            }

            // Checked again after the reconnect attempt. Waiting for the slot here also waits for
            // a fresh Connect's UI continuation to finish.
            if (State.ClientStatus == ConnectionStatus.Connected)
            {
                await m_connectionAwaiter.WaitAsync();
                try
                {
                    var data = await m_serverApi.LoadHierarchy(CancellationToken.None);

                    UpdateHierarchy(data);
                }
                finally
                {
                    m_connectionAwaiter?.Release();
                }
            }
        }
        /// <summary>
        /// Location and color can be changed only while the client status is Connected.
        /// </summary>
        public override bool CanSetLocation()
        {
            return State.ClientStatus == ConnectionStatus.Connected;
        }

        public override bool CanSetColor()
        {
            return State.ClientStatus == ConnectionStatus.Connected;
        }

        /// <summary>
        /// Выполняет запрос асинхронно.
        /// </summary>
        /// <typeparam name="R"> Тип запроса </typeparam>
        /// <typeparam name="V"> Тип ответа </typeparam>
        /// <param name="request"> Запрос </param>
        /// <returns> Ответ </returns>
        public Task<V> ExecuteAsync<R, V>(R request)
          where R : RequestBase
          where V : ResponseBase, new()
        {
            // Passes the call through to the comm object unchanged.
            return m_serverApi.ExecuteAsync<R, V>(request);
        }
        #region IPolyMorph
        /// <inheritdoc/>
        public override void Accept(Func<IMonObjectVisitor> factory)
        {
            // A new visitor comes from the factory for each call.
            IMonObjectVisitor visitor = factory();
            visitor.Visit(this);
        }
        #endregion IPolyMorph

        #region Private Methods
        public override void OnDisconnect()
        {
            base.OnDisconnect();

            if (HealthData != null)
            {
                // HealthData may be null; only an existing health object is marked Unavailable.
                HealthData.HealthClientConnectionStatus = ConnectionStatus.Unavailable;
            }
        }

        #endregion
        public LicenseInfoHolder License { get; } = new LicenseInfoHolder();

        /// <summary>
        /// Reads and writes go straight to the data object's Health, which also raises the change
        /// that the constructor forwards.
        /// </summary>
        public HealthPeerData HealthData
        {
            get => m_serverData.Health;
            set => m_serverData.Health = value;
        }

        public StateInfo State => m_serverData.State;

        #region Event Handlers
        private void serverApi_StateChanged(object sender, GALVETIX.Watch.Materials.Infrastructure.EventArgs<StateInfo> e)
        {
            UI.PostNormal(() =>
            {
                // Any status not listed below leaves the view as Disconnected.
                ViewState vs = ViewState.Disconnected;
                switch(e.Parameter.ClientStatus)
                {
                    case ConnectionStatus.Disconnected:
                        vs = ViewState.Disconnected;
                        break;
                    case ConnectionStatus.Unavailable:
                        vs = ViewState.Unavailable;
                        // Only a drop from Connected (signed in) to Unavailable raises the disconnect
                        // notifications; repeated Unavailable reports raise nothing more.
                        if(m_lastCs == ConnectionStatus.Connected)
                        {
                            RaiseEventDisconnect();
                        }
                        // Only Unavailable and Connected are remembered, so an intermediate
                        // Connecting state does not hide a drop from Connected.
                        m_lastCs = e.Parameter.ClientStatus;
                        break;
                    case ConnectionStatus.Connecting:
                        vs = ViewState.Connecting;
                        break;
                    // The comm sets Connected once the sign-in has passed.
                    case ConnectionStatus.Connected:
                        vs = ViewState.Connected;
                        m_lastCs = e.Parameter.ClientStatus;
                        break;
                    case ConnectionStatus.AttentionRequired:
                        vs = ViewState.AttentionRequired;
                        break;
                }

                // Applied on the UI thread after the status is mapped.
                SetViewStates(vs);
            });
            
        }

        private void serverApi_RemoteStationMessageReceived(object sender, SystemMessageEventArgs e)
        {
            // Remote station messages are processed one at a time as a one-item array, not batched
            // through Observer.
            Network.ProcessMessages(new[] { e.Item });
        }

        private void serverApi_SystemMessageBunchReceived(object sender, SystemMessageBunchEventArgs e)
        {
            // Stamps each message in the bunch with this server's ConnectionInfo.
            foreach (var item in e.Items)
            {
                item.Server = ConnectionInfo;
            }
        }

        private void ClientOnServerStatusEventReceived(object sender, ServerStatusEvent e)
        {
            // Tracks an event by id. Example: id 5 with no Success stores a new task; a later id 5
            // with Progress 3 and MaxProgress 10 updates it with HasProgress set; a later id 5
            // with Success true completes it and removes it.
            if (m_serverStatusEventsHistory.TryGetValue(e.Id, out var oldEvent))
            {
                if(e.Progress != null)
                {
                    oldEvent.CurrentProgress = e.Progress.Value;
                }

                if(e.MaxProgress!= null)
                {
                    oldEvent.MaxProgressValue = e.MaxProgress.Value;
                }

                // HasProgress holds only when this event carries both values, even if earlier
                // events supplied one of them.
                oldEvent.HasProgress = e.Progress != null && e.MaxProgress != null;

                if (e.Success != null)
                {
                    // Success is non-null here, so the second argument is true and the third is
                    // its negation.
                    UI.SendNormal(() => ClientTasksProvider.Instance.UpdateTask(oldEvent, e.Success.GetValueOrDefault(), (!e.Success).GetValueOrDefault(), e.Description));
                    m_serverStatusEventsHistory.Remove(e.Id);
                }
            }
            else
            {
                // The caption is prefixed with the server's name.
                ClientTask task = new ClientTask(e.Id, State.Name + ": " + e.Caption, DateTimeEx.Now);
                // Only unfinished events are remembered; one that already carries a result is
                // added and completed at once.
                if (e.Success == null)
                {
                    m_serverStatusEventsHistory.Add(e.Id, task);
                }

                UI.SendNormal(() =>
                {
                    ClientTasksProvider.Instance.AddTask(task);

                    if(e.Success != null)
                    {
                        ClientTasksProvider.Instance.UpdateTask(task, e.Success.Value, !e.Success.Value, e.Description);
                    }
                });
            }
        }



       
        private void serverApi_RssiRangesChanged(object sender, RangeSet e)
        {
            UI.SendNormal(() => Mediator.Instance.NotifyColleagues(EventNames.MapRssiRangesChanged,
                e));
        }
        /// <summary>
        /// Open client tasks keyed by server event id; an entry is removed once its result arrives.
        /// </summary>
        private Dictionary<int, ClientTask> m_serverStatusEventsHistory = new Dictionary<int, ClientTask>();

        #endregion

        public override string ToString()
        {
            // The hash code tells apart instances that have the same server name.
            return $"{nameof(DeviceServerWatch)} : {State.Name} (HC:{GetHashCode()})";
        }
        public static readonly RoutedMessage ConnectedEvent = new RoutedMessage("DeviceServerWatchConnected", RouteStrategy.AllChildren, typeof(RoutedMessageHandler), typeof(DeviceServerWatch));
        public static readonly RoutedMessage DisconnectedEvent = new RoutedMessage("DeviceServerWatchDisconnected", RouteStrategy.AllChildren, typeof(RoutedMessageHandler), typeof(DeviceServerWatch));
        /// <summary>
        /// Last remembered status; only Unavailable and Connected are stored. It starts as null, so
        /// a first Unavailable report raises nothing.
        /// </summary>
        private ConnectionStatus? m_lastCs;
        private void ClientOnRadioTagsChanged(object sender, RadioTagsChangedEventArgs e)
        {
            UI.SendNormal(() => Mediator.Instance.NotifyColleagues(EventNames.RadioTagsChanged, e));
        }

        private async Task DisconnectInternal()
        {
            try
            {
                await m_serverApi.Disconnect(); //это внешнее состояние апи. Внутреннее остается живо.
            }
            finally
            {
                // Handlers are removed in finally, so they come off even when the comm's
                // disconnect throws.
                m_serverApi.Client.ServerStatusEventReceived -= ClientOnServerStatusEventReceived;
                m_serverApi.Client.SystemMessageBunchReceived -= serverApi_SystemMessageBunchReceived;
                m_serverApi.Client.RemoteStationMessageReceived -= serverApi_RemoteStationMessageReceived;
                m_serverApi.Client.ConsoleNotificationAdded -= ClientOnConsoleNotificationAdded;
                m_serverApi.Client.RssiRangesChanged -= serverApi_RssiRangesChanged;
                m_serverApi.StateChanged -= serverApi_StateChanged;
                m_serverApi.Client.RadioTagsChanged -= ClientOnRadioTagsChanged;
            }
            
            // Clears the license and first-load state, so the next connection reloads the license
            // and raises first-load again.
            License.Instance = null;
            m_dataFirstLoad = false;
            FirstConnectionDate = null;
        }

        private IObservable<IList<LogRecord>> CreateObserver()
        {
            // Each bunch is flattened into its items and collected into 200 ms windows, and empty
            // windows are dropped. Example: three bunches of two items within one window give one
            // list of six.
            return Observable.FromEventPattern<SystemMessageBunchEventArgs>(x => m_serverApi.Client.SystemMessageBunchReceived += x, x => m_serverApi.Client.SystemMessageBunchReceived -= x)
                .SelectMany(x => x.EventArgs.Items)
                .Buffer(TimeSpan.FromMilliseconds(200))
                .Where(x => x.Any());
        }

        /// <summary>
        /// Being async void, it returns to Connect's continuation at the first await, so
        /// m_isStarted is set and ServerConnected is sent before the network wait ends.
        /// </summary>
        private async void UpdateHierarchy(DtoNode<IData> data)
        {
            Network.Update(m_serverData, data);

            await Network.Wait();

            if (!m_dataFirstLoad)
            {
                m_dataFirstLoad = true;
                FirstConnectionDate = DateTimeEx.Now;
                // The Wid is taken from the root node of the loaded hierarchy.
                Data.Wid = data.Data.Wid;
                try
                {
                    // Exceptions from first-load notification are swallowed so they do not leave
                    // this method.
                    OnFirstDataLoaded();
                }
                catch
                {
                }
            }
        }

        private void ClientOnConsoleNotificationAdded(object sender, ConsoleNotificationAddedEventArgs e)
        {
            // Each console notification gets its own view model, with the confirm handler
            // attached.
            var viewModel = new IncidentManagementNotificationVM(e.Notification);
            viewModel.ConfirmButtonClick += OnConfirmButtonClick;

            // Shown on the UI thread, owned by the application's main window.
            UI.PostNormal(() => Notifications.Show(() => Application.Current.MainWindow, viewModel, delegate { }));
        }

        private void OnConfirmButtonClick(object sender, EventArgs e)
        {
            // Senders of any other type are ignored.
            var viewModel = sender as IncidentManagementNotificationVM;
            if (viewModel == null)
            {
                return;
            }

            // The notification is marked confirmed and not new before the edit request is sent;
            // the response callback does nothing.
            viewModel.Notification.ConfirmationDatetime = DateTimeEx.Now;
            viewModel.Notification.IsNew = false;

            var request = new NotificationRecordEditRequest(viewModel.Notification);

            m_serverApi.Client.ExecuteAsyncCommand<NotificationRecordEditRequest, NotificationRecordEditResponse>(request, (editRequest, response) => { });
        }

        public override void Dispose()
        {
            // The message subscription is disposed before the base object.
            m_messageSubscription?.Dispose();
            base.Dispose();
        }
    }
}
