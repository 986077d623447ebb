/*
 * Static entry points that show a MessageBoxControl inside one shared MessageBoxCustomWindow,
 * either modeless through Activate or modal through ShowDialog. The shared window is created
 * lazily at 400 by 206 and forgotten when it closes. A call made while a box is open therefore
 * swaps that box's content instead of opening a second window. The delete question attaches a
 * Closed handler that copies the control's Result and Error and releases a semaphore, so the
 * caller can await the answer without blocking the UI thread. Activate and ShowDialog share the
 * owner handling: a missing owner is replaced by an invisible window centered on the main window,
 * and the owner is disabled until the box closes.
 */
using System;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Interop;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Controls;
using System.Reactive.Linq;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.UI.WPF.Framework.Language;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;

namespace GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox
{
  public class MessageBoxCustomWindow : CustomWindow
  {
    #region Static window env

    /// <summary>
    /// The shared instance, which is null whenever no box is open.
    /// </summary>
    private static MessageBoxCustomWindow _instance;

    private static MessageBoxCustomWindow Window
    {
      get
      {
        if (_instance == null)
        {
          _instance = new MessageBoxCustomWindow();
          _instance.Width = 400;
          _instance.Height = 206;
          EventHandler closed = null;
          closed = (sender, args) =>
          { _instance.Closed -= closed; _instance = null;};
          _instance.Closed += closed;
        }
        return _instance;
      }
    }

    #endregion

    #region Queue console
    public static void ShowCompositeConsoleDialog(Window owner, string header, Exception ex)
    {
      ShowCompositeConsoleDialog(owner, new Binding {Source = header}, ex);
    }

    public static void ShowCompositeConsoleDialog(Window owner, BindingBase header, Exception ex)
    {
      // Inside this class, a plain Window refers to the static property, so each call reuses or
      // creates the shared window and replaces its content.
      Window.Content = new MessageBoxControl(header, ex);
      Activate(owner, Window);
    }

    public static void ShowCompositeConsoleDialog(Window owner, string header, string message,
      MessageBoxWindowType type = MessageBoxWindowType.Information)
    {
      ShowCompositeConsoleDialog(owner, new Binding{Source = header}, new Binding {Source = message}, type);
    }
    public static void ShowCompositeConsoleDialog(Window owner, BindingBase header, BindingBase message,
     MessageBoxWindowType type = MessageBoxWindowType.Information)
    {
      Window.Content = new MessageBoxControl(header, message, type: type);
      Activate(owner, Window);
    }


    public static void ShowCompositeConsoleDialog(Window owner, BindingBase header, string message, Func<string> getCultureMessageFunc)
    {
      // GetCultureMessageFunc lets the fixed message be regenerated whenever the application
      // culture changes.
      Window.Content = new MessageBoxControl(header, new Binding { Source = message }) { GetCultureMessageFunc = getCultureMessageFunc };
      Activate(owner, Window);
    }


    public static bool? ShowCompositeConsoleModalDialog(Window owner, string header, string message, MessageBoxWindowType type = MessageBoxWindowType.Information)
    {
      return ShowCompositeConsoleModalDialog(owner, new Binding {Source = header}, new Binding {Source = message}, type);
    }

    public static bool? ShowCompositeConsoleModalDialog(Window owner, BindingBase header, string message, Func<string> getCultureMessageFunc)
    {
      Window.Content = new MessageBoxControl(header, new Binding { Source = message }) { GetCultureMessageFunc = getCultureMessageFunc };
      // Blocks until the box closes. The result is the window's DialogResult, or null if showing
      // it failed.
      return ShowDialog(owner, Window);
    }
    public static bool? ShowCompositeConsoleModalDialog(Window owner, BindingBase header, BindingBase message,
      MessageBoxWindowType type = MessageBoxWindowType.Information)
    {
      Window.Content = new MessageBoxControl(header, message, type: type);
      return ShowDialog(owner, Window);
    }

    public static async Task<Tuple<bool, Exception>> ShowCompositeConsoleDeleteQuestion(Window owner, string header, string message, Func<Task> onOk)
    {
      return await ShowCompositeConsoleDeleteQuestion(owner, new Binding {Source = header}, new Binding { Source = message }, onOk);
    }

    public static async Task<Tuple<bool, Exception>> ShowCompositeConsoleDeleteQuestion(Window owner, BindingBase header, BindingBase message, Func<Task> onOk)
    {
      var ctrl = new MessageBoxControl(header, message, MessageBoxWindowType.Delete, onOk);
      Window.Content = ctrl;
      bool res = false;
      Exception error = null;
      EventHandler closed = null;
      // The initial count is 0, so WaitAsync stays pending until the Closed handler releases the
      // semaphore once.
      SemaphoreSlim awaiter = new SemaphoreSlim(0);

      closed = (sender, args) =>
      {
        ((MessageBoxCustomWindow) sender).Closed -= closed;
        // Read inside Closed, after DeleteCommand's finally block has closed the window, so the
        // values reflect the delete task's outcome. Closing through Close or Cancel gives (false,
        // null).
        res = ctrl.Result;
        error = ctrl.Error;
        awaiter.Release();
      };
      Window.Closed += closed;
      Activate(owner, Window);

      await awaiter.WaitAsync();
      // Disposed only after its single release has been consumed by the await above.
      awaiter.Dispose();
      return Tuple.Create(res, error);
    }
    

    public static Tuple<bool, Exception> ShowCompositeConsoleQuestion(Window owner, string header, string message, Func<Task> onOk, 
      bool disableOwner = true)
    {
      return ShowCompositeConsoleQuestion(owner, new Binding {Source = header}, new Binding {Source = message}, onOk, disableOwner);
    }

    public static Tuple<bool, Exception> ShowCompositeConsoleQuestion(Window owner, BindingBase header, BindingBase message, Func<Task> onOk,
      bool disableOwner = true)
    {
      // Same setup as the delete question, but with the Confirm type; onOk runs through
      // DeleteCommand.
      var ctrl = new MessageBoxControl(header, message, MessageBoxWindowType.Confirm, onOk);
      Window.Content = ctrl;
      bool res = false;
      Exception error = null;
      EventHandler closed = null;
      SemaphoreSlim awaiter = new SemaphoreSlim(0);

      closed = (sender, args) =>
      {
        ((MessageBoxCustomWindow)sender).Closed -= closed;
        res = ctrl.Result;
        error = ctrl.Error;
        awaiter.Release();
      };
      Window.Closed += closed;
      // Passing false for disableOwner leaves the owner usable while the box is open.
      Activate(owner, Window, disableOwner);
      return Tuple.Create(res, error);
    }
    #endregion


    public static void Activate(Window owner, Window w, bool disableOwner = true)
    {
      // caller is captured before owner may be replaced below, so it remains the real window (or
      // the main window) to reactivate later.
      var caller = owner ?? Application.Current.MainWindow;
      Window dialogPositioningWindow = null;

      // temporary window for showing dialog in center of active window if no owner specified
      if (owner == null)
      {
        // This window is invisible: zero-size, borderless, transparent and hidden from the
        // taskbar. Because it is centered on the main window, it gives the box a centering anchor.
        Window tempOwner = new Window()
        {
          Width = 0,
          Height = 0,
          WindowStyle = WindowStyle.None,
          ResizeMode = ResizeMode.NoResize,
          AllowsTransparency = true,
          Background = null,
          ShowInTaskbar = false,
          Owner = Application.Current.MainWindow,
          WindowStartupLocation = WindowStartupLocation.CenterOwner
        };

        dialogPositioningWindow = tempOwner;
        owner = tempOwner;
      }


      try
      {
        if (dialogPositioningWindow != null)
          dialogPositioningWindow.Show();

        // With a temporary owner, the invisible window is the one disabled. On close it is closed
        // rather than re-enabled.
        if(disableOwner)
          owner.IsEnabled = false;

        w.Owner = owner;
        w.WindowStartupLocation = WindowStartupLocation.CenterOwner;

        EventHandler closed = null;
        // The handler unsubscribes itself. A temporary owner is closed and focus goes back to
        // caller; otherwise the real owner is re-enabled.
        closed = (sender, args) =>
        {
          w.Closed -= closed;

          if (dialogPositioningWindow != null)
          {
            dialogPositioningWindow.Close();
            caller?.Activate();
          }
          else
            owner.IsEnabled = true;
        };

        w.Closed += closed;
        
        // The shared window may already be visible from an earlier call. In that case Show is
        // skipped and the window is only restored and brought forward.
        if (!w.IsVisible)
          w.Show();

        if (w.WindowState == WindowState.Minimized)
          w.WindowState = WindowState.Normal;

        w.Activate();
      }
      catch
      {
        // Any exception is swallowed once the temporary owner is removed, so the box may not
        // appear.
        if (dialogPositioningWindow != null)
          dialogPositioningWindow.Close();
      }
    }

    /// <summary>
    /// Same owner handling as Activate, but modal: the call returns only when w closes.
    /// </summary>
    public static bool? ShowDialog(Window owner, Window w, bool disableOwner = true)
    {
      var caller = owner ?? Application.Current.MainWindow;
      Window dialogPositioningWindow = null;

      // temporary window for showing dialog in center of active window if no owner specified
      if (owner == null)
      {
        Window tempOwner = new Window()
        {
          Width = 0,
          Height = 0,
          WindowStyle = WindowStyle.None,
          ResizeMode = ResizeMode.NoResize,
          AllowsTransparency = true,
          Background = null,
          ShowInTaskbar = false,
          Owner = Application.Current.MainWindow,
          WindowStartupLocation = WindowStartupLocation.CenterOwner
        };

        dialogPositioningWindow = tempOwner;
        owner = tempOwner;
      }


      try
      {
        if (dialogPositioningWindow != null)
          dialogPositioningWindow.Show();

        if (disableOwner)
          owner.IsEnabled = false;

        w.Owner = owner;
        w.WindowStartupLocation = WindowStartupLocation.CenterOwner;

        EventHandler closed = null;
        closed = (sender, args) =>
        {
          w.Closed -= closed;

          if (dialogPositioningWindow != null)
          {
            dialogPositioningWindow.Close();
            caller?.Activate();
          }
          else
            owner.IsEnabled = true;
        };

        w.Closed += closed;

    
        if (w.WindowState == WindowState.Minimized)
          w.WindowState = WindowState.Normal;

        // Blocks until w closes and returns its DialogResult.
        return w.ShowDialog();
      }
      catch
      {
        if (dialogPositioningWindow != null)
          dialogPositioningWindow.Close();
      }

      // Reached only when an exception was caught above.
      return null;
    }
  }
}
