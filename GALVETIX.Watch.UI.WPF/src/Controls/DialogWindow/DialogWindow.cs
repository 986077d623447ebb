/*
 * A window that plays the part of the standard message box while hosting an arbitrary control as
 * its content. Every Show overload funnels into the one taking a content control. That method
 * creates the window and fills in its caption, text, button set, icon and default result. Then,
 * depending on the options value, it shows the window modally, shows it modelessly, or hands the
 * message to the system MessageBox. The OK, Cancel, Yes and No routed commands are bound at class
 * level; each stores its result on the window and closes it, and that result is what a modal Show
 * returns. A static list of threads sends a re-entering thread to the system MessageBox.
 */
using GALVETIX.AppFramework.UICore.Windows;
using GALVETIX.Description;
using GALVETIX.Watch.UI.WPF.Converters;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GALVETIX.Watch.UI.WPF.Controls.DialogWindow
{
    /// <summary>
    /// Класс, реализующий окно аналогичное <see cref="MessageBox"/>, 
    /// с возможностью размещения на нём пользовательских элементов управления
    /// </summary>
    public class DialogWindow : AppFrameworkWindow
    {
        #region Поля
 
        /// <summary>
        /// Коллекция потоков, в которых производиться попытка открытие окна, 
        /// по завершении попытки, соответствующий открытию окна, поток удаляется из коллекции
        /// </summary>
        static List<Thread> s_monitors = new List<Thread>();
        
        #endregion //Поля
        
        #region Свойства
        
        /// <summary>
        /// Registered in the static constructor with an empty-string default and a change callback
        /// that does nothing.
        /// </summary>
        public static readonly DependencyProperty CaptionProperty; 
        /// <summary> Заголовок </summary>
        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }
        private static void OnCaptionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        { 
        }

        /// <summary>
        /// Registered without metadata, so the text is null until Show assigns it.
        /// </summary>
        public static readonly DependencyProperty MessageTextProperty; 
        /// <summary> Текст сообщения </summary> 
        public string MessageText
        {
            get { return (string)GetValue(MessageTextProperty); }
            set { SetValue(MessageTextProperty, value); }
        }

        public static readonly DependencyProperty MessageBoxButtonsProperty; 
        /// <summary> Набор кнопок, показываемых в окне </summary> 
        public MessageBoxButton MessageBoxButtons
        {
            get { return (MessageBoxButton)GetValue(MessageBoxButtonsProperty); }
            set { SetValue(MessageBoxButtonsProperty, value); }
        }

        public static readonly DependencyProperty MessageBoxImageProperty; 
        /// <summary> Вид иконки </summary>
        public MessageBoxImage MessageBoxImage
        {
            get { return (MessageBoxImage)GetValue(MessageBoxImageProperty); }
            set { SetValue(MessageBoxImageProperty, value); }
        }

        /// <summary> Результат, возвращаемый после закрытия окна </summary>
        public MessageBoxResult MessageBoxResult { get; private set; }

        #endregion
        
        #region Конструкторы
        
        static DialogWindow()
        {
            CaptionProperty = DependencyProperty.Register("Caption", typeof(string), typeof(DialogWindow), new PropertyMetadata("", OnCaptionChanged));
            MessageTextProperty = DependencyProperty.Register("MessageText", typeof(string), typeof(DialogWindow));
            MessageBoxButtonsProperty = DependencyProperty.Register("MessageBoxButtons", typeof(MessageBoxButton), typeof(DialogWindow), new PropertyMetadata(MessageBoxButton.OK));
            MessageBoxImageProperty = DependencyProperty.Register("MessageBoxImage", typeof(MessageBoxImage), typeof(DialogWindow), new PropertyMetadata(MessageBoxImage.None));
           
            // Points the default style lookup at the DialogWindow type, so the window's look comes
            // from the style keyed to that type rather than the base window's style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DialogWindow), new FrameworkPropertyMetadata(typeof(DialogWindow)));
            
            // Runs once per type, after the properties are registered, so the commands and their
            // class bindings exist before any instance is created.
            InitilizeButtonsCommands();
        }
        
        
        /// <summary>
        /// Конструктор
        /// </summary>
        protected internal DialogWindow()
        {
            //Show the window in the center of the the message box owner
            WindowStartupLocation = WindowStartupLocation.CenterOwner; 
	        
            //Use the application icon
            Icon = Config.IconConsole.ToImageSource();
        }

        #endregion
        
        #region Методы
        
        protected override void OnInitialized(EventArgs e)
        { 
            base.OnInitialized(e); 
            
        }
        #endregion //Методы
        
        #region Команды

        #region Ok

        /// <summary> Команда "ОК" </summary>
        public static RoutedCommand OKCommand { get; private set; }

        /// <summary>
        /// The binding is registered on the DialogWindow class, so the sender is the window
        /// handling the routed command; the as-cast guard returns for anything else. The stored
        /// result is what a modal Show returns after Close.
        /// </summary>
        static void OnOKCommand(object sender, ExecutedRoutedEventArgs e)
        {
            var window = sender as DialogWindow;
            if (window == null)
                return;
            
            window.MessageBoxResult = MessageBoxResult.OK;
            window.Close();
        }

        #endregion //Ok

        #region Cancel

        /// <summary> Команда "Cancel" </summary>
        public static RoutedCommand CancelCommand { get; private set; }
        
        static void OnCancelCommand(object sender, ExecutedRoutedEventArgs e)
        {
            var window = sender as DialogWindow;
            if (window == null)
                return;
            
            window.MessageBoxResult = MessageBoxResult.Cancel;
            window.Close();
        }

        #endregion //Cancel

        #region Yes

        /// <summary> Команда "Yes" </summary>
        public static RoutedCommand YesCommand { get; private set; }
        
        static void OnYesCommand(object sender, ExecutedRoutedEventArgs e)
        {
            var window = sender as DialogWindow;
            if (window == null)
                return;
            
            window.MessageBoxResult = MessageBoxResult.Yes;
            window.Close();
        }

        #endregion //Yes

        #region No

        /// <summary> Команда "No" </summary>
        public static RoutedCommand NoCommand { get; private set; }
        
        static void OnNoCommand(object sender, ExecutedRoutedEventArgs e)
        {
            var window = sender as DialogWindow;
            if (window == null)
                return;

            window.MessageBoxResult = MessageBoxResult.No;
            window.Close();
        }

        #endregion //No

        /// <summary>
        /// A command raised from an element inside a DialogWindow routes up to the window and is
        /// handled by these class bindings, so no per-instance binding is needed.
        /// </summary>
        static void InitilizeButtonsCommands()
        {
            OKCommand = new RoutedCommand("OKCommand", typeof(DialogWindow));
            CommandManager.RegisterClassCommandBinding(typeof(DialogWindow), new CommandBinding(OKCommand, OnOKCommand));
            
            CancelCommand = new RoutedCommand("CancelCommand", typeof(DialogWindow));
            CommandManager.RegisterClassCommandBinding(typeof(DialogWindow), new CommandBinding(CancelCommand, OnCancelCommand));
            
            YesCommand = new RoutedCommand("YesCommand", typeof(DialogWindow));
            CommandManager.RegisterClassCommandBinding(typeof(DialogWindow), new CommandBinding(YesCommand, OnYesCommand));
            
            NoCommand = new RoutedCommand("NoCommand", typeof(DialogWindow));
            CommandManager.RegisterClassCommandBinding(typeof(DialogWindow), new CommandBinding(NoCommand, OnNoCommand));
        }
        
        #endregion
        

        #region Show

        /// <summary>
        /// Shows the exception's message modally, with the product name as caption, an OK button
        /// and the error icon.
        /// </summary>
        public static MessageBoxResult Show(Exception e)
        {
            return Show(e.Message, Config.ProductName, MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK, MessageBoxOptions.DialogWindow);
        }

        /// <summary>
        /// The ownerless overloads pass a null owner, which later makes the window Topmost.
        /// </summary>
        public static MessageBoxResult Show(string messageText)
        { return Show((Window)null, messageText, string.Empty); }
        public static MessageBoxResult Show(string messageText, string caption)
        { return Show((Window)null, messageText, caption); }
        public static MessageBoxResult Show(string messageText, string caption, MessageBoxButton button)
        { return Show((Window)null, messageText, caption, button); }
        public static MessageBoxResult Show(string messageText, string caption, MessageBoxButton button, MessageBoxImage icon)
        { return Show((Window)null, messageText, caption, button, icon); }
        public static MessageBoxResult Show(string messageText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult)
        { return Show((Window)null, messageText, caption, button, icon, defaultResult); }
        public static MessageBoxResult Show(string messageText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult, MessageBoxOptions options)
        { return Show((Window)null, messageText, caption, button, icon, defaultResult, options); }
        
        /// <summary>
        /// The owner overloads fill in missing arguments in turn: empty caption, OK button, no
        /// icon, OK default result and options None. Options None means a modeless window, so
        /// Show(owner, "Saved") returns MessageBoxResult.None at once without waiting for the user.
        /// </summary>
        public static MessageBoxResult Show(Window owner, string messageText)
        { return Show(owner, messageText, string.Empty); }
        public static MessageBoxResult Show(Window owner, string messageText, string caption)
        { return Show(owner, messageText, caption, MessageBoxButton.OK); }
        public static MessageBoxResult Show(Window owner, string messageText, string caption, MessageBoxButton button)
        { return Show(owner, messageText, caption, button, MessageBoxImage.None); }
        public static MessageBoxResult Show(Window owner, string messageText, string caption, MessageBoxButton button, MessageBoxImage icon)
        { return Show(owner, messageText, caption, button, icon, MessageBoxResult.OK); }
        public static MessageBoxResult Show(Window owner, string messageText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult)
        { return Show(owner, messageText, caption, button, icon, defaultResult, MessageBoxOptions.None); }
        
        public static MessageBoxResult Show(Window owner, string messageText, string caption
            , MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult, MessageBoxOptions options)
        {
            // Each overload that has no content argument ends here, with a fresh
            // DialogWindowContentControl as the window's content.
            return Show(owner, messageText, caption, button, icon, defaultResult, options, new DialogWindowContentControl());
        }

        public static MessageBoxResult Show(Window owner, string messageText, string caption
            , MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult, MessageBoxOptions options, Control content)
        {
            var  currentThread = Thread.CurrentThread; // объект текущего потока
            // A thread is added to the list below before its window is shown. A nested Show on
            // that same thread, for instance from code running while a modal dialog started here
            // is still open, lands here and gets the system MessageBox instead of a second custom
            // window.
            if (s_monitors.Contains(currentThread)) // если с объектом текущего потока только что была произведена попытка открытия окна, значит в этом потоке произошло зацикливание
            {
                
                // The custom options value is mapped onto System.Windows.MessageBoxOptions: only
                // ServiceNotification carries over, and the rest become None.
                var messageBoxOptions = System.Windows.MessageBoxOptions.None;
                if (options == MessageBoxOptions.ServiceNotification)
                {
                    messageBoxOptions = System.Windows.MessageBoxOptions.ServiceNotification;
                }

                // A service notification is shown without an owner, because the system MessageBox
                // rejects an owner combined with that option.
                if (owner == null || messageBoxOptions == System.Windows.MessageBoxOptions.ServiceNotification)
                {
                    return MessageBox.Show(messageText, caption, button, icon, defaultResult, messageBoxOptions);
                }
                return MessageBox.Show(owner, messageText, caption, button, icon, defaultResult, messageBoxOptions);
            }
            
            try
            {
                s_monitors.Add(currentThread); // добавление объекта текущего потока в коллекцию
                
                // The supplied control becomes the whole window content.
                DialogWindow window = new DialogWindow
                {
                    Content = content
                    
                };
                
                // ReSharper disable once InvertIf
                if (owner != null)
                {
                    window.Owner = owner;
                }
                else
                {
                    // Without an owner, the window is made Topmost so other windows do not cover
                    // it.
                    window.Topmost = true;
                }

                // This replaces the CenterOwner placement set in the constructor, so the window is
                // centred on the screen even when it has an owner.
                window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                window.MessageText = messageText; 
                window.Caption = caption;
                window.MessageBoxButtons = button;
                window.MessageBoxImage = icon;
                // Presetting the default result means a modal window closed other than through the
                // four commands reports defaultResult.
                window.MessageBoxResult = defaultResult;
                window.SizeToContent = SizeToContent.WidthAndHeight;
                
                switch (options)
                {
                    case MessageBoxOptions.DialogWindow: 
                        // ShowDialog blocks until the window closes, so the result read below is
                        // either the one a command stored or the preset default.
                        window.ShowDialog();
                        
                        break;
                    
                    case MessageBoxOptions.None: 
                        // A modeless window returns at once, so this call returns None whatever
                        // the user later chooses.
                        window.MessageBoxResult = MessageBoxResult.None; 
                        try
                        {
                            window.Show();
                        }
                        catch (Exception e)
                        {
                            // If showing the window fails, the error is logged between markers and
                            // the same message goes to the system MessageBox. Options is None in
                            // this branch, so that box gets no system options. The thread is
                            // removed from the list before returning.
                            GALVETIX.Watch.UI.WPF.Settings.Logger.WriteLog(Logger.LogSeverity.Error,"<<< Application Unknown Error >>>");
                            GALVETIX.Watch.UI.WPF.Settings.Logger.WriteLog(e);
                            GALVETIX.Watch.UI.WPF.Settings.Logger.WriteLog(Logger.LogSeverity.Error,"<<< END >>>");
                            var result = MessageBox.Show(owner, messageText, caption, button, icon, defaultResult, options == MessageBoxOptions.ServiceNotification ? System.Windows.MessageBoxOptions.ServiceNotification : System.Windows.MessageBoxOptions.None);
                            s_monitors.Remove(currentThread);
                            return result;
                        }
                         
                        break;
                    case MessageBoxOptions.ServiceNotification:
                    {
                        // Service notifications skip the custom window entirely: the window built
                        // above is never shown, and the system MessageBox is used without an
                        // owner.
                        s_monitors.Remove(currentThread);
                        return MessageBox.Show(messageText, caption, button, icon, defaultResult, System.Windows.MessageBoxOptions.ServiceNotification);
                    }
                }
                        
                // Reached after the modal and modeless paths. The thread leaves the list so that
                // later calls from it show a custom window again.
                s_monitors.Remove(currentThread);
                return window.MessageBoxResult;
            }
            
                
            catch
            {
                // Any exception while building or showing the window falls back to a plain system
                // MessageBox with no owner and no options.
                return MessageBox.Show(messageText, caption, button, icon, defaultResult);
            }
        }

        public static MessageBoxResult Show(Window owner, string caption
            , MessageBoxButton button, MessageBoxOptions options,  Control content)
        {
            // Content-only variant: no message text, no icon and OK as the default result.
            return Show(owner, "", caption, button, MessageBoxImage.None, MessageBoxResult.OK, options, content);
        }

        #endregion //Show
    }
}
