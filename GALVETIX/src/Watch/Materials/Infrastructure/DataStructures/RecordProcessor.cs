using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Logger;
using GALVETIX.Time;

namespace GALVETIX.Watch.Materials.Infrastructure.DataStructures
{
    /// <summary>
    /// Sorts incoming records by key onto one HighLowHandle a key, and passes the handles' Up, Down
    /// and Combine on. Records that went up are kept (up to maxCount, no older than the expiration
    /// time) so that a new grid collection can start with them; every grid collection created here
    /// receives the records given to AddItems.
    /// </summary>
    public abstract class RecordProcessor<TKey, TRecord>
    {
        /// <summary>
        /// How a record opens and closes on its handle: the arguments HighLowHandle.Push takes.
        /// </summary>
        public class TOperations
        {
            public Predicate<TRecord> IsOpen { get; }
            public Func<TRecord, DateTimeEx> GetOpenTs { get; }
            public Predicate<TRecord> IsClose { get; }
            public Func<TRecord, DateTimeEx> GetCloseTs { get; }
            public Func<TRecord, TRecord, bool> CanCombine { get; }

            public TOperations(Predicate<TRecord> isOpen, Func<TRecord, DateTimeEx> getOpenTs, Predicate<TRecord> isClose,
                               Func<TRecord, DateTimeEx> getCloseTs, Func<TRecord, TRecord, bool> canCombine)
            {
                IsOpen = isOpen;
                GetOpenTs = getOpenTs;
                IsClose = isClose;
                GetCloseTs = getCloseTs;
                CanCombine = canCombine;
            }
        }

        private readonly object m_sync = new object();
        private readonly Dictionary<TKey, HighLowHandle<TRecord>> m_handlers;
        private readonly List<FilteredIndexedQueue<TRecord>> m_gridCollections = new List<FilteredIndexedQueue<TRecord>>();
        private readonly FilteredIndexedQueue<TRecord> m_records;
        private readonly Func<TRecord, TKey> m_getKey;
        private readonly Predicate<TRecord> m_isTcMessage;
        private readonly TOperations m_tOps;
        private readonly TimeSpan m_tot;
        private readonly TimeSpan m_tolerance;
        private readonly Func<TRecord, DateTimeEx> m_getTs;
        private readonly ILogger m_logger;

        public event EventHandler<HighLowHandle<TRecord>.UpFrontEventArgs> Up;

        public event EventHandler<HighLowHandle<TRecord>.DownFrontEventArgs> Down;

        public event EventHandler<HighLowHandle<TRecord>.CombineEventArgs> Combine;

        protected RecordProcessor(IEqualityComparer<TKey> comparer, Func<TRecord, TKey> getKey, Predicate<TRecord> isTcMessage,
                                  TOperations tOps, TimeSpan tot, TimeSpan tolerance, Func<TRecord, DateTimeEx> getTs, ILogger logger,
                                  int maxCount, int maxExpirationTimeMins)
        {
            m_handlers = new Dictionary<TKey, HighLowHandle<TRecord>>(comparer);
            m_getKey = getKey;
            m_isTcMessage = isTcMessage;
            m_tOps = tOps;
            m_tot = tot;
            m_tolerance = tolerance;
            m_getTs = getTs;
            m_logger = logger;
            m_records = new FilteredIndexedQueue<TRecord>(false, maxCount, maxCount, getTs, TimeSpan.FromMinutes(maxExpirationTimeMins), _ => true);
        }

        /// <summary>
        /// The handle for a new key; the records of that key open and close on it.
        /// </summary>
        protected virtual HighLowHandle<TRecord> CreateHandle(TKey key, ILogger logger = null)
        {
            return new HighLowHandle<TRecord>(logger);
        }

        /// <summary>
        /// Records of the trunk controller belong to no channel and go up at once. A record whose
        /// key has no handle is dropped with a warning.
        /// </summary>
        public void Push(IList<TRecord> items)
        {
            lock (m_sync)
            {
                foreach (var item in items)
                {
                    if (m_isTcMessage(item))
                    {
                        Up?.Invoke(this, new HighLowHandle<TRecord>.UpFrontEventArgs(new HighLowHandle<TRecord>.Item(item, m_getTs(item))));
                        continue;
                    }

                    var key = m_getKey(item);
                    if (!m_handlers.TryGetValue(key, out var handler))
                    {
                        m_logger?.WriteLog(LogSeverity.Warning, $"Record ({item}) with key {key} ignored due to has no handle to be placed");
                        continue;
                    }

                    handler.Push(item, m_tOps.IsOpen, m_tOps.GetOpenTs(item), m_tOps.IsClose, m_tOps.GetCloseTs, DateTimeEx.Now, m_tolerance, m_tOps.CanCombine);
                }
            }
        }

        /// <summary>
        /// Keeps the records and adds them to every grid collection (each takes those its filter
        /// passes).
        /// </summary>
        public void AddItems(TRecord[] items)
        {
            lock (m_sync)
            {
                m_records.AddRange(items);
                foreach (var collection in m_gridCollections)
                {
                    collection.AddRange(items);
                }
            }
        }

        /// <summary>
        /// A new grid collection that starts with the kept records its filter passes.
        /// </summary>
        public FilteredIndexedQueue<TRecord> CreateGridCollection(int initialSize, int maxSize, TimeSpan expiration, Predicate<TRecord> passFilter)
        {
            lock (m_sync)
            {
                var collection = new FilteredIndexedQueue<TRecord>(false, initialSize, maxSize, m_getTs, expiration, passFilter);
                collection.AddRange(m_records.ToList());
                collection.TryRemoveExpired(DateTimeEx.Now.UtcDateTime.Ticks);
                m_gridCollections.Add(collection);
                return collection;
            }
        }

        /// <summary>
        /// A new grid collection that gets only the records added from now on.
        /// </summary>
        public FilteredIndexedQueue<TRecord> CreateGridCollectionEmpty(int initialSize, int maxSize, TimeSpan expiration, Predicate<TRecord> passFilter)
        {
            lock (m_sync)
            {
                var collection = new FilteredIndexedQueue<TRecord>(false, initialSize, maxSize, m_getTs, expiration, passFilter);
                m_gridCollections.Add(collection);
                return collection;
            }
        }

        public void ForgetGridCollection(FilteredIndexedQueue<TRecord> collection)
        {
            lock (m_sync)
            {
                m_gridCollections.Remove(collection);
            }
        }

        /// <summary>
        /// Closes the handles (their open records go down now), forgets them and drops the kept
        /// records and those of the grid collections.
        /// </summary>
        public virtual void ClearFeedsAndRecords()
        {
            lock (m_sync)
            {
                foreach (var key in m_handlers.Keys.ToList())
                {
                    RemoveHandler(key);
                }

                m_records.Clear();
                foreach (var collection in m_gridCollections)
                {
                    collection.Clear();
                }
            }
        }

        /// <summary>
        /// A record still open longer than the time-out (tot) after its start goes down at now.
        /// </summary>
        public void TryCloseByTOT(DateTimeEx now)
        {
            lock (m_sync)
            {
                foreach (var handler in m_handlers.Values)
                {
                    if (handler.TryGetHighValue(out var value) && now - m_getTs(value) > m_tot)
                    {
                        handler.TryGoDown(now, default(TRecord), "Attempt go down by TOT.");
                    }
                }
            }
        }

        /// <summary>
        /// Trims the handles, the kept records and the grid collections to their size and age. A
        /// pass less than timeoutMs after the last one (lastUpdate) is skipped.
        /// </summary>
        public void TryRemoveExpired(int timeoutMs, long nowTicks, DateTimeEx lastUpdate)
        {
            if (nowTicks - lastUpdate.UtcDateTime.Ticks < TimeSpan.FromMilliseconds(timeoutMs).Ticks)
            {
                return;
            }

            lock (m_sync)
            {
                foreach (var handler in m_handlers.Values)
                {
                    handler.TryRemoveExpired(nowTicks);
                }

                m_records.TryRemoveExpired(nowTicks);
                foreach (var collection in m_gridCollections)
                {
                    collection.TryRemoveExpired(nowTicks);
                }
            }
        }

        protected HighLowHandle<TRecord> GetOrAddHandler(TKey key)
        {
            lock (m_sync)
            {
                if (!m_handlers.TryGetValue(key, out var handler))
                {
                    handler = CreateHandle(key, m_logger);
                    handler.Up += Handler_Up;
                    handler.Down += Handler_Down;
                    handler.Combine += Handler_Combine;
                    m_handlers.Add(key, handler);
                }

                return handler;
            }
        }

        protected HighLowHandle<TRecord> GetHandler(TKey key)
        {
            lock (m_sync)
            {
                return m_handlers.TryGetValue(key, out var handler) ? handler : null;
            }
        }

        /// <summary>
        /// The handle is disposed before it is unsubscribed, so its open record still goes down.
        /// </summary>
        protected void RemoveHandler(TKey key)
        {
            lock (m_sync)
            {
                if (!m_handlers.TryGetValue(key, out var handler))
                {
                    return;
                }

                m_handlers.Remove(key);
                handler.Dispose();
                handler.Up -= Handler_Up;
                handler.Down -= Handler_Down;
                handler.Combine -= Handler_Combine;
            }
        }

        private void Handler_Up(object sender, HighLowHandle<TRecord>.UpFrontEventArgs e)
        {
            Up?.Invoke(sender, e);
        }

        private void Handler_Down(object sender, HighLowHandle<TRecord>.DownFrontEventArgs e)
        {
            Down?.Invoke(sender, e);
        }

        private void Handler_Combine(object sender, HighLowHandle<TRecord>.CombineEventArgs e)
        {
            Combine?.Invoke(sender, e);
        }
    }
}
