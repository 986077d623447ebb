/*
 * Runs one stage of a producer/consumer pipeline. Run drains the input collection on the thread
 * that calls it. In processor mode it maps each item into a fresh Output collection for the next
 * stage; in renderer mode there is no output, and each item goes to the action. Once the input is
 * completed or the token is cancelled, Run marks its output complete and disposes it. Run is meant
 * to be called once, usually on its own task.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace GALVETIX.Watch.Materials.Infrastructure.DataStructures
{
    public class PipelineFilter<TInput, TOutput>
    {
        readonly Func<TInput, TOutput> m_processor;
        readonly BlockingCollection<TInput> m_input;
        /// <summary>
        /// Null in renderer mode; Run uses that null to choose between mapping and rendering.
        /// </summary>
        readonly BlockingCollection<TOutput> m_output;
        readonly Action<TInput> m_outputProcessor;
        readonly CancellationToken m_token;

        public string Name { get; private set; }
        public BlockingCollection<TOutput> Output { get { return m_output; } }

        public PipelineFilter(BlockingCollection<TInput> input, Func<TInput, TOutput> processor, CancellationToken token, string name)
        {
            this.m_input = input;
            this.m_output = new BlockingCollection<TOutput>();
            this.m_processor = processor;
            m_token = token;
            this.Name = name;
        }

        public PipelineFilter(BlockingCollection<TInput> input, Action<TInput> renderer, CancellationToken token, string name)
        {
            this.m_input = input;
            this.m_outputProcessor = renderer;
            m_token = token;
            this.Name = name;
        }

        public void Run()
        {
            while (!m_token.IsCancellationRequested && !m_input.IsCompleted)
            {
                // Blocks until items arrive and ends once the input is marked complete or the
                // token is cancelled.
                try
                {
                    // Cancellation is swallowed only when this token requested it; any other
                    // OperationCanceledException leaves Run.
                    foreach (TInput input in m_input.GetConsumingEnumerable(m_token))
                    {
                        if (m_output != null)
                        {
                            TOutput result = this.m_processor(input);
                            m_output.TryAdd(result);
                        }
                        else
                        {
                            m_outputProcessor(input);
                        }
                    }
                }
                catch (OperationCanceledException) when (m_token.IsCancellationRequested) { }
            }

            try
            {
                // Completing the output ends the next stage's consuming loop; errors here, such as
                // an already completed collection, are ignored.
                m_output?.CompleteAdding();
            }
            catch { }

            try
            {
                // After Run returns, the output is disposed and can no longer be read.
                m_output?.Dispose();
            }
            catch { }
        }
    }
}
