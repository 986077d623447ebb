/*
 * Tracks whether a single timestamped interval is open (high) or closed (low) from a stream of
 * events that may carry an open, a close, or both. Push classifies each event with predicates the
 * caller supplies, checks its timestamps against the current time and a moving barrier, and then
 * changes state through GoUp and GoDown, which raise Up and Down. The stack holds one item while
 * high and none while low; Push hands any other count to RecoverState, which empties it.
 * Combinable events raise Combine instead of starting a new interval, and TryGoDown lets callers
 * force a close.
 */
using System;
using System.Collections.Generic;
using GALVETIX.Logger;
using GALVETIX.Time;

namespace GALVETIX.Watch.Materials.Infrastructure.DataStructures
{
    public class HighLowHandle<T> : IDisposable
    {
        /// <summary>
        /// May be null; each Log helper then writes nothing.
        /// </summary>
        private readonly ILogger m_logger;
        /// <summary>
        /// Holds the open item of the current interval; count 0 is low, 1 is high, and Push treats
        /// any larger count as a broken state.
        /// </summary>
        private readonly Stack<Item> m_stack = new Stack<Item>();
        /// <summary>
        /// Time of the last up or down transition; InAllowedWindow rejects event times earlier than
        /// it, so accepted times never go back past a transition. It starts at MinValue, so the
        /// first event passes this check.
        /// </summary>
        private DateTimeEx m_movingBarrier = DateTimeEx.MinValue;

        public HighLowHandle(ILogger logger)
        {
            m_logger = logger;
        }

        /// <summary>
        /// Raised by GoUp after the item is pushed and the barrier moved, so handlers already see
        /// IsHigh as true.
        /// </summary>
        public event EventHandler<UpFrontEventArgs> Up;

        /// <summary>
        /// Raised by GoDown after the pop, so handlers already see the handle as low.
        /// </summary>
        public event EventHandler<DownFrontEventArgs> Down;

        /// <summary>
        /// Raised when canCombine says an incoming event belongs to the current interval; raising
        /// it does not change the stack or the barrier.
        /// </summary>
        public event EventHandler<CombineEventArgs> Combine;

        /// <summary>
        /// Pairs a value with the time that applies to it: the open time for an up item, the close
        /// time for a close item.
        /// </summary>
        public struct Item
        {
            public T Value { get; }

            public DateTimeEx Timestamp { get; }

            public Item(T value, DateTimeEx timestamp)
            {
                Value = value;
                Timestamp = timestamp;
            }

            public override string ToString() => $"[{Timestamp:o}] {Value}";
        }

        public bool IsLow => m_stack.Count == 0;

        /// <summary>
        /// With more than one stacked item both IsLow and IsHigh are false, and Push routes that
        /// case to RecoverState.
        /// </summary>
        public bool IsHigh => m_stack.Count == 1;

        /// <summary>
        /// openTs is the open time for any event, while the close time is read from the event
        /// through getCloseTs. nowTolerance lets event times run up to that much past now. Exactly
        /// one branch runs: both open and close, then open only, then close only, then neither.
        /// </summary>
        public void Push(T obj, Predicate<T> isOpen, DateTimeEx openTs, Predicate<T> isClose, Func<T, DateTimeEx> getCloseTs, DateTimeEx now, TimeSpan nowTolerance, Func<T, T, bool> canCombine)
        {
            // This test comes before the open-only and close-only branches, because an event that
            // is both would otherwise be handled as an open alone.
            if (isClose(obj) && isOpen(obj))
            {
                var open = new Item(obj, openTs);
                var close = new Item(obj, getCloseTs(obj));

                if (IsLow)
                {
                    // The open must be strictly earlier than the close, and both must lie between
                    // the barrier and now plus tolerance. Example: now 12:00:00 and tolerance 2 s;
                    // open 11:59:50 with close 12:00:01 passes, but close 12:00:03 is rejected as
                    // coming from the future.
                    if (!IsSequentially(openTs, getCloseTs(obj), out var message) ||
                        !InAllowedWindow(openTs, now, nowTolerance, out message) ||
                        !InAllowedWindow(getCloseTs(obj), now, nowTolerance, out message))
                    {
                        LogWarning($"{message}. IsHigh={IsHigh}. Event (open+close) <{obj}> ignored.");
                        return;
                    }

                    // Up followed at once by Down with receivedAtOnce true leaves the handle low,
                    // with the barrier at the close time.
                    GoUp(open);
                    GoDown(close, true, close.Timestamp, default(T));
                }
                else if (IsHigh)
                {
                    var current = m_stack.Peek();
                    var nextOpen = open;

                    // A combinable event stays in the current high state and only its close is
                    // applied. Otherwise the event is validated as a fresh one, against the current
                    // up time, before the current high is closed at the new open time.
                    if (canCombine(current.Value, nextOpen.Value))
                    {
                        Combine?.Invoke(this, new CombineEventArgs(current, nextOpen));

                        // Ends the current interval with this event's close; Down reports the
                        // current open as Up and this close as Down.
                        GoDown(close, true, close.Timestamp, default(T));
                    }
                    else if (!IsSequentially(openTs, getCloseTs(obj), out var message) ||
                             !InAllowedWindow(openTs, now, nowTolerance, out message) ||
                             !InAllowedWindow(getCloseTs(obj), now, nowTolerance, out message))
                    {
                        LogWarning($"{message}. IsHigh={IsHigh}. Event (open+close) <{obj}> ignored.");
                        return;
                    }
                    else if (TryGoDown(nextOpen.Timestamp, nextOpen.Value))
                    {
                        GoUp(open);
                        GoDown(close, true, close.Timestamp, default(T));
                    }
                    else
                    {
                        LogWarning($"IsHigh={IsHigh}. Couldn't go down on <{current}> to process <{open}> and <{close}> at once.");
                    }
                }
                else
                {
                    // Reached only when more than one item is stacked; the event itself is
                    // dropped.
                    RecoverState(open);
                }
            }
            else if (isOpen(obj))
            {
                var open = new Item(obj, openTs);

                if (IsHigh)
                {
                    var current = m_stack.Peek();
                    var nextOpen = open;

                    // A combinable open only raises Combine; its timestamp is not checked and the
                    // state stays high.
                    if (canCombine(current.Value, nextOpen.Value))
                    {
                        Combine?.Invoke(this, new CombineEventArgs(current, nextOpen));
                    }
                    // The new open must come strictly after the current one; it is checked before
                    // the forced down, while the barrier still holds the current up time.
                    else if (!IsSequentially(current.Timestamp, open.Timestamp, out var message) ||
                             !InAllowedWindow(open.Timestamp, now, nowTolerance, out message))
                    {
                        LogWarning($"{message}. IsHigh={IsHigh}. Event (open) <{obj}> ignored.");
                        return;
                    }
                    else if (TryGoDown(nextOpen.Timestamp, nextOpen.Value))
                    {
                        GoUp(open);
                    }
                    else
                    {
                        LogWarning($"IsHigh={IsHigh}. Couldn't go down on <{current}> to process <{open}> (up).");
                    }
                }
                else if (IsLow)
                {
                    // From low only the window is checked, since there is no earlier open to order
                    // against; the barrier holds the last down time.
                    if (!InAllowedWindow(open.Timestamp, now, nowTolerance, out var message))
                    {
                        LogWarning($"{message}. IsHigh={IsHigh}. Event (open) <{obj}> ignored.");
                        return;
                    }

                    GoUp(open);
                }
                else
                {
                    RecoverState(open);
                }
            }
            else if (isClose(obj))
            {
                var close = new Item(obj, getCloseTs(obj));

                if (IsLow)
                {
                    // A close with no open interval changes nothing, including the barrier.
                    LogWarning($"IsHigh={IsHigh}. Can`t go down because handle already in low state. <{close}> ignored.");
                }
                else if (IsHigh)
                {
                    var current = m_stack.Peek();

                    // A close that matches the current interval ends it normally, with
                    // receivedAtOnce false because the open and close arrived separately. The
                    // close time is not checked against the window or the barrier.
                    if (canCombine(current.Value, close.Value))
                    {
                        GoDown(close, false, close.Timestamp, default(T));
                    }
                    else
                    {
                        LogInformation($"IsHigh={IsHigh}. Closing of <{current}> is lost so try to go down to free the handle. <{close}> which opening is also lost will be ignored.");
                        // The close's time and value become the down time and Next of a forced
                        // down; the current item is reported as both Up and Down.
                        TryGoDown(close.Timestamp, close.Value);
                    }
                }
                else
                {
                    RecoverState(close);
                }
            }
            else
            {
                // An event that is neither open nor close is only logged, and the state is
                // unchanged.
                LogError($"IsHigh={IsHigh}. Error! <{obj}> has not been processed! It is not Open and is not Closed");
            }
        }

        /// <summary>
        /// Only when exactly high does this close the current interval at downTime, reporting the
        /// current item as both Up and Down and next as Next. Otherwise it returns false and only
        /// logs the optional reason.
        /// </summary>
        public bool TryGoDown(DateTimeEx downTime, T next, string reason = null)
        {
            if (!string.IsNullOrWhiteSpace(reason))
            {
                LogInformation(reason);
            }

            if (IsHigh)
            {
                var current = m_stack.Peek();

                GoDown(current, false, downTime, next);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Works like the overload above, but closer computes the down time from the current value,
        /// and Next is default.
        /// </summary>
        public bool TryGoDown(Func<T, DateTimeEx> closer, string reason = null)
        {
            if (!string.IsNullOrWhiteSpace(reason))
            {
                LogInformation(reason);
            }

            if (IsHigh)
            {
                var current = m_stack.Peek();
                var downTime = closer(current.Value);

                GoDown(current, false, downTime, default(T));

                return true;
            }

            return false;
        }

        /// <summary>
        /// Reports the top value whenever the stack is non-empty, so it also gives a value in the
        /// state with more than one item, where IsHigh is false.
        /// </summary>
        public bool TryGetHighValue(out T value)
        {
            if (m_stack.Count > 0)
            {
                value = m_stack.Peek().Value;
                return true;
            }

            value = default(T);

            return false;
        }

        public class UpFrontEventArgs : EventArgs
        {
            public Item Item { get; private set; }

            public UpFrontEventArgs(Item item)
            {
                this.Item = item;
            }
        }

        public class DownFrontEventArgs : EventArgs
        {
            public Item Up { get; private set; }

            public Item Down { get; private set; }

            public bool ReceivedAtOnce { get; }

            public DateTimeEx DownTimeStamp { get; }

            public T Next { get; private set; }

            public DownFrontEventArgs(Item up, Item down, bool receivedAtOnce, DateTimeEx downTimeStamp, T next)
            {
                Up = up;
                Down = down;
                ReceivedAtOnce = receivedAtOnce;
                DownTimeStamp = downTimeStamp;
                Next = next;
            }
        }

        public class CombineEventArgs : EventArgs
        {
            public Item Current { get; private set; }

            public Item Next { get; private set; }

            public CombineEventArgs(Item current, Item next)
            {
                this.Current = current;
                this.Next = next;
            }
        }

        /// <summary>
        /// Does nothing here; derived handles may override it.
        /// </summary>
        public virtual void TryRemoveExpired(long nowTicks)
        {
        }

        /// <summary>
        /// The item is pushed and the barrier moved before Up fires, so handlers observe the new
        /// state.
        /// </summary>
        protected virtual void GoUp(Item item)
        {
            m_stack.Push(item);
            m_movingBarrier = item.Timestamp;
            Up?.Invoke(this, new UpFrontEventArgs(item));
        }

        /// <summary>
        /// Pops the top item whatever down holds, so callers must first make sure the stack is
        /// non-empty; Stack.Pop throws InvalidOperationException when it is empty. The barrier
        /// becomes ts, which differs from down's timestamp when a down is forced.
        /// </summary>
        protected virtual void GoDown(Item down, bool receivedAtOnce, DateTimeEx ts, T next)
        {
            var current = m_stack.Pop();
            m_movingBarrier = ts;
            Down?.Invoke(this, new DownFrontEventArgs(current, down, receivedAtOnce, ts, next));
        }

        /// <summary>
        /// When high, forces a down at the current time so listeners get a final Down event, then
        /// clears anything left on the stack.
        /// </summary>
        public virtual void Dispose()
        {
            TryGoDown(DateTimeEx.Now, default(T));
            m_stack.Clear();
        }

        /// <summary>
        /// Pops every stacked item with the current time as its down time, raising one Down per
        /// item, so the handle ends low. The item that triggered recovery is only logged.
        /// </summary>
        private void RecoverState(Item item)
        {
            LogError($"Critical error: stack count = {m_stack.Count}. <{item}> ignored. Run recovery.");

            while (m_stack.Count > 0)
            {
                GoDown(m_stack.Peek(), false, DateTimeEx.Now, default(T));
            }
        }

        protected void LogWarning(string str)
        {
            m_logger?.WriteLog(LogSeverity.Warning, str);
        }

        protected void LogError(string str)
        {
            m_logger?.WriteLog(LogSeverity.Error, str);
        }

        protected void LogInformation(string str)
        {
            m_logger?.WriteLog(LogSeverity.Info, str);
        }

        /// <summary>
        /// A time equal to the barrier or to now plus tolerance is accepted; only strictly earlier
        /// or later times fail, and the future check is reported first.
        /// </summary>
        private bool InAllowedWindow(DateTimeEx ts, DateTimeEx now, TimeSpan nowTolerance, out string message)
        {
            if (ts > now + nowTolerance)
            {
                message = $"Event from the future ({ts:o}) received at {now:o} (tolerance={nowTolerance}).";
                return false;
            }

            if (ts < m_movingBarrier)
            {
                message = $"Event ({ts:o}) did not pass the barrier <{m_movingBarrier:o}>.";
                return false;
            }

            message = "";
            return true;
        }

        /// <summary>
        /// Requires first to be strictly before second; equal times fail with their own message.
        /// The method is static because it does not use the barrier.
        /// </summary>
        private static bool IsSequentially(DateTimeEx first, DateTimeEx second, out string message)
        {
            if (first > second)
            {
                message = $"<{second}> received before <{first}>.";
                return false;
            }

            if (first == second)
            {
                message = $"<{second}> received at the same time with the <{first}>.";
                return false;
            }

            message = "";
            return true;
        }
    }
}
