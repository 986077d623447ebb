/*
 * A queued command that fills a repeater view widget's Items with the repeaters of its monitoring
 * network and sets its selection. The constructor builds an unstarted task, so CommandQueue's
 * not-canceled, not-completed check passes and the queue runs it. The task body passes the work to
 * UI.Run at Normal dispatcher priority. That work waits for the widget's Load before touching any
 * widget property.
 */
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.WidgetFactory.Widgets.DeviceExplorer;
using GALVETIX.Watch.WidgetFactory.Widgets.RepeaterView;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Commands.Repeater
{
  /// <summary>
  /// Initializes repeater that is associated with that widget
  /// </summary>
  public class InitRepeater : IwCommand
  {
    readonly RepeaterViewWidget m_widget;
    readonly DeviceRepeater m_selectedItem;
    readonly MonitoringNetwork m_associatedObject;
    Task m_task;

    public InitRepeater(RepeaterViewWidget widget, DeviceRepeater selectedItem, MonitoringNetwork associatedObject = null)
    {
      m_widget = widget;
      m_selectedItem = selectedItem;
      m_associatedObject = associatedObject;
      // Execute is called with the default token here, so its cancellation check never throws at
      // construction.
      Task = this.Execute();
    }

    public bool IsPreempt(IwCommand cmd)
    {
      return false;
    }

    public void Cancel()
    {
    }

    public Task Task { get; }

    private Task Execute(CancellationToken ct = default(CancellationToken))
    {
      ct.ThrowIfCancellationRequested();
      return new Task(() =>
      {
        GALVETIX.Watch.UI.WPF.Framework.UI.Run(async () =>
        {
          await m_widget.Load;
          // The network handed in (OnShow passes it, after UninitRepeater cleared it) is set once
          // loaded; a switch between repeaters keeps the widget's own.
          if (m_associatedObject != null)
          {
            m_widget.MonitoringNetwork = m_associatedObject;
          }
          // Clearing first means repeaters from an earlier network don't stay listed after the
          // refill.
          m_widget.Items.Clear();

          foreach (var x in m_widget.MonitoringNetwork.Iterate<DeviceRepeater>())
          {
            m_widget.Items.Add(x);
          }
          // A given repeater wins; a null one, as passed by OnShow, selects the first listed
          // repeater, or null if the network has none. If this assignment changes the selection,
          // it runs the widget's SelectedItem callback.
          m_widget.SelectedItem = m_selectedItem ?? m_widget.Items.FirstOrDefault();
          return 0;
        }, DispatcherPriority.Normal);
      }, ct);
    }

    private HierarchyViewWidget FindMaster(RepeaterViewWidget widget)
    {
      return widget.AssociatedDesktop.Widgets.OfType<HierarchyViewWidget>().FirstOrDefault();
    }
  }
}
