using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace GALVETIX.Infrastucture
{
  /// <summary>
  /// Thread base userpace high precision timer
  /// </summary>
  public class HighPrecisionTimer : IDisposable
  {
    /// <summary>
    /// Tick event argument
    /// </summary>
    public class TickEventArgs : EventArgs
    {
      /// <summary>
      /// Time duration from the timer starts
      /// </summary>
      public TimeSpan Duration { get; private set; }

      /// <summary>
      /// Total tick fires
      /// </summary>
      public long TotalTicks { get; private set; }
      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="totalDuration">Duration from the timer start</param>
      public TickEventArgs(TimeSpan totalDuration, long totalTicks)
      {
        Duration = totalDuration;
        TotalTicks = totalTicks;
      }
    }

    /// <summary>
    /// Timer fired events
    /// </summary>
    public event EventHandler<TickEventArgs> Tick;
    private CancellationTokenSource m_cancelSource;
    private int m_interval;

    /// <summary>
    /// Constructor
    /// Initialize a new high precision timer
    /// </summary>
    /// <param name="interval">Interval in miliseconds</param>
    public HighPrecisionTimer(int interval)
    {
      if (interval < 1)
        throw new ArgumentOutOfRangeException();

      // Intervals from 1 to 9 ms are accepted but only flagged by an assertion.
      Trace.Assert(interval >= 10, "Not reliable/tested, may use too much CPU");

      m_cancelSource = new CancellationTokenSource();
      var watch = Stopwatch.StartNew();

      var actualTicks = 0L;
      var totalTicks = 0L;
      // The first tick is due one interval after start.
      long nextStop = interval;

      var task = new Task(() =>
      {
        while (!m_cancelSource.IsCancellationRequested)
        {
          var diff = nextStop - watch.ElapsedMilliseconds;

          if (diff <= 0)
          {
            // Time's up!
            actualTicks = watch.ElapsedMilliseconds;
            // Count of whole intervals elapsed, e.g. 1003 ms at 100 ms gives 10; a late tick can
            // skip numbers.
            totalTicks = (actualTicks / interval);

            // Handlers run on the timer's own task, so a slow handler delays the next tick.
            Tick?.Invoke(this, new TickEventArgs(TimeSpan.FromMilliseconds(actualTicks), totalTicks));

            // Determine the next time the timer should stop
            nextStop = interval * ((watch.ElapsedMilliseconds / interval) + 1);
          }
          else if (diff < 16)
          {
            // Use a CPU core that we don't need to be using much
            var stop = nextStop; // Eliminate any potential for access-to-modified-closure
            // Within 16 ms of the deadline it spins rather than yields, for finer timing at the
            // cost of CPU.
            SpinWait.SpinUntil(() =>
            {
              return watch.ElapsedMilliseconds >= stop;
            });
            continue;
          }

          // Sleep without locking up a CPU core
          Thread.Yield();
        }
      }, m_cancelSource.Token, TaskCreationOptions.LongRunning);

      task.Start();
    }

    void Process()
    {
      var sw = Stopwatch.StartNew();

      while (true)
      {

      }
    }

    public void HighPrecisionTimer2(int interval)
    {
      m_interval = interval;

      new Thread(Process) { Priority = ThreadPriority.Highest }.Start();


      m_cancelSource = new CancellationTokenSource();
      var watch = Stopwatch.StartNew();

      var actualTicks = 0L;
      var totalTicks = 0L;
      long nextStop = interval;

      var task = new Task(() =>
      {
        while (!m_cancelSource.IsCancellationRequested)
        {
          var diff = nextStop - watch.ElapsedMilliseconds;

          if (diff <= 0)
          {
            // Time's up!
            actualTicks = watch.ElapsedMilliseconds;
            totalTicks = (actualTicks / interval);

            Tick?.Invoke(this, new TickEventArgs(TimeSpan.FromMilliseconds(actualTicks), totalTicks));

            // Determine the next time the timer should stop
            nextStop = interval * ((watch.ElapsedMilliseconds / interval) + 1);
          }
          else if (diff < 16)
          {
            // Use a CPU core that we don't need to be using much
            var stop = nextStop; // Eliminate any potential for access-to-modified-closure
            SpinWait.SpinUntil(() =>
            {
              return watch.ElapsedMilliseconds >= stop;
            });
            continue;
          }

          // Sleep without locking up a CPU core
          Thread.Yield();
        }
      }, m_cancelSource.Token, TaskCreationOptions.LongRunning);

      task.Start();
    }

    public void Dispose()
    {
      // Cancellation ends the loop at its next check; the source is not disposed.
      m_cancelSource.Cancel();
    }
  }
}
