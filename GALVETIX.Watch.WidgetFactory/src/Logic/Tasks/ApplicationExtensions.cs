/*
 * Adds DoEvents to Application: it pushes a nested dispatcher frame and queues a
 * Background-priority callback that ends it. Pending higher-priority dispatcher work, such as
 * input and rendering, therefore runs before the call returns.
 */
using System.Windows;
using System.Windows.Threading;

namespace GALVETIX.Watch.WidgetFactory.Logic.Tasks
{
  public static class ApplicationExtensions
  {
    private delegate void ExitFrameHandler(DispatcherFrame frame);

    public static void DoEvents(this Application application)
    {
      var frame = new DispatcherFrame();
      Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background,
        new ExitFrameHandler(frm => frm.Continue = false), frame);
      Dispatcher.PushFrame(frame);
    }
  }
}
