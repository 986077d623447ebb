/*
 * Yes/No/Cancel and Reset/Cancel questions built on YesNoCancelMessageBoxControl, shown in a
 * shared window of this class's own type at 472 by 243. ShowQuestion runs the box modally and maps
 * the commands through DialogResult. ShowQuestionAsync shows it modelessly and awaits a semaphore
 * that is released on close. In both, OK answers true, Delete answers false, and Cancel or any
 * other way of closing answers null.
 */
using System;
using System.Windows;
using System.Windows.Data;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Controls;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using System.Threading;
using System.Threading.Tasks;

namespace GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox
{
  public class YesNoCancelMessageBox : CustomWindow
  {
    private static YesNoCancelMessageBox _instance;

    /// <summary>
    /// Created lazily and cleared on Closed, so a new window is built after each close.
    /// </summary>
    private static YesNoCancelMessageBox Window
    {
      get
      {
        if (_instance == null)
        {
          _instance = new YesNoCancelMessageBox();
          _instance.Width = 472;
          _instance.Height = 243;
          EventHandler closed = null;
          closed = (sender, args) =>
          {
            _instance.Closed -= closed;
            _instance = null;
          };
          _instance.Closed += closed;
        }
        return _instance;
      }
    }

    public static bool? ShowResetCancelQuestion(Window owner, BindingBase header, BindingBase message,
    MessageBoxWindowType windowType, BindingBase resetText = null)
    {
      // Among yes, no and reset, only the reset button is shown.
      return ShowQuestion(owner, header, message, windowType, resetText, showYes: false, showNo: false, showReset: true);
    }

    public static bool? ShowYesNoCancelQuestion(Window owner, BindingBase header, BindingBase message,
    MessageBoxWindowType windowType)
    {
      return ShowQuestion(owner, header, message, windowType, null, showYes: true, showNo: true, showReset: false);
    }

    public static bool? ShowQuestion(Window owner, BindingBase header, BindingBase message,
      MessageBoxWindowType windowType, BindingBase resetText, bool showYes, bool showNo, bool showReset)
    {
      var ctrl = new YesNoCancelMessageBoxControl(header, message, windowType)
      {
        ShowYes = showYes,
        ShowNo = showNo,
        ShowReset = showReset,
      };

      // A null resetText falls back to the txt_btnReset binding.
      ctrl.SetBinding(YesNoCancelMessageBoxControl.BtnResetTextProperty, resetText ?? new txt_btnReset().ProvideBinding());

      return ShowQuestion(owner, ctrl);
    }

    public static async Task<bool?> ShowQuestionAsync(Window owner, BindingBase header, BindingBase message,
    MessageBoxWindowType windowType)
    {
      var control = new YesNoCancelMessageBoxControl(header, message, windowType)
      {
        ShowYes = true,
        ShowNo = true,
      };

      return await ShowQuestionAsync(owner, control);
    }

    private static bool? ShowQuestion(Window owner, YesNoCancelMessageBoxControl control)
    {
      // Stays true unless OK or Delete runs. Cancel and a title-bar close therefore both yield
      // null, even though Cancel sets DialogResult to false.
      bool isCanceled = true;

      control.CancelCommand = CommandHelper.Instance.NewCmd(o =>
      {
        System.Windows.Window window = System.Windows.Window.GetWindow(control);
        if (window != null)
          window.DialogResult = false;
      });

      control.OkCommand = CommandHelper.Instance.NewCmd(o =>
      {
        isCanceled = false;
        System.Windows.Window window = System.Windows.Window.GetWindow(control);
        if (window != null)
          window.DialogResult = true;
      });

      control.DeleteCommand = CommandHelper.Instance.NewCmd(o =>
      {
        isCanceled = false;
        System.Windows.Window window = System.Windows.Window.GetWindow(control);
        if (window != null)
          window.DialogResult = false;
      });

      Window.Content = control;
      var result = MessageBoxCustomWindow.ShowDialog(owner, Window);

      // For example, Delete sets isCanceled to false and DialogResult to false, giving false;
      // Cancel leaves isCanceled true, giving null.
      return isCanceled ? null : result;
    }

    public static async Task<bool?> ShowQuestionAsync(Window owner, YesNoCancelMessageBoxControl control)
    {
      // Same mapping as ShowQuestion, but kept in res because the window is closed directly rather
      // than through DialogResult.
      bool? res = null;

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
        ((System.Windows.Window)sender).Closed -= closed;
        awaiter.Release();
      };
      Window.Closed += closed;
      MessageBoxCustomWindow.Activate(owner, Window);

      // The answer is read only after the Closed handler has released the semaphore.
      await awaiter.WaitAsync();
      return res;
    }
  }
}
