/*
 * Hosts a DesktopPanel in a custom window, keeps every open instance in a shared static list, and
 * registers class-level routed commands for editing container names, saving and loading container
 * layouts and deleting desktops. The constructor wires Loaded, Closing and SourceInitialized, and
 * OnClosed removes the window from the list and unhooks those handlers again. The Closing logic
 * shuts the whole application down from the last window and asks for confirmation from any other
 * window. After SourceInitialized a window hook turns WM_DEVICECHANGE into an application-level
 * event, at most once per second. CustomItemsControl wraps every item in a fresh ContentControl.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Controls;
using System;
using GALVETIX.AppFramework.UICore;
using GALVETIX.AppFramework.UICore.Helpers;
using GALVETIX.AppFramework.UICore.HeirBaseClasses;
using GALVETIX.CompositeConsole.Properties;
using GALVETIX.Controls;
using FrameworkElement = System.Windows.FrameworkElement;
using UserControl = System.Windows.Controls.UserControl;

namespace GALVETIX.CompositeConsole.FrameworkPart
{
    public class MainCustomWindow : CustomWindow
    {

        #region static
        /// <summary>
        /// Shared by all instances: the constructor adds to it and OnClosed removes from it. The
        /// Closing handler uses its count to decide whether this is the last open window.
        /// </summary>
        internal static List<MainCustomWindow> MainWindowsCollection = new();
        #endregion

        #region public properties
        /// <summary>
        /// When true, a window that is not the last one and still has desktops cancels its own
        /// closing without asking the user.
        /// </summary>
        public bool BlockCloseApplication { get; set; }
        #endregion

        #region dependency properties
        /// <summary>Событие полноэкранного режима отображения</summary>
        public static readonly DependencyProperty IsFullScreenModeProperty =
            DependencyProperty.Register("IsFullScreenMode", typeof(bool), typeof(MainCustomWindow),
                new PropertyMetadata(false, (o, args) =>
                {
                    // The callback acts only after the window is loaded; before that,
                    // mainCustomWindow_Loaded applies the fullscreen state instead.
                    if ((o as MainCustomWindow) is { IsLoaded: true } wnd)
                    {

                        // Entering fullscreen maximizes the window and locks resizing.
                        if ((bool)args.NewValue)
                        {
                            wnd.WindowState = WindowState.Maximized;
                            wnd.ResizeMode = ResizeMode.NoResize;
                        }
                        else
                        {
                            // Leaving fullscreen only changes anything for a maximized window; a
                            // window that is not maximized keeps its current ResizeMode.
                            if (wnd.WindowState == WindowState.Maximized)
                            {
                                // Switching to Normal and straight back to Maximized leaves the
                                // window maximized but makes the state change twice, and resizing
                                // is re-enabled.
                                wnd.WindowState = WindowState.Normal;
                                wnd.WindowState = WindowState.Maximized;
                                wnd.ResizeMode = ResizeMode.CanResize;
                            }
                        }
                    }
                }));

        /// <summary>Панель приложения с текущим рабочим столом</summary>
        public static readonly DependencyProperty PanelProperty =
            DependencyProperty.Register("Panel", typeof(DesktopPanel), typeof(MainCustomWindow));

        /// <summary>Колнтролы футера окна приложения</summary>
        public static readonly DependencyProperty FooterControlsCollectionProperty =
            DependencyProperty.Register("FooterControlsCollection", typeof(ObservableCollection<UIElement>), typeof(MainCustomWindow));
        #endregion

        #region private fields
        /// <summary>
        /// Backing field for MainContent; the setter compares against it so the edit-mode reset
        /// runs only when the container actually changes.
        /// </summary>
        private WidgetContainer m_mainContent;
        /// <summary>
        /// Static because MainWindowProc is static, so one throttle is shared by all windows.
        /// Starting at MinValue lets the first device message through.
        /// </summary>
        private static DateTime m_lastDeviceChanged = DateTime.MinValue;
        #endregion

        #region constructor
        /// <summary>
        /// Runs once per type, so the commands and their class bindings exist before any window is
        /// created.
        /// </summary>
        static MainCustomWindow()
        {

            InitializeCommands();
        }

        /// <summary>
        /// The window joins MainWindowsCollection immediately, so the count also includes windows
        /// that have not been shown yet.
        /// </summary>
        public MainCustomWindow(DesktopPanel panel)
        {
            Loaded += mainCustomWindow_Loaded;
            MainWindowsCollection.Add(this);
            this.Closing += mainCustomWindow_Closing;
            Panel = panel;
            SourceInitialized += win_SourceInitialized;
        }
        #endregion

        #region event handlers
        /// <summary>
        /// Returns without cancelling when there is no CompositeConsoleApp, no panel, or the
        /// application is already closing, so shutdown is not re-entered.
        /// </summary>
        private void mainCustomWindow_Closing(object sender, CancelEventArgs e)
        {
            var window = sender as MainCustomWindow;
            var app = Application.Current as CompositeConsoleApp;
            var panel = window?.Panel;

            if (app == null || panel == null || app.IsAppClosing)
                return;

            // For the last window, the whole application is closed unless the exit comes from a
            // reconnect. If CloseApplication throws, the close is cancelled and the exception is
            // logged.
            if (MainWindowsCollection.Count == 1)
            {
                try
                {
                    if (!app.isExitFromReconnect)
                        app.CloseApplication();
                }
                catch (Exception ex)
                {
                    e.Cancel = true;
                    Logger.Settings.Logger.WriteLog(ex);
                }
            }
            else
            {
                // A secondary window whose panel has no desktops closes silently.
                if (panel.Desktops.Count == 0)
                    return;
                if (BlockCloseApplication)
                {
                    e.Cancel = true;
                    return;
                }

                // Answering Yes closes the whole application, not just this window; answering No
                // cancels the close.
                var result = MessageBoxWin.ShowDialog(window, " ",
                    string.Format(Properties.Resources.txtWin_CloseApplication),
                    NS_MessageBoxButtons.YesNo,
                    NS_MessageBoxIcon.Question);
                if (result == NS_MessageBoxResult.Yes)
                    app.CloseApplication();
                else
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Applies the fullscreen state that the property callback skipped before load, then
        /// unsubscribes so this runs only once. Footer controls come from AppManager's factory and
        /// are null when no factory is set.
        /// </summary>
        private void mainCustomWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (IsFullScreenMode)
            {
                WindowState = WindowState.Maximized;
                ResizeMode = ResizeMode.NoResize;
            }
            Loaded -= mainCustomWindow_Loaded;

            FooterControlsCollection = AppManager.Instance.GetFooterCollectionFunc?.Invoke();
        }
        #endregion

        #region overriden methods
        /// <summary>
        /// After base closing, the window leaves the shared list and drops its handlers so it no
        /// longer counts toward the last-window check.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            MainWindowsCollection.Remove(this);
            this.Closing -= mainCustomWindow_Closing;
            this.SourceInitialized -= win_SourceInitialized;
            this.Loaded -= mainCustomWindow_Loaded;
        }
        #endregion

        #region public properties
        /// <summary>Событие полноэкранного режима отображения</summary>
        public bool IsFullScreenMode
        {
            get => (bool)GetValue(IsFullScreenModeProperty);
            set => SetValue(IsFullScreenModeProperty, value);
        }

        /// <summary>Панель приложения с текущим рабочим столом</summary>
        public DesktopPanel Panel
        {
            get => (DesktopPanel)GetValue(PanelProperty);
            set => SetValue(PanelProperty, value);
        }

        /// <summary>Колнтролы футера окна приложения</summary>
        public ObservableCollection<UIElement> FooterControlsCollection
        {
            get => (ObservableCollection<UIElement>)GetValue(FooterControlsCollectionProperty);
            set => SetValue(FooterControlsCollectionProperty, value);
        }
        #endregion

        #region commands
        /// <summary>
        /// Регистрация команд окна
        /// </summary>
        private static void InitializeCommands()
        {
            // Each command is owned by MainCustomWindow and bound at class level, so whenever a
            // command routes to any instance, its static handler receives that window as sender.
            var ownerType = typeof(MainCustomWindow);

            SaveContainerLayoutCommand = new RoutedCommand(nameof(SaveContainerLayoutCommand), ownerType);
            CommandManager.RegisterClassCommandBinding(ownerType,
                new CommandBinding(SaveContainerLayoutCommand, OnSaveContainerLayoutCommand));

            LoadContainerLayoutCommand = new RoutedCommand(nameof(LoadContainerLayoutCommand), ownerType);
            CommandManager.RegisterClassCommandBinding(ownerType,
                new CommandBinding(LoadContainerLayoutCommand, OnLoadContainerLayoutCommand));

            SaveNameLostFocusCommand = new RoutedCommand(nameof(SaveNameLostFocusCommand), ownerType);
            CommandManager.RegisterClassCommandBinding(ownerType,
                new CommandBinding(SaveNameLostFocusCommand, OnSaveNameLostFocusCommand));

            SaveNameByKeyCommand = new RoutedCommand(nameof(SaveNameByKeyCommand), ownerType);
            CommandManager.RegisterClassCommandBinding(ownerType,
                new CommandBinding(SaveNameByKeyCommand, OnSaveNameByKeyCommand));

            EditNameCommand = new RoutedCommand(nameof(EditNameCommand), ownerType);
            CommandManager.RegisterClassCommandBinding(ownerType,
                new CommandBinding(EditNameCommand, OnEditNameCommand));

            // DeleteDesktopCommand is the only command here with a CanExecute check.
            DeleteDesktopCommand = new RoutedCommand(nameof(DeleteDesktopCommand), ownerType);
            CommandManager.RegisterClassCommandBinding(ownerType,
                new CommandBinding(DeleteDesktopCommand, OnDeleteDesktopCommand, CanExecuteDeleteDesktopCommand));
        }

        #region EditNameCommand
        /// <summary>
        /// Команда входа в режим редактирования названия контейнера
        /// </summary>
        public static RoutedCommand EditNameCommand
        {
            get;
            set;
        }

        /// <summary>
        /// Исполнение команды входа в режим редактирования названия контейнера
        /// </summary>
        public static void OnEditNameCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // The parameter is the name TextBox; when its Tag holds a WidgetContainer, that
            // container enters name-editing mode. The box is then focused with all of its text
            // selected.
            var window = sender as MainCustomWindow;
            var textBox = e.Parameter as TextBox;
            if (window == null || textBox == null) 
                return;
            if (textBox.Tag is WidgetContainer wc)
            {
                wc.IsInEditingNameMode = true;
            }
            textBox.Focus();
            textBox.Select(0, textBox.Text.Length);
        }
        #endregion
        #region DeleteDesktopCommand
        /// <summary>
        /// Enabled only while the panel has more than one desktop, so the last desktop cannot be
        /// deleted through the command. For a non-window sender, CanExecute keeps its default of
        /// false.
        /// </summary>
        private static void CanExecuteDeleteDesktopCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            var window = sender as MainCustomWindow;

            if (window == null)
                return;

            if (window.Panel.Desktops.Count > 1)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }
        /// <summary>
        /// Команда удаления рабочего стола
        /// </summary>
        public static RoutedCommand DeleteDesktopCommand
        {
            get;
            set;
        }

        /// <summary>
        /// Исполнение команды удаления рабочего стола
        /// </summary>
        public static void OnDeleteDesktopCommand(object sender, ExecutedRoutedEventArgs e)
        {
            var window = sender as MainCustomWindow;
            Desktop item = e.Parameter as Desktop;

            if (window == null || item == null)
                return;
            // Checked before the dialog and the removal, because afterwards the deleted desktop is
            // no longer in the panel to compare against.
            bool isNeedFirstDesktop = window.Panel.SelectedDesktop == item;

            var result = MessageBoxWin.ShowDialog(window, " ",
                string.Format(Properties.Resources.txtTab_DelQuestion, item.Header),
                NS_MessageBoxButtons.YesNo,
                NS_MessageBoxIcon.Question);
            if (NS_MessageBoxResult.Yes != result) 
                return;

            if (window.Panel.Desktops.Contains(item))
            {
                // The removed desktop is recorded with WidgetsStateManager before its
                // DeleteCommand runs and before it leaves the panel.
                WidgetsStateManager.AddRemovedDesktopReference(item);
                // The index is taken before removal so the neighbouring desktop can be chosen
                // afterwards.
                int index = window.Panel.Desktops.IndexOf(item);
                item.DeleteCommand.Execute(null);
                window.Panel.Desktops.Remove(item);
                // Example with [A,B,C]: deleting selected C (index 2) leaves a count of 2, equal
                // to the index, so B at index 1 is selected. Deleting selected A (index 0) selects
                // B, which has moved into index 0.
                if (isNeedFirstDesktop)
                    window.Panel.SelectedDesktop = (index == window.Panel.Desktops.Count) 
                        ? window.Panel.Desktops[index - 1]
                        : window.Panel.Desktops[index];
            }
        }
        #endregion
        #region SaveNameLostFocusCommand
        /// <summary>
        ///  Команда сохранения введенного значения при потере фокуса элемента ввода названия контейнера (в режиме редактирования)
        /// </summary>
        public static RoutedCommand SaveNameLostFocusCommand
        {
            get;
            set;
        }

        /// <summary>
        /// Исполнение команды сохранения введенного значения при потере фокуса элемента ввода названия контейнера (в режиме редактирования)
        /// </summary>
        public static void OnSaveNameLostFocusCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Losing focus always ends name-editing mode for the container passed as parameter.
            if (!(sender is MainCustomWindow) || !(e.Parameter is WidgetContainer cont))
                return;
            cont.IsInEditingNameMode = false;
        }
        #endregion
        #region SaveContainerLayoutCommand
        /// <summary>
        /// Команда сохранения раскладки контейнера
        /// </summary>
        public static RoutedCommand SaveContainerLayoutCommand
        {
            get;
            set;
        }

        /// <summary>
        /// Исполнение команды сохранения раскладки контейнера
        /// </summary>
        public static void OnSaveContainerLayoutCommand(object sender, ExecutedRoutedEventArgs e)
        {
            var window = sender as MainCustomWindow;
            // Resolves the IConservableWidgetContainer for the parameter and asks it to save its
            // layout; does nothing if the sender is not a window or no such container is found.
            IConservableWidgetContainer container = (e.Parameter as WidgetContainer).GetRequiredContainer<IConservableWidgetContainer>();
            if (window == null || container == null)
                return;
            container.SaveLayout();
        }
        #endregion
        #region LoadContainerLayoutCommand
        /// <summary>
        /// Команда загрузки раскладки контейнера
        /// </summary>
        public static RoutedCommand LoadContainerLayoutCommand
        {
            get;
            set;
        }

        /// <summary>
        /// Исполнение команды загрузки раскладки контейнера
        /// </summary>
        public static void OnLoadContainerLayoutCommand(object sender, ExecutedRoutedEventArgs e)
        {
            var window = sender as MainCustomWindow;
            IConservableWidgetContainer container = (e.Parameter as WidgetContainer).GetRequiredContainer<IConservableWidgetContainer>();
            WidgetContainer wc = e.Parameter as WidgetContainer;
            if (window == null || container == null || wc == null)
                return;
            // Visibility is captured before loading and then reapplied to every included widget,
            // so the loaded widgets match the container's shown state.
            bool isShown = wc.IsShown;
            container.LoadLayout();
            foreach (Widget item in wc.AllIncludedWidgets)
            {
                item.IsShown = isShown;
            }
            // The loaded widgets then take on the application's current edit mode, and the widget
            // state is locked.
            wc.TunnelEditModeState(DesktopManager.Manager.IsAppEditMode);
            WidgetsStateManager.IsLocked=true;
        }
        #endregion
        #region SaveNameByKeyCommand
        /// <summary>
        ///  Команда сохранения введенного значения нажатием кнопки Enter (в режиме редактирования)
        /// </summary>
        public static RoutedCommand SaveNameByKeyCommand
        {
            get;
            set;
        }

        /// <summary>
        /// Исполнение команды сохранения введенного значения нажатием кнопки Enter (в режиме редактирования)
        /// </summary>
        public static void OnSaveNameByKeyCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (!(sender is MainCustomWindow) || !(e.Parameter is WidgetContainer cont))
                return;
            // The same command can fire on other keys; only a pressed Return ends editing.
            if (Keyboard.IsKeyDown(Key.Return))
            {
                cont.IsInEditingNameMode = false;
            }
        }
        #endregion
        #endregion

        #region public methods
        /// <summary>
        /// Detaching the Closing handler first means Close skips both the confirmation dialog and
        /// the application shutdown logic.
        /// </summary>
        public void KillWindow()
        {
            this.Closing -= mainCustomWindow_Closing;
            this.Close();
        }
        #endregion

        #region public properties
        public WidgetContainer MainContent
        {
            get => m_mainContent;
            set
            {
                if (m_mainContent != value)
                {
                    // When the content changes, the edit-mode event is raised with null and every
                    // currently editing widget is taken out of edit and group mode. The loop runs
                    // over a ToList copy rather than the live collection, which is cleared
                    // afterwards.
                    DroppingWidgetBase.RaiseEditModeEvent(null);
                    foreach (Widget widget in Widget.CurrentEditingWidgets.Select(item => item).ToList())
                    {
                        widget.IsInEditMode = false;
                        widget.IsGrouped = false;
                    }
                    Widget.CurrentEditingWidgets.Clear();

                    m_mainContent = value;
                }
                // This part runs even when the value is unchanged: the first desktop's widgets are
                // replaced by the new container, or simply cleared when it is null. Panel.Desktops
                // must not be empty here.
                var firstDesktop = Panel.Desktops[0];
                if (firstDesktop != null)
                {
                    firstDesktop.Widgets.Clear();
                    if (value != null)
                    {
                        firstDesktop.AddWidget(value, true);
                    }

                }
                // Raised on every set, including an unchanged value.
                RaiseContainerSelectedEvent(value);
            }
        }
        #endregion

        #region public events
        public delegate void ContainerSelectedDelegate(WidgetContainer cont);
        public event ContainerSelectedDelegate ContainerSelectedDelegateEvent;
        public void RaiseContainerSelectedEvent(WidgetContainer cont)
        {
            var handler = ContainerSelectedDelegateEvent;
            if (handler != null) handler(cont);
        }
        #endregion

        #region private methods
        /// <summary>
        /// The hook can only be added once the HWND exists, which is why this runs on
        /// SourceInitialized rather than in the constructor.
        /// </summary>
        private void win_SourceInitialized(object sender, EventArgs e)
        {
            var handle = (new WindowInteropHelper(this)).Handle;

            HwndSource source = HwndSource.FromHwnd(handle);

            if (source != null)
            {
                source.AddHook(MainWindowProc);
            }
        }

        protected static IntPtr MainWindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == 0x219) // WM_DEVICECHANGE
            {
                // Throttles bursts: for messages at 0 s, 0.4 s and 1.2 s, events fire at 0 s and
                // 1.2 s. The timestamp moves only when an event is raised.
                if ((DateTime.Now - m_lastDeviceChanged).TotalSeconds > 1)
                {
                    AppManager.Instance.RaiseDeviceChangedEvent();
                    m_lastDeviceChanged = DateTime.Now;
                }
            }
            // Returns zero and leaves handled false, so the message still goes on to default
            // processing.
            return IntPtr.Zero;
        }
        #endregion
    }


    /// <summary>
    /// Because no item counts as its own container, every item, including UIElements, is wrapped in
    /// a new ContentControl.
    /// </summary>
    public class CustomItemsControl : ItemsControl
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new ContentControl();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return false;
        }
    }  
}
