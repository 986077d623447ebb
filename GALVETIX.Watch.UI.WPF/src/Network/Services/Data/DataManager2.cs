/*
 * Keeps per-object topic subscriptions from any number of clients and loads their data from the
 * servers. Every change to the subscription table and every refresh is an Action queued on the
 * AQueue base, whose handler just invokes it. A refresh groups the keys by their managing server
 * and calls LoadData2 on each connected server under one 10 second timeout. It then parses each
 * returned item into a LoadedData visitor and posts it to the UI for the matching object.
 * Refreshes run every 15 seconds, after the first server's first data load, and on demand.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GALVETIX.Shared.AsyncQueue;
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Materials.Infrastructure.DataStructures;
using GALVETIX.Watch.Materials.Infrastructure.Logs;
using GALVETIX.Watch.Materials.Infrastructure.Tasks;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Commands.Devices;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.Rest.Converters;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.SwiftAgent;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.CapMax;
using GALVETIX.Watch.UI.WPF.Network.Objects.Common;
using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.PerformanceMonitor;
using GALVETIX.Watch.UI.WPF.Network.Objects.RoIPGateway;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Network.Objects.Site;
using GALVETIX.Watch.UI.WPF.Network.Objects.SystemWatch;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;

namespace GALVETIX.Watch.UI.WPF.Network.Services.Data
{
    /// <summary>
    /// Отвечает за загрузку данных с серверов.
    /// </summary>
    public class DataManager2 : AQueue<Action>
    {
        /// <summary>
        /// Интервал обновления данных API.
        /// </summary>
        public static readonly TimeSpan C_REFRESH_INTERVAL = TimeSpan.FromSeconds(15);

        public DataManager2(MonitoringNetwork mn, ILogService logger = null)
            : base("DataManager2", true, x => x())
        {
            m_mn = mn;
            m_logger = logger;
            StartQueue();

            // The timer and the FirstDataLoaded handler below both call LoadAllSubscription, which
            // only enqueues a refresh. FirstDataLoaded gives a refresh before the first 15 second
            // tick, and it is hooked only when m_mn and its FirstServer are not null.
            PeriodicTaskFactory.Start(
                LoadAllSubscription,
                (int)C_REFRESH_INTERVAL.TotalMilliseconds);

            if (m_mn?.FirstServer != null)
            {
                m_mn.FirstServer.FirstDataLoaded += (sender, args) => { LoadAllSubscription(); };
            }
        }

        /// <summary>
        /// Информация о подписчике.
        /// </summary>
        private class Subscription
        {
            /// <summary>
            /// Ключь объекта.
            /// </summary>
            private WatchKey m_wid;

            /// <summary>
            /// Подписки.
            /// </summary>
            private readonly Dictionary<TopicType, SubscriptionItem> m_dict;

            public WatchKey Wid => m_wid;

            /// <summary>
            /// ORs every subscribed topic, so keys A and B give A | B. Aggregate throws on an empty
            /// sequence, so this relies on the outer table never keeping an empty Subscription:
            /// Subscribe skips empty ones and both Unsubscribe methods drop them.
            /// </summary>
            public TopicType Topics => m_dict.Keys.Aggregate((a, b) => a | b);

            /// <summary>
            /// Each topic that topics.Enum() yields gets its own item holding this client; if it
            /// yields none, the subscription starts empty.
            /// </summary>
            public Subscription(WatchKey wid, object client, TopicType topics)
            {
                m_wid = wid;
                m_dict = new Dictionary<TopicType, SubscriptionItem>();
                foreach (var topic in topics.Enum())
                {
                    m_dict.Add(topic, new SubscriptionItem(topic, client));
                }
            }

            /// <summary>
            /// Adding a client to a topic it already holds changes nothing, since
            /// SubscriptionItem.Add ignores duplicates.
            /// </summary>
            public void Add(object client, TopicType topics)
            {
                foreach (var topic in topics.Enum())
                {
                    if (m_dict.ContainsKey(topic)) m_dict[topic].Add(client);
                    else m_dict.Add(topic, new SubscriptionItem(topic, client));
                }
            }

            /// <summary>
            /// Topics the key does not have are ignored. A topic whose last client leaves is
            /// removed, so IsEmpty turns true once no topics remain.
            /// </summary>
            public void Remove(object client, TopicType topics)
            {
                foreach (var topic in topics.Enum())
                {
                    if (m_dict.ContainsKey(topic))
                    {
                        m_dict[topic].Remove(client);
                        if (m_dict[topic].NoClients) m_dict.Remove(topic);
                    }
                }
            }

            public void Remove(object client)
            {
                // Emptied items are collected first and removed after the loop, because removing
                // from a Dictionary while enumerating its Values throws InvalidOperationException.
                var items = new List<SubscriptionItem>();
                foreach (var item in m_dict.Values)
                {
                    item.Remove(client);
                    if (item.NoClients) items.Add(item);
                }

                foreach (var item in items)
                {
                    m_dict.Remove(item.Topic);
                }
            }

            public bool IsEmpty => !m_dict.Any();

            private class SubscriptionItem
            {
                public TopicType Topic { get; }
                private List<object> Clients { get; set; }

                public SubscriptionItem(TopicType topic, object client)
                {
                    Topic = topic;
                    Clients = new List<object> { client };
                }

                public void Add(object client)
                {
                    // Clients are compared with object Equals and kept unique, so one Remove call
                    // fully drops a client.
                    if (!Clients.Contains(client)) Clients.Add(client);
                }

                public void Remove(object client)
                {
                    Clients.Remove(client);
                }

                public bool NoClients => !Clients.Any();
            }
        }

        /// <summary>
        /// Подписки на объекты.
        /// </summary>
        private readonly Dictionary<WatchKey, Subscription> m_dict = new Dictionary<WatchKey, Subscription>();

        /// <summary>
        /// Registry used to look up objects by key and to find the server that manages each one.
        /// </summary>
        private readonly MonitoringNetwork m_mn;
        private readonly ILogService m_logger;

        /// <summary>
        /// Добавляет новую подписку для объекта.
        /// </summary>
        /// <param name="wid"></param>
        /// <param name="client"></param>
        /// <param name="topics"></param>
        public void Subscribe(WatchKey wid, object client, TopicType topics)
        {
            // A Nothing topic is only logged and the call goes on, so it adds no topics and
            // creates no empty subscription for the key.
            Check(topics);
            if (wid.IsNull) return;
            EnqueueItem(() =>
            {
                // For an existing key the new topics and client are merged in. A new key is stored
                // only if it got at least one topic, which keeps the non-empty rule that Topics
                // needs.
                if (m_dict.TryGetValue(wid, out var item))
                {
                    item.Add(client, topics);
                }
                else
                {
                    var sub = new Subscription(wid, client, topics);
                    if (!sub.IsEmpty) m_dict.Add(wid, sub);
                }
            });
        }

        /// <summary>
        /// Удаляет подпискы.
        /// </summary>
        /// <param name="wid"></param>
        /// <param name="client"></param>
        /// <param name="topics"></param>
        public void Unsubscribe(WatchKey wid, object client, TopicType topics)
        {
            Check(topics);
            if (wid.IsNull) return;
            EnqueueItem(() =>
            {
                // Dropping the key once its last topic is gone keeps every stored Subscription
                // non-empty.
                if (m_dict.ContainsKey(wid))
                {
                    var sub = m_dict[wid];
                    sub.Remove(client, topics);
                    if (sub.IsEmpty) m_dict.Remove(wid);
                }
            });
        }

        /// <summary>
        /// Удаляет подписки.
        /// </summary>
        /// <param name="client"></param>
        public void Unsubscribe(object client)
        {
            EnqueueItem(() =>
            {
                // Strips the client from every key. It uses the same two-pass removal as
                // Subscription.Remove(object), so m_dict is not changed while its Values are
                // enumerated.
                var emptySubscription = new List<Subscription>();
                foreach (var item in m_dict.Values)
                {
                    item.Remove(client);
                    if (item.IsEmpty) emptySubscription.Add(item);
                }

                foreach (var item in emptySubscription)
                {
                    m_dict.Remove(item.Wid);
                }
            });
        }

        /// <summary>
        /// Подписывает клиента на <paramref name="topics"/> и запрашивает обновление данных для наблюдаемых объектов.
        /// </summary>
        /// <param name="wid"></param>
        /// <param name="client"></param>
        /// <param name="topics"></param>
        public void SubscribeAndLoad(WatchKey wid, object client, TopicType topics)
        {
            Subscribe(wid, client, topics);
            // The refresh is queued right after the subscribe action, so it sees the new
            // subscription when the queue runs items in order. With a null wid Subscribe queues
            // nothing, but GetSubscriptions then gets a null key, returns every subscription, and
            // all subscribed objects are refreshed.
            EnqueueItem(() => { Refresh(GetSubscriptions(wid)); });
        }

        /// <summary>
        /// Обновление данных всех объектов, на которые есть подписка.
        /// </summary>
        public void LoadAllSubscription()
        {
            EnqueueItem(() =>
            {
                // The list is built inside the queued action, so the snapshot of m_dict is taken
                // when the refresh runs, not when it is requested.
                Refresh(m_dict.Values.Select(x => new KeySubscription2(x.Wid, x.Topics)).ToList());
            });
        }

        /// <summary>
        /// Возвращает все подписки, только для заданного объекта, если <paramref name="wid"/> != null.
        /// </summary>
        /// <param name="wid">Ключь объекта.</param>
        /// <returns>Подписки.</returns>
        private List<KeySubscription2> GetSubscriptions(WatchKey wid = default)
        {
            // A null key means all subscriptions. A key with no subscription yields an empty list,
            // so Refresh then sends nothing.
            if (wid.IsNull) return m_dict.Values.Select(x => new KeySubscription2(x.Wid, x.Topics)).ToList();
            if (m_dict.TryGetValue(wid, out var item)) return new List<KeySubscription2> { new KeySubscription2(item.Wid, item.Topics) };
            return new List<KeySubscription2>();
        }

        /// <summary>
        /// Отправляет запрос на обновление данных для объекта <paramref name="wid"/>.
        /// </summary>
        /// <param name="wid">Ключь объекта, для которого производится загрузка данных.</param>
        /// <param name="topic">Топик-задание.</param>
        /// <param name="parameters">Параметры запроса.</param>
        public void Send(WatchKey wid, TopicType topic, params object[] parameters)
        {
            // The request is not stored in m_dict. Refresh applies results only for subscribed
            // keys, so a reply for an unsubscribed wid is dropped; parameters pass straight into
            // the request.
            EnqueueItem(() => { Refresh(new List<KeySubscription2> { new KeySubscription2(wid, topic, parameters) }); });
        }

        /// <summary>
        /// Разделение запроса <paramref name="request"/> по серверам.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private Dictionary<DeviceServerWatch, List<KeySubscription2>> PartitionByServers(List<KeySubscription2> request)
        {
            // id объекта - коллекция подписок на данный объект на сервере
            var partition = new Dictionary<DeviceServerWatch, List<KeySubscription2>>();
            // цикл по запрашиваемым объектам
            foreach (var sub in request)
            {
                // если для заданного объекта существует запись в реестре
                if (m_mn.TryGetByKey(sub.Wid, out IMonitoringObject mo)
                    // и запись инициализирована
                    && mo != null
                    // и для заданного объекта можно определить управляющий сервер
                    && mo.TryGetServer(out var ds))
                {
                    // добавляем подписку в набор для заданного сервера
                    if (partition.TryGetValue(ds, out var requestServerSubs))
                    {
                        requestServerSubs.Add(sub);
                    }
                    else
                    {
                        partition.Add(ds, new List<KeySubscription2> { sub });
                    }
                }
            }

            // Example: keys A and B served by S1 and C served by S2 give {S1: [A, B], S2: [C]}. A
            // key not found in m_mn, mapped to null or without a server is left out of every list.
            return partition;
        }

        /// <summary>
        /// Отправляет запрос <paramref name="request"/> на загрузку данных на сервер.
        /// </summary>
        /// <param name="request">Запрос на загрузку данных.</param>
        private void Refresh(List<KeySubscription2> request)
        {
            // One token with a 10 000 ms timeout is shared by all server calls and by the wait
            // below, so the whole refresh gets 10 seconds in total, not 10 seconds per server.
            var cts = new CancellationTokenSource(10_000);
            try
            {
                // Servers whose client is not Connected get no request, so their objects keep
                // their current data until a later refresh.
                var tasks = new List<Task<List<DataResponseItem>>>();

                // разделяем запрос по серверам и за каждый сервер запускаем обновление
                foreach (var pair in PartitionByServers(request))
                    if (pair.Key.Client.Status == ClientStatus.Connected)
                        tasks.Add(pair.Key.ServerApi.LoadData2(pair.Value, cts.Token));

                try
                {
                    // Faults and the timeout are swallowed here, so results from servers that did
                    // finish are still applied below.
                    Task.WhenAll(tasks).Wait(cts.Token);
                }
                catch { }

                foreach (var task in tasks)
                {
                    // Example: if S1 answers in 2 s and S2 is still running at 10 s, only S1's
                    // items are applied. S2's task is neither completed nor faulted, so no warning
                    // is logged for it.
                    if (task.Status == TaskStatus.RanToCompletion)
                    {
                        foreach (var item in task.Result)
                        {
                            // Items for keys that are no longer subscribed, or are not found in
                            // m_mn, are skipped.
                            if (m_dict.ContainsKey(item.Wid) && m_mn.TryGetByKey(item.Wid, out IMonitoringObject obj))
                            {
                                var data = new LoadedData();
                                CollectData(data, item.Data, m_logger);
                                // Parsing happens inside the queued action. Only handing the
                                // finished LoadedData to the object is posted to the UI.
                                Framework.UI.PostNormal(() =>
                                {
                                    obj.Accept(() => data);
                                });
                            }
                        }
                    }

                    if (task.IsFaulted)
                    {
                        m_logger?.LogWarning("Could`t load data from server.");
                    }
                }
            }
            catch (OperationCanceledException)
            {

            }
            catch (Exception ex)
            {
                // Other exceptions, including a failure while parsing an item, end this refresh
                // early and are logged by their base exception. Cancellation is caught above
                // without logging.
                m_logger?.LogException(ex.GetBaseException());
            }
            finally
            {
                cts.Dispose();
            }
        }

        /// <summary>
        /// Fills one LoadedData from items that each carry a topic under Key and JSON text under
        /// Value. A later item with the same topic overwrites an earlier one.
        /// </summary>
        private static void CollectData(LoadedData data, List<object> items, ILogService logger)
        {
            foreach (var item in items)
            {
                // Items that are not already a JObject are parsed again from their ToString text.
                var jObject = item as JObject ?? JObject.Parse(item.ToString());
                TopicType topic;
                if (jObject.TryGetValue(@"Key", out var key))
                {
                    // If Enum.TryParse rejects the key text, it is read as a ulong and cast. Text
                    // that is not a number makes ulong.Parse throw, and that exception reaches the
                    // general catch in Refresh.
                    if (!Enum.TryParse(key.ToString(), out topic))
                        topic = (TopicType)ulong.Parse(key.ToString());
                }
                else
                {
                    // A missing Key, or a missing Value below, ends the whole loop and not just
                    // this item, so later items are not read. Data collected so far is still
                    // applied.
                    return;
                }

                string json;
                if (jObject.TryGetValue(@"Value", out var val))
                    json = val.ToString();
                else
                    return;

                switch (topic)
                {
                    // Тревоги
                    case TopicType.TopicRepeaterAlarms:
                        data.RepeaterAlarms = JsonConvert.DeserializeObject<List<AlarmData>>(json);
                        break;

                    // Инфо
                    case TopicType.TopicRepeaterDiagnosticData:
                        data.RepeaterDiagnosticInfo = JsonConvert.DeserializeObject<RepeaterDiagnosticInfo>(json);
                        break;

                    // Каналы
                    case TopicType.TopicRepeaterChannels:
                        data.RepeaterChannels = JsonConvert.DeserializeObject<List<MototrboChannel>>(json);                  
                        break;

                    // Каналы свифта
                    case TopicType.TopicSwiftChannel:
                        data.SwiftChannels = JsonConvert.DeserializeObject<List<RadioZone>>(json);
                        break;

                    // регионы
                    case TopicType.TopicRegion:
                        // The JSON is read as a (bool, List<IRegion>) tuple, with
                        // RegionCreationConverter building the regions. The flag picks the inbound
                        // or the outbound list.
                        var (isInbound, regions) = JsonConvert.DeserializeObject<(bool, List<IRegion>)>(json, new RegionCreationConverter());
                        if (isInbound) data.InboundRegions = regions;
                        else data.OutboundRegions = regions;
                        break;

                    default:
                        logger?.LogWarning($"Data with topic <{topic}> has not been pushed to destination!");
                        break;
                }
            }
        }

        /// <summary>
        /// Carries one object's parsed data as a visitor. A null property means that topic was not
        /// received, so its Visit leaves that part of the object unchanged. Object types whose
        /// Visit is empty take nothing from it.
        /// </summary>
        private class LoadedData : IMonObjectVisitor
        {
            public List<AlarmData> RepeaterAlarms { get; set; }
            public RepeaterDiagnosticInfo RepeaterDiagnosticInfo { get; set; }
            public List<MototrboChannel> RepeaterChannels { get; set; }
            public List<RadioZone> SwiftChannels { get; set; }
            public List<IRegion> InboundRegions { get; set; }
            public List<IRegion> OutboundRegions { get; set; }

            public void Visit(DeviceServerWatch obj)
            {
            }

            public void Visit(UserObject obj)
            {
            }

            public void Visit(MonitoringNetwork obj)
            {
            }

            public void Visit(DeviceMototrboPeer obj)
            {
            }

            public void Visit(FolderObject obj)
            {
            }

            public void Visit(DeviceCapMax obj)
            {
            }

            public void Visit(DeviceCapMaxTc obj)
            {
            }

            public void Visit(DeviceCapMaxVrc obj)
            {
            }

            public void Visit(DeviceCapMaxDgw obj)
            {
            }

            public void Visit(DeviceCapMaxRfSite obj)
            {
            }

            public void Visit(DeviceCapMaxElement obj)
            {
            }

            public void Visit(DeviceRepeater obj)
            {
                // обновляем тревоги
                if (RepeaterAlarms != null)
                {
                    // Alarms are matched by Type. The callbacks remove an alarm from obj.Alarms,
                    // add a new one, or call Update on a matched alarm with the received one.
                    obj.Alarms.MergeLists(RepeaterAlarms, (a, b) => a.Type == b.Type, a => obj.Alarms.Remove(a), b => obj.Alarms.Add(b), (a, b) => a.Update(b));
                }

                // обновляем диагностическую информацию
                if (RepeaterDiagnosticInfo != null)                
                {
                    obj.Diagnostic.Update(RepeaterDiagnosticInfo);
                }

                // обновляем список каналов репитера
                if (RepeaterChannels != null)
                {
                    // The channel list is replaced whole, and SetChannelsNamesFromControlInfo runs
                    // only after every received channel has been added.
                    obj.Channels.Clear();
                    foreach (var item in RepeaterChannels)
                    {
                        obj.Channels.Add(item);
                    }
                    obj.SetChannelsNamesFromControlInfo();
                }
            }

            public void Visit(SiteLEObject obj)
            {
            }

            public void Visit(SystemObject obj)
            {
            }

            public void Visit(DeviceRoIPGatewaySwiftAgent obj)
            {
                if (SwiftChannels != null)
                {
                    obj.Channels.Clear();
                    foreach (var zone in SwiftChannels.OrderBy(el => el.Name))
                    {
                        // num restarts at 1 for each zone, so a channel Id is its position inside
                        // its zone. Zones B with two channels and A with one give A:1, B:1, B:2,
                        // because zones are ordered by Name.
                        int num = 1;
                        foreach (var channel in zone.Channels)
                        {
                            obj.Channels.Add(new SwiftAgentChannel { Id = num++, Name = channel.Name, ZoneId = zone.Id, ZoneName = zone.Name });
                        }
                    }
                }

                // The cast selects the IRegionsHolder overload, so region data is applied too,
                // whether or not channels were received.
                Visit((IRegionsHolder)obj);
            }

            public void Visit(RepeaterSlotObj obj)
            {
            }

            public void Visit(DeviceEnterprisePM obj)
            {
            }

            public void Visit(DeviceWatchPM obj)
            {
            }

            public void Visit(IRegionsHolder obj)
            {
                if (InboundRegions != null)
                {
                    // Here the received list is the receiver and obj's list is the argument, with
                    // the add callback before the remove one; the alarm merge has the reverse
                    // layout. Keep that pairing if either side changes. Regions are matched with
                    // Equals and have no update step.
                    InboundRegions.MergeLists(obj.InboundRegions, (region, region1) => region.Equals(region1), @new => obj.InboundRegions.Add(@new), old => obj.InboundRegions.Remove(old));
                }

                if (OutboundRegions != null)
                {
                    OutboundRegions.MergeLists(obj.OutboundRegions, (region, region1) => region.Equals(region1), @new => obj.OutboundRegions.Add(@new), old => obj.OutboundRegions.Remove(old));
                }
            }

            public void Visit(DeviceRepeaterVirtual obj)
            {
            }

            public void Visit(INode<IMonitoringObject> node)
            {

            }
        }

        private void Check(TopicType topics)
        {
            // Only logs the error; the calling method goes on as normal.
            if (topics == TopicType.Unset)
                m_logger?.LogError($"Incorrect topic: {topics}");
        }
    }
}
