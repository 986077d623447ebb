/*
 * Batches queued items by time. Queue adds raw inputs to an input collection. A PipelineFilter on
 * a long-running task maps each input with itemProcessor into its output collection. A timer
 * callback drains that output and hands each non-empty batch to bunchProcessor as an array. The
 * first callback fires immediately, and each callback reschedules the next so that runs start
 * about one interval apart. Dispose and TryStop both stop the timer, cancel the pipeline and
 * complete the input; only Dispose also disposes the input.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace GALVETIX.Watch.Materials.Infrastructure.DataStructures
{
    /// <summary>
    /// Variant for a single item type: items pass through unchanged.
    /// </summary>
    public class TimeBunchedQueue<T> : TimeBunchedQueue<T, T>
    {
        public TimeBunchedQueue(Action<T[]> bunchProcessor, TimeSpan interval)
            : base(x => x, bunchProcessor, interval)
        {
        }
    }

    public class TimeBunchedQueue<TInput, TOutput> : IDisposable
    {
        private readonly int m_intervalMs;
        private readonly Action<TOutput[]> m_bunchProcessor;
        private BlockingCollection<TInput> m_input;
        private readonly BlockingCollection<TOutput> m_output;
        private Timer m_timer;
        private CancellationTokenSource m_cts;
        private Stopwatch m_sw;

        public TimeBunchedQueue(Func<TInput, TOutput> itemProcessor, Action<TOutput[]> bunchProcessor, TimeSpan interval)
        {
            // Truncated to whole milliseconds: 1.5 ms becomes 1.
            m_intervalMs = (int)interval.TotalMilliseconds;
            m_sw = new Stopwatch();

            m_bunchProcessor = bunchProcessor;

            m_cts = new CancellationTokenSource();
            m_input = new BlockingCollection<TInput>();

            var step1 = new PipelineFilter<TInput, TOutput>(m_input, itemProcessor, m_cts.Token, "Step1");
            m_output = step1.Output;

            Task.Factory.StartNew(() => step1.Run(), m_cts.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);

            // A due time of 0 runs the first callback at once; the callback then takes over the
            // scheduling.
            m_timer = new Timer(this.Callback, null, 0, m_intervalMs);
        }

        public void Queue(TInput e)
        {
            m_input.Add(e);
        }

        public void Dispose()
        {
            m_timer?.Change(Timeout.Infinite, Timeout.Infinite);
            m_timer?.Dispose();
            m_timer = null;

            m_sw?.Stop();
            m_sw = null;

            m_cts?.Cancel();
            m_cts?.Dispose();
            m_cts = null;

            m_input?.CompleteAdding();
            m_input?.Dispose();
            m_input = null;
        }

        public void TryStop()
        {
            m_timer?.Change(Timeout.Infinite, Timeout.Infinite);
            m_timer?.Dispose();
            m_timer = null;

            m_sw?.Stop();
            m_sw = null;

            m_cts?.Cancel();
            m_cts?.Dispose();
            m_cts = null;

            m_input?.CompleteAdding();
            m_input = null;
        }

        private void Callback(Object stateInfo)
        {
            // Pausing the timer first keeps a second callback from starting while this one runs.
            m_timer?.Change(Timeout.Infinite, m_intervalMs);

            m_sw?.Restart();

            // Stop is checked both before and after draining. A stop during the drain drops that
            // batch, and returning leaves the timer paused, so no further callbacks run.
            if (m_cts != null && m_cts.IsCancellationRequested)
            {
                return;
            }

            var result = new List<TOutput>();
            // Takes what is present now; items the filter adds during the loop may join this
            // batch.
            while (m_output.Count > 0)
            {
                if (m_output.TryTake(out var x))
                {
                    result.Add(x);
                }
            }

            if (m_cts != null && m_cts.IsCancellationRequested)
            {
                return;
            }

            // Intervals with no items make no call.
            if (result.Any())
            {
                m_bunchProcessor?.Invoke(result.ToArray());
            }

            m_sw?.Stop();
            var callbackTime = m_sw?.ElapsedMilliseconds;
            // Interval 100 ms with a 30 ms callback waits 70 ms; a callback of 120 ms waits 0. If
            // a stop cleared the stopwatch, this value is null and the timer is not rearmed.
            var waitTime = (callbackTime >= m_intervalMs) ? 0 : (m_intervalMs - callbackTime);
            if (waitTime != null)
            {
                m_timer?.Change((int)waitTime, m_intervalMs);
            }
        }
    }
}
