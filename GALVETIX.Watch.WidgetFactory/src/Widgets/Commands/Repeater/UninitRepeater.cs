using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.WidgetFactory.Widgets.RepeaterView;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Commands.Repeater
{
  /// <summary>
  /// Uninitializes the repeater view widget.
  /// </summary>
  public class UninitRepeater : IwCommand
  {
    readonly RepeaterViewWidget m_widget;
    Task m_task;

    public UninitRepeater(RepeaterViewWidget widget)
    {
      this.m_widget = widget;
      this.Task = this.Execute();
    }

    public bool IsPreempt(IwCommand cmd)
    {
      return false;
    }

    public void Cancel()
    {
    }

    /// <summary>
    /// Returns Task of current command
    /// </summary>
    public Task Task { get; }

    /// <summary>
    /// Is used to destroy feed container and clear some UI elements
    /// </summary>
    private Task Execute(CancellationToken ct = default(CancellationToken))
    {
      ct.ThrowIfCancellationRequested();
      return new Task(() =>
      {
        // Every step runs on the dispatcher, because the slots and dependency properties belong to
        // the UI thread.
        GALVETIX.Watch.UI.WPF.Framework.UI.Run(() =>
        {
          // Requires the template to be applied, since the slots are found there.
          m_widget.Slot1.Reset();
          m_widget.Slot2.Reset();
          // The selection is cleared before Items so the selected repeater is never one missing
          // from the list.
          m_widget.SelectedItem = null;
          m_widget.Items.Clear();
          // Setting the network to null also clears Items again through its change callback.
          m_widget.MonitoringNetwork = null;
          return 0;
        }, DispatcherPriority.Normal);
      }, ct);
    }
  }
}
