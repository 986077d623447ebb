/*
 * Runs queued commands one at a time in arrival order. Enqueue adds to a blocking collection, and
 * a consumer task started in the constructor takes each command and runs its task on the calling
 * thread under the default scheduler, skipping tasks already canceled or completed.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using GALVETIX.Watch.UI.WPF.Framework;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Commands
{
  public class CommandQueue: IDisposable
  {
    readonly BlockingCollection<IwCommand> m_queue = new BlockingCollection<IwCommand>();
    readonly TaskScheduler m_uiScheduler;

    public CommandQueue()
    {
      m_uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
      for (int i = 0; i < 1; i++)
      {
        Task.Factory.StartNew(Consume);
      }
    }

    public void Enqueue(IwCommand cmd, CancellationToken ct=default(CancellationToken))
    {
      m_queue.Add(cmd, ct);
    }

    private void Consume()
    {
      foreach (var cmd in m_queue.GetConsumingEnumerable())
      {
        try
        {
          if (!cmd.Task.IsCanceled && !cmd.Task.IsCompleted)
          {
            // RunSynchronously throws InvalidOperationException for a task that was already
            // started elsewhere; that command is skipped and the loop keeps consuming.
            cmd.Task.RunSynchronously(TaskScheduler.Default);
          }
        }
        catch(InvalidOperationException)
        {
          continue;
        }
      }
    }

    public void Dispose()
    {
      throw new NotImplementedException();
    }
  }
}
