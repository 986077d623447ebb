/*
 * Shows a three-way skip/overwrite question in its own shared MessageBoxCustomWindow of 472 by
 * 243, separate from the window used by MessageBoxCustomWindow's methods. The control's cancel, OK
 * and delete commands are replaced so that each stores an answer in a captured variable and closes
 * the window. A Closed handler releases a semaphore, which the async method awaits before
 * returning that answer.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Controls;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;

namespace GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox
{
  /// <summary>
  /// Adds no members; only its type differs from MessageBoxControl.
  /// </summary>
  public class SkipOverwriteMessageBoxControl : MessageBoxControl
  {
    public SkipOverwriteMessageBoxControl(BindingBase headerBinding, BindingBase messageBinding, MessageBoxWindowType type = MessageBoxWindowType.Information, Func<Task> onDeleteAction = null)
   : base(headerBinding, messageBinding, type, onDeleteAction)
    {}
  }

  public class SkipOverwriteMessageBox : CustomWindow
  {
    private static MessageBoxCustomWindow _instance;

    /// <summary>
    /// Inside this class a plain Window refers to this property, which is why the commands below
    /// spell out System.Windows.Window.
    /// </summary>
    private static MessageBoxCustomWindow Window
    {
      get
      {
        if (_instance == null)
        {
          _instance = new MessageBoxCustomWindow();
          _instance.Width = 472;
          _instance.Height = 243;
          EventHandler closed = null;
          closed = (sender, args) =>
          { _instance.Closed -= closed; _instance = null; };
          _instance.Closed += closed;
        }
        return _instance;
      }
    }
    public static async Task<bool?> ShowCompositeConsoleSkipOverwriteQuestion(Window owner, BindingBase header, BindingBase message)
    {
      var control = new SkipOverwriteMessageBoxControl(header, message);

      // Cancel gives null, OK gives true and Delete gives false. Closing the window any other way,
      // including CloseCommand, leaves null.
      bool ? res = null;
      control.CancelCommand = CommandHelper.Instance.NewCmd(o =>
      {
        res = null;
        System.Windows.Window.GetWindow(control)?.Close();
      });
      control.OkCommand = CommandHelper.Instance.NewCmd(o =>
      {
        res = true;
        System.Windows.Window.GetWindow(control)?.Close();
      });
      control.DeleteCommand = CommandHelper.Instance.NewCmd(o =>
        {
          res = false;
          System.Windows.Window.GetWindow(control)?.Close();
        });
     

      Window.Content = control;
      EventHandler closed = null;
      SemaphoreSlim awaiter = new SemaphoreSlim(0);

      closed = (sender, args) =>
      {
        ((MessageBoxCustomWindow)sender).Closed -= closed;
        awaiter.Release();
      };
      Window.Closed += closed;
      MessageBoxCustomWindow.Activate(owner, Window);
      // Waits for the Closed handler's release without blocking the UI thread.
      await awaiter.WaitAsync();
      return res;
    }
  }
}
