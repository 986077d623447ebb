/*
 * Tracks call activity per radio channel and turns call starts and ends into records in the shared
 * Items collection. Public entry points put actions on m_queue rather than running them on the
 * caller's thread, and the map of channels is read and changed only inside those actions, apart
 * from Dispose. Connecting or disconnecting a peer creates or updates the handles for its slots 0
 * and 1. Incoming records are pushed into the matching channel's call handle, whose up and down
 * events add records to Items. Query methods block on a TaskCompletionSource until the queued
 * action has filled in its result.
 */
namespace GALVETIX.Watch.Objects
{
    using GALVETIX.Logger;
    using GALVETIX.Shared.AsyncQueue;
    using GALVETIX.Time;
    using GALVETIX.Watch.Materials.Infrastructure.DataStructures;
    using GALVETIX.Watch.Objects.TrboSystem;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    public class CallController : IDisposable
    {
        /// <summary>
        /// Each entry pairs a channel with its call handle, so subscribers can attach to or detach
        /// from that channel's call transitions.
        /// </summary>
        public class ChannelsChangedEventArgs : EventArgs
        {
            public List<Tuple<ChannelKey, HighLowHandle<LogRecord>>> Added { get; }
            public List<Tuple<ChannelKey, HighLowHandle<LogRecord>>> Removed { get; }

            public ChannelsChangedEventArgs(List<Tuple<ChannelKey, HighLowHandle<LogRecord>>> added, List<Tuple<ChannelKey, HighLowHandle<LogRecord>>> removed)
            {
                Added = added;
                Removed = removed;
            }
        }

        /// <summary>
        /// Output sink shared with every ChannelHandle. Time-controller messages are added
        /// directly, and call records are added from call-handle events. Completed and disposed in
        /// Dispose.
        /// </summary>
        private readonly BlockingCollection<LogRecord> m_items;

        /// <summary>
        /// Holds one handle per channel key. Entries are added by GetOrAddChannel and removed only
        /// by OnSystemDisconnected or Dispose.
        /// </summary>
        private readonly Dictionary<ChannelKey, ChannelHandle> m_channelStateMap;
        /// <summary>
        /// Call time-out handed to each channel. A call whose start is more than this before a tick
        /// is forced down by TryCloseExpiredCalls.
        /// </summary>
        private readonly TimeSpan m_tot;
        /// <summary>
        /// Passed to each channel, which replaces any value outside 63 ms to 10 s with 63 ms.
        /// </summary>
        private readonly TimeSpan m_nowTolerance;

        /// <summary>
        /// Always a List&lt;ChannelKey&gt;, which SetTotImmuneChannel relies on when it casts and
        /// edits it. Channels listed here are skipped when expired calls are closed.
        /// </summary>
        public IEnumerable<ChannelKey> TotImmuneChannels { get; } = new List<ChannelKey>();

        private readonly ILogger m_logger;

        private readonly AQueue<Action> m_queue;
        private bool m_disposed;

        public CallController(TimeSpan tot, TimeSpan nowTolerance, ILogger logger)
        {
            m_tot = tot;
            m_nowTolerance = nowTolerance;
            m_logger = logger;

            m_items = new BlockingCollection<LogRecord>();

            m_channelStateMap = new Dictionary<ChannelKey, ChannelHandle>();
            // The handler invokes each queued Action. The queue is started at once, so the On*
            // methods work right after construction.
            m_queue = new AQueue<Action>("Call controller", true, x => x.Invoke());
            m_queue.StartQueue();
        }

        public BlockingCollection<LogRecord> Items => m_items;
        public event EventHandler<ChannelsChangedEventArgs> ChannelsChanged;
        public static CallController Instance { get; set; }

        public void OnMessage(LogRecord e)
        {
            m_queue.EnqueueItem(() => ProcessMessage(e));
        }
        /// <summary>
        /// Routes by the Connected flag; the record's RadioId is passed as the system Guid.
        /// </summary>
        public void ProcessPeerChange(MonitoringPeer e)
        {
            if (e.Connected)
            {
                OnPeerConnected(e.RadioId, e.SiteId, e.PeerId);
            }
            else
            {
                OnPeerDisconnected(e.RadioId, e.SiteId, e.PeerId);
            }
        }
        public void OnPeerConnected(Guid sysId, uint siteId, uint peerId)
        {
            m_queue.EnqueueItem(() =>
            {
                // Each peer carries two channels, slot 0 and slot 1. Both are pushed with the same
                // timestamp and zero tolerance.
                var key0 = new ChannelKey(sysId, siteId, peerId, 0);
                var key1 = new ChannelKey(sysId, siteId, peerId, 1);
                var ct = DateTimeEx.Now;
                var tt = TimeSpan.Zero;
                OnChannelConnected(key0, ct, tt);
                OnChannelConnected(key1, ct, tt);
            });
        }
        public void OnPeerDisconnected(Guid sysId, uint siteId, uint peerId)
        {
            m_queue.EnqueueItem(() =>
            {
                var key0 = new ChannelKey(sysId, siteId, peerId, 0);
                var key1 = new ChannelKey(sysId, siteId, peerId, 1);
                var ct = DateTimeEx.Now;
                var tt = TimeSpan.Zero;
                OnChannelDisconnected(key0, ct, tt);
                OnChannelDisconnected(key1, ct, tt);
            });
        }
        public void OnSystemDisconnected(Guid sysId)
        {
            m_queue.EnqueueItem(() =>
            {
                // Matches are collected first and removed afterwards, because removing from the
                // dictionary while the Where over it is being enumerated would throw.
                var removed = new List<KeyValuePair<ChannelKey, ChannelHandle>>();

                foreach (var channelState in m_channelStateMap.Where(x => x.Key.Guid == sysId))
                {
                    channelState.Value.Dispose();
                    removed.Add(channelState);
                }

                foreach (var channel in removed)
                {
                    m_channelStateMap.Remove(channel.Key);
                }

                // Raised with an empty added list. The removed entries carry the call handles of
                // channels that have just been disposed.
                OnChannelsChanged(new List<Tuple<ChannelKey, HighLowHandle<LogRecord>>>(),
                                  removed.Select(x => Tuple.Create(x.Key, x.Value.CallHandle)).ToList());
            });
        }
        /// <summary>
        /// Blocks the caller until the queued action has run. The finally block sets the result
        /// even if enumeration throws, so the wait on Result always ends, possibly with a partial
        /// list.
        /// </summary>
        public IList<LogRecord> GetUnfinishedCalls()
        {
            var tcs = new TaskCompletionSource<IList<LogRecord>>();
            m_queue.EnqueueItem(() =>
            {
                var result = new List<LogRecord>();

                try
                {
                    foreach (var channelState in m_channelStateMap)
                    {
                        if (channelState.Value.TryGetActiveCall(out var value))
                        {
                            result.Add(value);
                        }
                    }
                }
                finally
                {
                    tcs.TrySetResult(result);
                }
            });
            return tcs.Task.Result;
        }
        /// <summary>
        /// The time-out check runs on the queue. For example, with a 60 s tot, a call that started
        /// 61 s before the tick is forced down, while one at exactly 60 s is kept.
        /// </summary>
        public void TryCloseExpiredCalls(DateTimeEx tick)
        {
            m_queue.EnqueueItem(() =>
            {
                foreach (var k in m_channelStateMap.Values.Where(x => !TotImmuneChannels.Any(x1 => x1.Equals(x.Key))))
                {
                    k.TryCloseExpired(tick);
                }
            });
        }
        /// <summary>
        /// Swaps one immune channel for another. Equal arguments, including both null, change
        /// nothing. A key without a Slot throws InvalidOperationException. The old key is removed
        /// before the new one is checked, so a bad new key leaves the old key already gone.
        /// </summary>
        public void SetTotImmuneChannel(ChannelKey? old, ChannelKey? @new)
        {
            if (old == @new)
            {
                return;
            }

            var channels = (List<ChannelKey>)TotImmuneChannels;
            if (old != null)
            {
                TestChannelKey(old.Value);
                channels.Remove(old.Value);
            }
            if (@new != null)
            {
                TestChannelKey(@new.Value);
                channels.Add(@new.Value);
            }
        }
        /// <summary>
        /// Works like GetUnfinishedCalls, but keeps only the active calls that the predicate
        /// accepts. The predicate runs inside the queued action, and if it throws, the calls
        /// gathered so far are returned.
        /// </summary>
        public List<LogRecord> GetHighValues(Predicate<LogRecord> predicate)
        {
            var tcs = new TaskCompletionSource<List<LogRecord>>();
            m_queue.EnqueueItem(() =>
            {
                var result = new List<LogRecord>();

                try
                {
                    foreach (var channelState in m_channelStateMap)
                    {
                        if (channelState.Value.TryGetActiveCall(out var value) &&
                            predicate(value))
                        {
                            result.Add(value);
                        }
                    }
                }
                finally
                {
                    tcs.TrySetResult(result);
                }
            });
            return tcs.Task.Result;
        }

        private void OnChannelsChanged(List<Tuple<ChannelKey, HighLowHandle<LogRecord>>> added, List<Tuple<ChannelKey, HighLowHandle<LogRecord>>> removed)
        {
            ChannelsChanged?.Invoke(this, new ChannelsChangedEventArgs(added, removed));
        }

        /// <summary>
        /// Records count as the same call when their Start times are equal. This is the pairing
        /// rule passed to the call handle in ChannelHandle.Push.
        /// </summary>
        private static bool IsMessagePair(LogRecord a, LogRecord b)
        {
            return a.Start == b.Start;
        }
        private static bool IsPeerPair(MonitoringPeer a, MonitoringPeer b)
        {
            return a.RadioId == b.RadioId && a.SiteId == b.SiteId && a.PeerId == b.PeerId;
        }

        /// <summary>
        /// Differs from OnChannelDisconnected only in its two flag delegates, which are swapped.
        /// The same timestamp serves as the start, end and current time, and keys are paired by
        /// equality.
        /// </summary>
        private void OnChannelConnected(ChannelKey key, DateTimeEx now, TimeSpan tolerance)
        {
            GetOrAddChannel(key).Push(key, _ => true, now, _ => false, _ => now, now, tolerance, (a, b) => a.Equals(b));
        }
        private void OnChannelDisconnected(ChannelKey key, DateTimeEx now, TimeSpan tolerance)
        {
            GetOrAddChannel(key).Push(key, _ => false, now, _ => true, _ => now, now, tolerance, (a, b) => a.Equals(b));
        }
        /// <summary>
        /// On first sight of a key, creates the channel and raises ChannelsChanged with it as
        /// added, before returning it. The one logger serves both the channel and its call handle.
        /// </summary>
        private ChannelHandle GetOrAddChannel(ChannelKey key)
        {
            if (!m_channelStateMap.ContainsKey(key))
            {
                m_channelStateMap.Add(key, new ChannelHandle(key, m_items, m_logger, m_logger, m_tot, m_nowTolerance));

                OnChannelsChanged(new List<Tuple<ChannelKey, HighLowHandle<LogRecord>>>
                {
                    Tuple.Create(key, m_channelStateMap[key].CallHandle)
                }, new List<Tuple<ChannelKey, HighLowHandle<LogRecord>>>());
            }

            return m_channelStateMap[key];
        }

        /// <summary>
        /// Time-controller messages bypass the channels entirely. Any other record needs a channel
        /// already created by a peer connect or disconnect; otherwise it is logged as a warning and
        /// dropped.
        /// </summary>
        private void ProcessMessage(LogRecord e)
        {
            var tcKey = e.Key.ChannelKey;
            if (tcKey.IsTcMessage)
            {
                m_items.Add(e);
            }
            else
            {
                var key = e.Key.ChannelKey;
                if (m_channelStateMap.ContainsKey(key))
                {
                    m_channelStateMap[key].Push(e);
                }
                else
                {
                    m_logger?.WriteLog(LogSeverity.Warning, $"Message ({e}) with key {key} ignored due to has no channel to be placed");
                }
            }
        }

        /// <summary>
        /// Holds two levels of state. The base tracks whether the channel is connected (high), and
        /// m_callHandle tracks an active call within it. Both call transitions write records to
        /// m_items.
        /// </summary>
        private class ChannelHandle: HighLowHandle<ChannelKey>
        {
            private readonly BlockingCollection<LogRecord> m_items;
            private readonly HighLowHandle<LogRecord> m_callHandle;
            private readonly ChannelKey m_key;
            private TimeSpan m_tot;
            private readonly TimeSpan m_nowTolerance;

            public ChannelKey Key => m_key;

            public bool HasActiveCall => m_callHandle.IsHigh;
            public HighLowHandle<LogRecord> CallHandle => m_callHandle;

            public ChannelHandle(ChannelKey key, BlockingCollection<LogRecord> items, ILogger logger, ILogger callLogger, TimeSpan tot, TimeSpan nowTolerance) 
                : base(logger)
            {
                m_items = items;
                m_key = key;
                m_tot = tot;
                m_nowTolerance = nowTolerance;

                m_callHandle = new HighLowHandle<LogRecord>(callLogger);
                m_callHandle.Up += CallHandle_Up;
                m_callHandle.Down += CallHandle_Down;

                // Clamps out-of-range tolerances back to the default. For example, 5 ms becomes 63
                // ms and 20 s becomes 63 ms, while 2 s is kept.
                if (m_nowTolerance < TimeSpan.FromMilliseconds(63) || m_nowTolerance > TimeSpan.FromSeconds(10))
                {
                    m_nowTolerance = TimeSpan.FromMilliseconds(63);
                }
            }

            /// <summary>
            /// If the ending record has no Duration, it is set to the down timestamp minus the
            /// start of the up record. For example, a start at 12:00:00.000 and a down at
            /// 12:00:05.250 give 5.25 s. A zero or negative result is logged and replaced with 1
            /// ms. The record is then added to m_items.
            /// </summary>
            private void CallHandle_Down(object sender, HighLowHandle<LogRecord>.DownFrontEventArgs e)
            {
                if (e.Down.Value.Duration == null)
                {
                    var duration = e.DownTimeStamp - e.Up.Value.Start;
                    if (duration <= TimeSpan.Zero)
                    {
                        LogError($"Zero or less duration for <{e.Down.Value.Key}>. Duration will be set to 1ms");
                        duration = TimeSpan.FromMilliseconds(1);
                    }
                    e.Down.Value.Duration = duration;
                }
                m_items.Add(e.Down.Value);
            }
            private void CallHandle_Up(object sender, HighLowHandle<LogRecord>.UpFrontEventArgs e)
            {
                m_items.Add(e.Item.Value);
            }

            /// <summary>
            /// Throws if the record belongs to another channel. Records that arrive while the
            /// channel is disconnected are logged and dropped.
            /// </summary>
            public void Push(LogRecord e)
            {
                if (e.Key.ChannelKey != Key)
                {
                    throw new InvalidOperationException();
                }

                if (IsHigh)
                {
                    // update end of call by message if end of call not been received
                    m_callHandle.Push(e, _ => true, e.Start, x => x.Finish != null, x => x.Finish.Value, DateTimeEx.Now, m_nowTolerance, IsMessagePair);
                }
                else
                {
                    LogWarning($"Can`t place call with id <{e.Key.ChannelKey}> to disconnected channel <{Key}>.");
                }
            }
            /// <summary>
            /// Compares strictly against m_tot. The down transition is stamped with the current
            /// time, not with the tick.
            /// </summary>
            public void TryCloseExpired(DateTimeEx tick)
            {
                if (m_callHandle.TryGetHighValue(out var value) &&
                    tick - value.Start > m_tot)
                {
                    m_callHandle.TryGoDown(DateTimeEx.Now, null, "Attempt go down by TOT.");
                }
            }
            public bool TryGetActiveCall(out LogRecord value)
            {
                return m_callHandle.TryGetHighValue(out value);
            }

            /// <summary>
            /// When the channel goes down, any active call also ends, with the same timestamp.
            /// </summary>
            protected override void GoDown(Item down, bool receivedAtOnce, DateTimeEx ts, ChannelKey next)
            {
                base.GoDown(down, receivedAtOnce, ts, next);
                m_callHandle.TryGoDown(ts, null, null);
            }
            public override void Dispose()
            {
                base.Dispose();
                m_callHandle.Dispose();
            }
        }

        private static void TestChannelKey(ChannelKey key)
        {
            if (key.Slot == null)
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Stops the queue first, so queued actions can no longer touch the map or Items during
        /// teardown. Each step swallows its own exceptions so the later steps still run. m_disposed
        /// keeps a second call from completing or disposing Items again.
        /// </summary>
        public void Dispose()
        {
            try { m_queue.StopForce(); } catch { /* no-op */ }
            
            try
            {
                foreach (var ch in m_channelStateMap.Values)
                {
                    ch.Dispose();
                }
                m_channelStateMap.Clear();
            }
            catch { /* no-op */ }

            try // step 3: items
            {
                if (!m_disposed)
                {
                    if (!m_items.IsAddingCompleted)
                    {
                        m_items.CompleteAdding();
                    }
                    m_items.Dispose();

                    m_disposed = true;
                }
            }
            catch { /* no-op */ }
        }
    }
}
