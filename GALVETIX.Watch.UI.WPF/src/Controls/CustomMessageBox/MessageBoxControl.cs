/*
 * Content control for the custom message boxes. It exposes header, message, type and progress as
 * dependency properties for its template, and it builds its own close, cancel, OK, delete and copy
 * commands. Every public constructor chains to the private one, so the commands exist before the
 * type, header and message are set. Close, Cancel and OK only close the hosting window. Delete
 * runs the supplied task and records the outcome in Result and Error, which callers read after the
 * window closes. The message can follow the application culture through GetCultureMessageFunc.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Watch.UI.WPF.Framework.Language;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;

namespace GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox
{
  public class MessageBoxControl : Control
  {
    #region DependencyProperties

    public static readonly DependencyProperty HeaderProperty =
    DependencyProperty.Register("Header", typeof(string), typeof(MessageBoxControl));

    public string Header
    {
      get { return (string)GetValue(HeaderProperty); }
      set { SetValue(HeaderProperty, value); }
    }


    public static readonly DependencyProperty MessageProperty =
      DependencyProperty.Register("Message", typeof(string), typeof(MessageBoxControl));

    public string Message
    {
      get { return (string)GetValue(MessageProperty); }
      set { SetValue(MessageProperty, value); }
    }

    public static readonly DependencyProperty TypeProperty =
      DependencyProperty.Register("Type", typeof(MessageBoxWindowType), typeof(MessageBoxControl));
    public MessageBoxWindowType Type
    {
      get { return (MessageBoxWindowType)GetValue(TypeProperty); }
      set { SetValue(TypeProperty, value); }
    }


    public static readonly DependencyProperty CloseCommandProperty =
     DependencyProperty.Register("CloseCommand", typeof(ICommand), typeof(MessageBoxControl));
    public ICommand CloseCommand
    {
      get { return (ICommand)GetValue(CloseCommandProperty); }
      set { SetValue(CloseCommandProperty, value); }
    }

    public static readonly DependencyProperty CancelCommandProperty =
      DependencyProperty.Register("CancelCommand", typeof(ICommand), typeof(MessageBoxControl));
    public ICommand CancelCommand
    {
      get { return (ICommand)GetValue(CancelCommandProperty); }
      set { SetValue(CancelCommandProperty, value); }
    }

    public static readonly DependencyProperty DeleteCommandProperty =
      DependencyProperty.Register("DeleteCommand", typeof(ICommand), typeof(MessageBoxControl));
    public ICommand DeleteCommand
    {
      get { return (ICommand)GetValue(DeleteCommandProperty); }
      set { SetValue(DeleteCommandProperty, value); }
    }


    public static readonly DependencyProperty CopyToClipboardCommandProperty =
       DependencyProperty.Register("CopyToClipboardCommand", typeof(ICommand), typeof(MessageBoxControl), new PropertyMetadata(null));
    public ICommand CopyToClipboardCommand
    {
      get { return (ICommand)GetValue(CopyToClipboardCommandProperty); }
      set { SetValue(CopyToClipboardCommandProperty, value); }
    }

    public static readonly DependencyProperty OkCommandProperty =
     DependencyProperty.Register("OkCommand", typeof(ICommand), typeof(MessageBoxControl), new PropertyMetadata(null));
    public ICommand OkCommand
    {
      get { return (ICommand)GetValue(OkCommandProperty); }
      set { SetValue(OkCommandProperty, value); }
    }



    public static readonly DependencyProperty InProgressProperty =
     DependencyProperty.Register("InProgress", typeof(bool), typeof(MessageBoxControl));
    public bool InProgress
    {
      get { return (bool)GetValue(InProgressProperty); }
      set { SetValue(InProgressProperty, value); }
    }


    /// <summary>
    /// The public constructors bind CurrentCulture to the application culture binding. Each change
    /// goes through the static callback to the overridable CurrentCultureChanged instance method.
    /// </summary>
    public static readonly DependencyProperty CurrentCultureProperty =
     DependencyProperty.Register("CurrentCulture", typeof(CultureInfo), typeof(MessageBoxControl), new PropertyMetadata(null, CurrentCultureChangedCallback));
    public CultureInfo CurrentCulture
    {
      get { return (CultureInfo)GetValue(CurrentCultureProperty); }
      set { SetValue(CurrentCultureProperty, value); }
    }

    private static void CurrentCultureChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    { ((MessageBoxControl)d).CurrentCultureChanged(e); }
    #endregion

    #region prop

    /// <summary>
    /// Task run by DeleteCommand. When it is null, Delete just reports success and closes the
    /// window.
    /// </summary>
    private readonly Func<Task> m_onDeleteAction;

    /// <summary>
    /// True only after DeleteCommand has finished without the task throwing. It stays false when
    /// the window is closed by any other command.
    /// </summary>
    public bool Result { get; private set; }
    /// <summary>
    /// Holds the exception thrown by the delete task, or null.
    /// </summary>
    public Exception Error { get; private set; }

    /// <summary>
    /// When set, this is called on each culture change to produce the message text. When it is left
    /// null, the message stays as it was first given.
    /// </summary>
    public Func<string> GetCultureMessageFunc { get; set; }

    #endregion


    #region ctor

    /// <summary>
    /// The header comes from Error().ProvideBinding(). The exception must not be null, because the
    /// chained constructor reads its Message.
    /// </summary>
    public MessageBoxControl(Exception exception)
     : this(new Error().ProvideBinding(), exception)
    { }


    public MessageBoxControl(BindingBase headerBinding, Exception exception)
    : this(headerBinding,
           new Binding { Source = exception.Message },
           MessageBoxWindowType.Error)
    { }

    public MessageBoxControl(BindingBase headerBinding, BindingBase messageBinding, MessageBoxWindowType type = MessageBoxWindowType.Information, Func<Task> onDeleteAction = null) : this()
    {
      m_onDeleteAction = onDeleteAction;
      Type = type;
      SetBinding(HeaderProperty, headerBinding);
      SetBinding(MessageProperty, messageBinding);
      // Any culture callback raised while the constructor runs finds GetCultureMessageFunc still
      // null, because it can only be assigned after construction, so the message set above stays.
      SetBinding(CurrentCultureProperty, LanguageResourceExtension.GetApplicationCultureBinding());
    }

    public MessageBoxControl(BindingBase headerBinding, string message, MessageBoxWindowType type = MessageBoxWindowType.Information, Func<Task> onDeleteAction = null) : this()
    {
      m_onDeleteAction = onDeleteAction;
      Type = type;
      SetBinding(HeaderProperty, headerBinding);
      // Message is assigned directly here rather than bound. A later culture change with
      // GetCultureMessageFunc set overwrites it.
      Message = message;
      SetBinding(CurrentCultureProperty, LanguageResourceExtension.GetApplicationCultureBinding());
    }

    /// <summary>
    /// Runs before every public constructor body. The lambdas read m_onDeleteAction only when they
    /// execute, so assigning that field afterwards still takes effect.
    /// </summary>
    private MessageBoxControl()
    {
      CloseCommand = CommandHelper.Instance.NewCmd(o =>
      {
        Window.GetWindow(this)?.Close();
      }, o =>
      {
        // CanExecute stays false until the control sits inside a window, so the buttons are
        // disabled before Window.Content is assigned.
        return Window.GetWindow(this) != null;
      });

      CancelCommand = CommandHelper.Instance.NewCmd(o =>
      {
        Window.GetWindow(this)?.Close();
      }, o =>
      {
        return Window.GetWindow(this) != null;
      });

      OkCommand = CommandHelper.Instance.NewCmd(o =>
      {
        Window.GetWindow(this)?.Close();
      },o=>
      {
        return Window.GetWindow(this)!=null;
      });

      // The window closes in finally, after the task completes or throws. This means Result and
      // Error are already set when Closed handlers read them.
      DeleteCommand = CommandHelper.Instance.NewCmd(async o =>
      {
        try
        {
          InProgress = true;
          if (m_onDeleteAction != null) await m_onDeleteAction();
          InProgress = false;
          Result = true;
        }
        catch (Exception ex)
        {
          // A throwing task is not rethrown; the exception reaches callers through Error.
          Result = false;
          Error = ex;
        }
        finally
        {
          Window.GetWindow(this)?.Close();
        }
      });

      CopyToClipboardCommand = CommandHelper.Instance.NewCmd(o =>
      {
        // Clipboard exceptions are swallowed, so a failed copy changes nothing visible.
        try { Clipboard.SetText(Message, TextDataFormat.Text); }
        catch { }
      }, o=> true);
    }

    protected virtual void CurrentCultureChanged(DependencyPropertyChangedEventArgs e)
    {
      // SetCurrentValue changes Message without removing a binding placed on it, which a plain
      // property assignment would do.
      if (GetCultureMessageFunc != null)
        SetCurrentValue(MessageProperty, GetCultureMessageFunc());
    }
    #endregion
  }
}
