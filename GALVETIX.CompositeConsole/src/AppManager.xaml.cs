/*
 * Holds application-wide state for the console as one shared WPF dependency object: the local
 * clock, title and caption texts, permission and display flags, the mute toggles, the settings
 * window and commands bound from the UI. A System.Timers.Timer fires every 2000 ms on a pool
 * thread, and each tick is queued to the object's dispatcher, which refreshes LocalTime. The two
 * mute toggles only forward their new value to ICommand properties that other code assigns. The
 * discard, save and theme commands change desktop and widget state, and a splash window on its own
 * STA thread covers the discard work. The settings window is opened at most once through
 * ShowConsoleSettingsControl, and its Closed handler clears the stored control so a later call can
 * build a new window.
 */
namespace GALVETIX.CompositeConsole
{
    #region Using

    using DevExpress.Xpf.WindowsUI;
    using GALVETIX.AppFramework;
    using GALVETIX.AppFramework.Interop;
    using GALVETIX.AppFramework.UICore;
    using GALVETIX.AppFramework.UICore.Helpers;
    using GALVETIX.Common.WPF.Framework.Commands;
    using GALVETIX.Common.WPF.Framework.Theming;
    using GALVETIX.Common.WPF.Helpers;
    using GALVETIX.Controls;
    using GALVETIX.Controls.DevExpress.CustomControls.HamburgerMenuControl;
    using GALVETIX.Controls.SplashScreen;
    using GALVETIX.CompositeConsole.FrameworkPart;
    using GALVETIX.CompositeConsole.FrameworkPart.Panels.FooterPanel;
    using GALVETIX.CompositeConsole.FrameworkPart.Panels.FooterPanel.Controls;
    using GALVETIX.CompositeConsole.Logic;
    using GALVETIX.CompositeConsole.Properties;
    using GALVETIX.CompositeConsole.Properties.Bindings;
    using GALVETIX.Description;
    using GALVETIX.Localization;
    using System;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Timers;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Threading;
    using GALVETIX.Time;
    using Timer = System.Timers.Timer;

    #endregion

    /// <summary>
    /// Менеджер приложения
    /// </summary>
public class AppManager : DependencyObject
{
    /// <summary>
    /// Таймер обновления локального времени
    /// </summary>
    private Timer m_LocalClockTimer;

    /// <summary>
    /// Признак дополнительного режима отладки
    /// </summary>
    public bool AdditionalDebugMode;

    #region Паттерн "Одиночка" для глобального обращения к объекту. Синглетон.

    /// <summary>
    /// Паттерн "Одиночка" для глобального обращения к объекту. Синглетон.
    /// </summary>
    public static AppManager Instance { get; }

    /// <summary>
    /// Статический конструктор. Экземпляр создаётся после регистрации всех свойств.
    /// </summary>
    static AppManager()
    {
        // Static field initializers run before the static constructor body, so every
        // DependencyProperty field is registered before this line. The private constructor calls
        // SetValue on LocalTimeProperty and SettingsCollectionProperty, and those fields would
        // still be null if the instance were created earlier. As a DependencyObject, the instance
        // is tied to the dispatcher of the thread that first touches the type, and the timer
        // callback posts to that dispatcher.
        Instance = new AppManager();
    }

    #endregion // Паттерн "Одиночка" для глобального обращения к объекту. Синглетон.

    /// <summary>
    /// Parameterless signature: subscribers learn only that a device change happened and must read
    /// any details elsewhere.
    /// </summary>
    public delegate void DeviceChangedDelegate();

    /// <summary>
    /// Has no subscribers until other code attaches handlers; RaiseDeviceChangedEvent is the only
    /// place in this class that raises it.
    /// </summary>
    public event DeviceChangedDelegate DeviceChangedEvent;

    internal void RaiseDeviceChangedEvent()
    {
        // With no subscribers the null-conditional makes this a no-op; otherwise handlers run
        // synchronously on the caller's thread, in subscription order.
        DeviceChangedEvent?.Invoke();
    }

    #region Конструктор

    /// <summary>
    /// Конструктор
    /// </summary>
    private AppManager()
    {
        // Сохраняем локальное время
        LocalTime = GALVETIX.Time.DateTimeEx.Now;

        // Запустим таймер времени
        StartClock(2000);

        // Gives the settings window's ItemsSource binding an empty collection to bind to instead
        // of null; items are added to this same instance rather than by replacing the property.
        SettingsCollection = new ObservableCollection<SettingMenuSelectorItem>();
    }
    #endregion // Конструктор

    #region Свойства

        /// <summary>
        /// Static, so it exists before Instance is created and is shared by every reader; only this
        /// class can replace the collection object, while anyone can change its items.
        /// </summary>
        public static ObservableCollection<WidgetsSelectorGroup> ToolTypes { get; private set; } = new ObservableCollection<WidgetsSelectorGroup>();
        /// <summary>
        /// Static and get-only: the collection object never changes, but its items can be added or
        /// removed by any code.
        /// </summary>
        public static ObservableCollection<GALVETIX.CompositeConsole.FrameworkPart.IMainMenuItem> OptionTypes { get; } = new ObservableCollection<IMainMenuItem>();
        /// <summary>
        /// Делегат вызова метода. Создает коллекцию элементов футера
        /// </summary>
        public Func<ObservableCollection<UIElement>> GetFooterCollectionFunc { get; set; } = initializeFooter;
    #endregion // Свойства

    #region Dependency Properties

        /// <summary>
        /// Регистрация свойства "Время по локальному времени".
        /// </summary>
        public static readonly DependencyProperty LocalTimeProperty =
            DependencyProperty.Register(nameof(LocalTime),
                                        typeof(DateTimeEx),
                                        typeof(AppManager));

        /// <summary>
        /// Регистрация свойства
        /// </summary>
        public static readonly DependencyProperty ActiveDispetcherCaptionProperty =
            DependencyProperty.Register(nameof(ActiveDispetcherCaption),
                                        typeof(string),
                                        typeof(AppManager));

        /// <summary>
        /// Регистрация свойства
        /// </summary>
        public static readonly DependencyProperty ApplicationTitleProperty =
            DependencyProperty.Register(nameof(ApplicationTitle),
                                        typeof(string),
                                        typeof(AppManager));

        /// <summary>
        /// Регистрация свойства
        /// </summary>
        public static readonly DependencyProperty ApplicationTitleImageProperty =
            DependencyProperty.Register(nameof(ApplicationTitleImage),
                                        typeof(ImageSource),
                                        typeof(AppManager));


        /// <summary>
        /// Регистрация свойства
        /// </summary>
        public static readonly DependencyProperty IsUserCanEditLayoutProperty =
            DependencyProperty.Register(nameof(IsUserCanEditLayout),
                                        typeof(bool),
                                        typeof(AppManager),
                                        new PropertyMetadata(false));

        /// <summary>
        /// Регистрация свойства
        /// </summary>
        public static readonly DependencyProperty IsUserCanCloseAppProperty =
            DependencyProperty.Register(nameof(IsUserCanCloseApp),
                                        typeof(bool),
                                        typeof(AppManager),
                                        new PropertyMetadata(false));

        /// <summary>
        /// Регистрация свойства
        /// </summary>
        public static readonly DependencyProperty IsFullScreenModeProperty =
            DependencyProperty.Register(nameof(IsFullScreenMode),
                                        typeof(bool),
                                        typeof(AppManager),
                                        new PropertyMetadata(false));

        /// <summary>
        /// Регистрация свойства. Признак "Разрешить пользователю выполнять операции с MuteAll"
        /// </summary>
        public static readonly DependencyProperty IsUserCanMuteAllProperty =
            DependencyProperty.Register(nameof(IsUserCanMuteAll),
                                        typeof(bool),
                                        typeof(AppManager),
                                        new PropertyMetadata(false));

        /// <summary>
        /// Регистрация свойства. Признак видимости кнопки "Отключить все микрофоны"
        /// </summary>
        public static readonly DependencyProperty IsMuteAllMicrophonesButtonVisibleProperty =
            DependencyProperty.Register(nameof(IsMuteAllMicrophonesButtonVisible),
                                        typeof(bool),
                                        typeof(AppManager),
                                        new PropertyMetadata(false));

        /// <summary>
        /// Регистрация свойства. Признак "Является ли текущий пользователь администратором"
        /// </summary>
        public static readonly DependencyProperty IsUserAdminProperty =
            DependencyProperty.Register(nameof(IsUserAdmin),
                                        typeof(bool),
                                        typeof(AppManager),
                                        new PropertyMetadata(false));
        /// <summary>
        /// Регистрация  свойства. Признак "Включить все звуки"
        /// </summary>
        public static readonly DependencyProperty IsMuteAllCheckedProperty =
            DependencyProperty.Register("IsMuteAllChecked",
                                        typeof(bool),
                                        typeof(AppManager),
                                        new PropertyMetadata(false, new PropertyChangedCallback(IsMuteAllCheckedChanged)));

        /// <summary>
        /// WPF calls this only when the effective value actually changes, so setting
        /// IsMuteAllChecked to its current value does not run the command again.
        /// </summary>
        private static void IsMuteAllCheckedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The pattern binds the instance to m and returns if it is null.
            if ((AppManager)d is not { } m)
                return;

            // The property is registered as bool, so NewValue always unboxes to bool here. The
            // command receives the boxed new state; if MuteAllButtonCheckedCommand is unset, the
            // toggle changes but nothing else happens.
            var isEnabled = (bool)e.NewValue;

            // Если у нас есть команда - вызываем её
            m.MuteAllButtonCheckedCommand?.Execute(isEnabled);
        }

        /// <summary>
        /// Регистрация  свойства. Признак "Включить все микрофоны"
        /// </summary>
        public static readonly DependencyProperty IsMuteAllMicrophonesCheckedProperty =
            DependencyProperty.Register("IsMuteAllMicrophonesChecked",
                                        typeof(bool),
                                        typeof(AppManager),
                                        new PropertyMetadata(false, new PropertyChangedCallback(IsMuteAllMicrophonesCheckedChanged)));

        /// <summary>
        /// Works like IsMuteAllCheckedChanged, but for the microphone toggle: a real change of
        /// IsMuteAllMicrophonesChecked is passed to MuteAllMicButtonCheckedCommand.
        /// </summary>
        private static void IsMuteAllMicrophonesCheckedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if ((AppManager)d is not { } m)
                return;

            // For example, when a bound toggle goes from false to true, Execute(true) is called
            // once; if it is set back to false, Execute(false) is called.
            var isEnabled = (bool)e.NewValue;

            // Если у нас есть команда - вызываем её
            m.MuteAllMicButtonCheckedCommand?.Execute(isEnabled);
        }

        /// <summary>
        /// Регистрация  свойства. Признак Видимости кнопки переключения темы.
        /// </summary>
        public static readonly DependencyProperty IsThemesToggleVisibleProperty =
            DependencyProperty.Register("IsThemesToggleVisible",
                                        typeof(bool),
                                        typeof(AppManager),
                                        new PropertyMetadata(false));

        /// <summary>
        /// Регистрация  свойства. Содержимое окна настроек.
        /// </summary>
        public static readonly DependencyProperty SettingsCollectionProperty =
            DependencyProperty.Register("SettingsCollection",
                                        typeof(ObservableCollection<SettingMenuSelectorItem>),
                                        typeof(AppManager));

        /// <summary>
        /// Регистрация  свойства. Признак что окно открыто.
        /// </summary>
        public static readonly DependencyProperty IsOpenedConsoleSettingsProperty =
            DependencyProperty.Register("IsOpenedConsoleSettings",
                                        typeof(bool),
                                        typeof(AppManager),
                                        new PropertyMetadata(false));

        /// <summary>
        /// Регистрация свойства. Коллекция элементов для кнопки добавки обоев в рабочий стол.
        /// </summary>
        public static readonly DependencyProperty AddButtonMenuCollectionProperty =
            DependencyProperty.Register("AddButtonMenuCollection", typeof(ObservableCollection<DesktopContentItem>), typeof(AppManager));
        #endregion // Dependency Properties

        #region Properties

        /// <summary>
        /// Возвращает или устанавливает "Локальное время"
        /// </summary>
        public DateTimeEx LocalTime
        {
            [DebuggerStepThrough]
            get
            {
                // Written by the constructor and then by each timer tick through the dispatcher,
                // so a binding sees a new value about every two seconds.
                return (DateTimeEx)GetValue(LocalTimeProperty);
            }
            set
            {
                // SetValue must run on the thread that owns this object, which is why
                // m_LocalClockTimer_Elapsed posts through Dispatcher instead of assigning
                // directly.
                SetValue(LocalTimeProperty, value);
            }
        }

        /// <summary>
        /// Определяет наименование активного диспетчера на самом верху главного приложения
        /// </summary>
        public string ActiveDispetcherCaption
        {
            [DebuggerStepThrough]
            get
            {
                // Has no default metadata, so it reads null until some other code sets a caption.
                return (string)GetValue(ActiveDispetcherCaptionProperty);
            }
            set
            {
                SetValue(ActiveDispetcherCaptionProperty, value);
            }
        }

        /// <summary>
        /// Заголовок приложения
        /// </summary>
        public string ApplicationTitle
        {
            [DebuggerStepThrough]
            get
            {
                // Like ActiveDispetcherCaption, this is null until assigned; bindings show
                // whatever text is set later.
                return (string)GetValue(ApplicationTitleProperty);
            }
            set
            {
                SetValue(ApplicationTitleProperty, value);
            }
        }

        /// <summary>
        /// Иконка приложения
        /// </summary>
        public ImageSource ApplicationTitleImage
        {
            [DebuggerStepThrough]
            get
            {
                return (ImageSource)GetValue(ApplicationTitleImageProperty);
            }
            set
            {
                SetValue(ApplicationTitleImageProperty, value);
            }
        }

        /// <summary>
        /// Версия сборки
        /// </summary>
        public AssemblyName AppVersion { [DebuggerStepThrough] get { return Assembly.GetExecutingAssembly().GetName(); } }

        /// <summary> 
        /// Определяет доступность режима редактирования для пользователя
        /// </summary>
        public bool IsUserCanEditLayout
        {
            [DebuggerStepThrough]
            get
            {
                // Defaults to false through the registered metadata, so editing is off until other
                // code enables it.
                return (bool)GetValue(IsUserCanEditLayoutProperty);
            }
            set
            {
                SetValue(IsUserCanEditLayoutProperty, value);
            }
        }

        /// <summary> 
        /// Определяет, может ли пользователь закрыть приложение
        /// </summary>
        public bool IsUserCanCloseApp
        {
            [DebuggerStepThrough]
            get
            {
                // Defaults to false; only the stored flag lives here, and acting on it is left to
                // the bound UI.
                return (bool)GetValue(IsUserCanCloseAppProperty);
            }
            set
            {
                SetValue(IsUserCanCloseAppProperty, value);
            }
        }

        /// <summary>
        /// Определяет, работает ли приложение в полноэкранном режиме с автоматически сокрытыми кнопками навигации
        /// </summary>
        public bool IsFullScreenMode
        {
            [DebuggerStepThrough]
            get
            {
                return (bool)GetValue(IsFullScreenModeProperty);
            }
            set
            {
                SetValue(IsFullScreenModeProperty, value);
            }
        }
        #region MuteAll Properties

        /// <summary>
        /// Разрешить пользователю выполнять операции с MuteAll
        /// </summary>
        public bool IsUserCanMuteAll
        {
            [DebuggerStepThrough]
            get
            {
                // Defaults to false. It is separate from IsMuteAllChecked: this flag says whether
                // the toggle may be used, and the other holds its state.
                return (bool)GetValue(IsUserCanMuteAllProperty);
            }
            set
            {
                SetValue(IsUserCanMuteAllProperty, value);
            }
        }
        /// <summary>
        /// Делегат вызова команды вкл/выкл "MuteAll"
        /// </summary>
        public ICommand MuteAllButtonCheckedCommand { get; set; }
        #endregion // MuteAll Properties

        #region MuteAll Microphones Properties
        /// <summary>
        /// Определяет видимость кнопки "Отключить все микрофоны"
        /// </summary>
        public bool IsMuteAllMicrophonesButtonVisible
        {
            [DebuggerStepThrough]
            get
            {
                // Defaults to false, so the microphone button is hidden until it is enabled.
                return (bool)GetValue(IsMuteAllMicrophonesButtonVisibleProperty);
            }
            set
            {
                SetValue(IsMuteAllMicrophonesButtonVisibleProperty, value);
            }
        }
        #endregion // MuteAll Microphones Properties

        /// <summary>
        /// Была ли нажата кнопка выключить все звуки
        /// </summary>
        public bool IsMuteAllChecked
        {
            [DebuggerStepThrough]
            get
            {
                // Setting this from code, not only from a bound button, also runs
                // MuteAllButtonCheckedCommand through IsMuteAllCheckedChanged.
                return (bool)GetValue(IsMuteAllCheckedProperty);
            }
            set
            {
                SetValue(IsMuteAllCheckedProperty, value);
            }
        }

        /// <summary>
        /// Была ли нажата кнопка отключить все микрофоны
        /// </summary>
        public bool IsMuteAllMicrophonesChecked
        {
            [DebuggerStepThrough]
            get
            {
                // Setting this from code also triggers MuteAllMicButtonCheckedCommand through
                // IsMuteAllMicrophonesCheckedChanged.
                return (bool)GetValue(IsMuteAllMicrophonesCheckedProperty);
            }
            set
            {
                SetValue(IsMuteAllMicrophonesCheckedProperty, value);
            }
        }

        /// <summary>
        /// Свойство определяет видимость кнопки предивдущей\следующей темы темы
        /// </summary>
        public bool IsThemesToggleVisible
        {
            [DebuggerStepThrough]
            get
            {
                return (bool)GetValue(IsThemesToggleVisibleProperty);
            }
            set
            {
                SetValue(IsThemesToggleVisibleProperty, value);
            }
        }

        /// <summary>
        /// Является ли текущий пользователь администратором
        /// </summary>
        public bool IsUserAdmin
        {
            [DebuggerStepThrough]
            get
            {
                return (bool)GetValue(IsUserAdminProperty);
            }
            set
            {
                SetValue(IsUserAdminProperty, value);
            }
        }

        /// <summary>
        /// Признак что окно настроек открыто.
        /// </summary>
        public bool IsOpenedConsoleSettings
        {
            [DebuggerStepThrough]
            get
            {
                // Set to true after ShowConsoleSettingsControl shows a new window, and reset to
                // false by ConsoleSettingsWindow_Closed for the current settings control.
                return (bool)GetValue(IsOpenedConsoleSettingsProperty);
            }
            set
            {
                SetValue(IsOpenedConsoleSettingsProperty, value);
            }
        }

        /// <summary>
        /// Содержимое окна настроек.
        /// </summary>
        public ObservableCollection<SettingMenuSelectorItem> SettingsCollection
        {
            [DebuggerStepThrough]
            get
            {
                // Bound by ShowConsoleSettingsControl as the HamburgerMenu ItemsSource; replacing
                // the collection updates that binding.
                return (ObservableCollection<SettingMenuSelectorItem>)GetValue(SettingsCollectionProperty);
            }
            set
            {
                SetValue(SettingsCollectionProperty, value);
            }
        }

        /// <summary>
        /// Запуск таймера
        /// </summary>
        /// <param name="interval"></param>
        private void StartClock(double interval)
        {
            // Check if timer is active, if so kill it
            if ((m_LocalClockTimer != null) && (m_LocalClockTimer.Enabled))
                StopClock();

            // Setup Timer
            m_LocalClockTimer = new Timer(interval);
            // AutoReset makes the timer fire again after each interval instead of once; with the
            // constructor's 2000, Elapsed fires about every two seconds until StopClock is called.
            m_LocalClockTimer.AutoReset = true;
            // Elapsed is raised on a thread-pool thread because no SynchronizingObject is set.
            m_LocalClockTimer.Elapsed += m_LocalClockTimer_Elapsed;
            // When StartClock is called again on a running timer, the check above stops and drops
            // the old one first, so only one handler stays subscribed.
            m_LocalClockTimer.Start();
        }

        /// <summary>
        /// Остановка таймера
        /// </summary>
        private void StopClock()
        {
            // StopClock dereferences the field without a null check, so callers must only call it
            // with a timer present; StartClock checks this before calling. The handler is removed
            // first so the old timer no longer reaches it.
            m_LocalClockTimer.Elapsed -= m_LocalClockTimer_Elapsed;
            m_LocalClockTimer.Enabled = false;
            m_LocalClockTimer.Stop();
            // Clearing the field makes the next StartClock see no active timer and build a new
            // one.
            m_LocalClockTimer = null;
        }

        /// <summary>
        /// Событие вызова таймера обновления локального времени.
        /// </summary>
        /// <param name="sender">Параметр не используется.</param>
        /// <param name="e">Параметр не используется.</param>
        private void m_LocalClockTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // BeginInvoke queues the update and returns at once, so the timer thread never blocks
            // on the UI thread; if the UI thread is busy, updates wait in the queue.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // The time is read when the dispatcher runs the action, not when the timer fired,
                // so the shown value can be slightly later than the tick.
                LocalTime = GALVETIX.Time.DateTimeEx.Now;
            }));
        }

        /// <summary>
        /// Коллекция элементов для кнопки добавки обоев в рабочий стол.
        /// </summary>
        public ObservableCollection<DesktopContentItem> AddButtonMenuCollection
        {
            // Has no default value; it reads null until other code assigns a collection.
            get { return (ObservableCollection<DesktopContentItem>)GetValue(AddButtonMenuCollectionProperty); }
            set { SetValue(AddButtonMenuCollectionProperty, value); }
        }

        #endregion

    #region Delegate Commands

    /// <summary>
    /// Делегат вызова команды "вкл/выкл 'Отключить все микрофоны'"
    /// </summary>
    public ICommand MuteAllMicButtonCheckedCommand { get; set; }

        #endregion // Delegate Commands

    #region Забрать Прошлые Настройки

    /// <summary>
    /// Full reload used when widget state is locked. The order is: record the main windows that
    /// host widgets, close popup desktop windows, delete every widget, load the saved layout (or
    /// build the default UI), then kill the recorded windows.
    /// </summary>
    private void RestorePreviousConfigWithFullReload()
    {
        // Если все-же нужно перегрузить Виджеты, то получим изначального списка окон
        var mainCustomWindows = AppFramework.UICore.Widget.AllWidgets
                                                            .GroupBy(w => w.InnerWindow)
                                                            .Where(g => g.Key != null)
                                                            .Select(g => g.Key.Owner)
                                                            .Where(ow => ow is not null)
                                                            .OfType<MainCustomWindow>()
                                                            .Distinct()
                                                            .ToList();

        // Перед удалением всех виджетов, закроем всех PopUp окна виджетов, что бы двухкратно не удалять виджеты, которые находяться в них
        foreach (var des in DesktopManager.Manager.Desktops.VirtualDesktops.ToList())
        {
            // The loop runs over a ToList copy, so closing windows can change Desktops without
            // disturbing it. A desktop that is not inside a WidgetWindow gives null or another
            // type and is skipped.
            if (System.Windows.Window.GetWindow(des) is WidgetWindow win_des)
                win_des.TryClose();
        }

        // Удалим все Виджеты
        foreach (var wdgt in AppFramework.UICore.Widget.AllWidgets.ToList())
        {
            // Each deletion is guarded on its own: one widget that throws is logged, and the loop
            // goes on deleting the rest.
            try
            {
                // The delete command is run with a null parameter, the same path a user-triggered
                // delete would take, but without any argument.
                wdgt.OnExecuteDeleteCommand(null);
            }
            catch (Exception ex)
            {
                // The error is only logged. The failed widget may stay in AllWidgets, while the
                // layout load below still goes ahead.
                GALVETIX.Logger.Settings.Logger.WriteLog(ex);
            }
        }

        // Вычитаем Предыдущий лэйаут. Если его нет, то применяем изначальный
        if (!DesktopManager.Manager.LoadLayoutFromPreviousSaved())
        {
            (System.Windows.Application.Current as CompositeConsoleApp).initializeDefaultUI();
        }

        // The list was built before any widget was deleted, so it holds only the main windows that
        // owned widget windows at the start. Windows created by the layout load are not in it,
        // unless the same instances are reused.
        foreach (var wnd in mainCustomWindows)
        {
            // For example, with three widgets where two sit in windows owned by main window M1 and
            // one has no inner window, the list is [M1], so only M1 is killed here.
            wnd.KillWindow();
        }
    }

    #endregion // Забрать Прошлые Настройки

    #region DiscardChangesCommand

    /// <summary>
    /// Backing field for DiscardChangesCommand; the ActionCommand is created on first access and
    /// reused after that.
    /// </summary>
    private ICommand onDiscardChangesCommand;

    /// <summary>
    /// The parameter is used only as the owner of the confirmation dialog. If it is not a Window,
    /// the as-cast gives null and the dialog is shown without an owner.
    /// </summary>
    public ICommand DiscardChangesCommand
    {
        get
        {
            return onDiscardChangesCommand
                ?? (onDiscardChangesCommand = new ActionCommand(
                    (parameter) =>
                    {
                        // Спросим пользователя, точно ли он хочет отменить все настройки
                        if (MessageBoxWin.ShowDialog(parameter as Window,
                                                     string.Empty,
                                                     Properties.Resources.txtWin_AskDiscardChanges,
                                                     NS_MessageBoxButtons.YesNo,
                                                     NS_MessageBoxIcon.Question) != NS_MessageBoxResult.Yes)
                        {
                            // Any answer other than Yes, including closing the dialog, leaves
                            // every widget, the layout and edit mode unchanged.
                            return;
                        }

                        // Сохраняем z-упорядочивание, т.к накладывается карта, которая так или иначе перекрывает окна
                        var z_Order = Win32Helpers.GetWindowsZOrders(System.Windows.Application.Current.Windows
                                                                                    .OfType<MainCustomWindow>()
                                                                                    .Cast<Window>());
                        #region Try to Restore State

                        // The restore is guarded so that a failure in either branch is only
                        // logged; the finally block still ends edit mode and hides the splash.
                        try
                        {
                            // This starts the splash thread and returns at once. hideSplashScreen
                            // in the finally block waits for that thread's window, so the splash
                            // is closed even if the restore throws.
                            showSplashScreen();

                            // Если состояние было заблокировано, то Перезагружаем все виджеты
                            if (AppFramework.UICore.Helpers.WidgetsStateManager.IsLocked)
                            {
                                // Возвращаемся к предыдущему состяянию
                                RestorePreviousConfigWithFullReload();
                            }
                            else
                            {
                                // Возвращаемся к предыдущему состяянию
                                AppFramework.UICore.Helpers.WidgetsStateManager.ReturnPreviousState();
                            }
                        }
                        catch (Exception ex)
                        {
                            // When an exception reaches this point, the layout may be only partly
                            // restored; there is no retry.
                            GALVETIX.Logger.Settings.Logger.WriteLog(ex);
                        }
                        finally
                        {
                            // Runs on every path after confirmation: the splash is closed, edit
                            // mode is switched off, and windows are reactivated from the order
                            // captured before the restore.
                            hideSplashScreen();

                            // Выходим из режима редактора
                            DesktopManager.Manager.IsAppEditMode = false;

                            #region Возвращаем Z-упорядочивание окон

                            // Entries whose window is null are skipped through the
                            // null-conditional. Each Activate brings that window forward, so the
                            // order of z_Order decides which window ends up on top.
                            foreach (var r in z_Order)
                            {
                                r.Value?.Activate();
                            }
                            #endregion
                        }


                        #endregion // Try to Restore State

                    }));
        }
    }

    #endregion // DiscardChangesCommand

    #region SettingsEditingCommand

    /// <summary>
    /// Backing field for SettingsEditingCommand, created lazily and cached.
    /// </summary>
    private ICommand onSettingsEditingCommand;

    /// <summary>
    /// The parameter is a boxed bool. True marks the settings content as busy editing: the control
    /// is disabled, its window's close button is turned off, and Closing is hooked to block
    /// closing. False undoes all three.
    /// </summary>
    public ICommand SettingsEditingCommand
    {
        get
        {
            return
                onSettingsEditingCommand ?? (onSettingsEditingCommand = new ActionCommand((parameter) =>
                {
                    // The command does nothing when there is no parameter or no settings window is
                    // open, so it is harmless before ShowConsoleSettingsControl is first used.
                    if (parameter == null || m_ConsoleSettingsControl == null)
                        return;

                    // An unboxing cast, so a non-bool parameter throws InvalidCastException here
                    // before any state changes.
                    var flag = (bool)parameter;

                    m_ConsoleSettingsControl.IsEnabled = !flag;
                    // Window.GetWindow returns null when the control is not hosted in a window, or
                    // the window may not be a CustomWindow; either way the window-level changes
                    // inside are skipped.
                    if( Window.GetWindow(m_ConsoleSettingsControl) is CustomWindow win)
                    {
                        win.IsCloseButtonEnabled = !flag;
                        // Subscription and removal go with the flag: true adds
                        // SettingsWindow_Closing, and false removes one earlier subscription.
                        if (flag)
                            win.Closing += SettingsWindow_Closing;
                        else win.Closing -= SettingsWindow_Closing;
                    }
                    // Заблокуем кнопку закрытия окна
                    (Window.GetWindow(m_ConsoleSettingsControl) as CustomWindow).IsCloseButtonEnabled = !(bool)parameter;
                }));
        }
    }

    /// <summary>
    /// Blocks closing only while the settings control is disabled, meaning an edit is in progress;
    /// in that state only a window with IsForceClose set may close.
    /// </summary>
    private void SettingsWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Если это нужное нам окно - закроем его
        if(m_ConsoleSettingsControl.IsEnabled == false)
        {
            // A sender that is not a CustomWindow is never cancelled, even while editing.
            if(sender is CustomWindow win_s)
            {
                // Если окно нужно закрывать принудительно
                if (win_s.IsForceClose == false)
                    e.Cancel = true;
            }
        }
    }

    #endregion // SettingsEditingCommand

    #region TransitionToMainPageCommand

    #region Splash Screen

    /// <summary>
    /// Сплэш экран
    /// </summary>
    static SplashScreenControl m_splash = null;
    /// <summary>
    /// Created and read on the splash thread, and cleared from that thread's dispatcher in
    /// hideSplashScreen.
    /// </summary>
    static SplashScreenWindow m_splashWindow = null;
    /// <summary>
    /// Starts unsignalled. showSplashScreen resets it and splashThread sets it once the window
    /// field is assigned, so hideSplashScreen can wait for that assignment.
    /// </summary>
    static readonly ManualResetEvent m_splashCreated = new ManualResetEvent(false);

    /// <summary>
    /// Runs on its own thread: it builds the control and window, signals that they exist, then
    /// blocks in ShowDialog, which runs a dispatcher loop on this thread until the window closes.
    /// The thread then ends.
    /// </summary>
    [STAThread]
    static void splashThread()
    {
        m_splash = new SplashScreenControl();

        // создание окна
        m_splashWindow = new SplashScreenWindow();
        m_splashWindow.ShowInTaskbar = false;
        m_splashWindow.Content = m_splash;
        // The signal is given before ShowDialog, because ShowDialog does not return until the
        // window closes; signalling after it would leave hideSplashScreen waiting forever.
        m_splashCreated.Set();

        // отображение сплэш-скрина
        m_splashWindow.ShowDialog();
    }

    /// <summary>
    /// Returns early while a splash control is still referenced. The fields are cleared only inside
    /// the close action queued by hideSplashScreen, so a second show during that time does nothing.
    /// </summary>
    public static void showSplashScreen()
    {
        // Если уже создали, то не заморачиваемся
        if (m_splash != null)
            return;

        // Создание потока

        m_splashCreated.Reset();
        // The event is reset before the thread starts, so a hide that follows waits for this new
        // window instead of passing on a signal left from an earlier splash.
        var win_thread = new Thread(splashThread);
        // WPF windows require an STA thread, so the apartment is set explicitly before Start.
        win_thread.SetApartmentState(ApartmentState.STA);
        win_thread.Name = "Splash";
        // Thread.IsBackground defaults to false, so this thread keeps the process alive until the
        // splash window closes.
        win_thread.Start();
    }

    /// <summary>
    /// Must be called after showSplashScreen for the same splash: WaitOne blocks until splashThread
    /// has signalled m_splashCreated.
    /// </summary>
    private static void hideSplashScreen()
    {
        // This waits until a splash thread that was just started has created its window.
        // Without it, m_splashWindow may still be null and the splash screen would never be
        // closed.
        m_splashCreated.WaitOne();

        // Закроем окно загрузки
        if (m_splashWindow != null)
        {
            // Все окна закончили работу. Каждой взяли настройки
            m_splashWindow.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Runs on the splash thread, which owns the window. Closing ends its ShowDialog so
                // the splash thread can exit, and clearing both fields lets a later
                // showSplashScreen start a new splash.
                m_splashWindow.Close();
                m_splashWindow = null;
                m_splash = null;
            }));

            // Сформируем главное окно
            if (Application.Current.MainWindow != null)
            {
                // Runs on the caller's thread right after the close is queued, without waiting for
                // the splash to actually close. It only runs when a splash window existed.
                Application.Current.MainWindow.Activate();
            }
        }
    }

    #endregion // Splash Screen

    /// <summary>
    /// Backing field for SaveAndExitEditModeCommand, created on first access.
    /// </summary>
    private ICommand onSaveAndExitEditModeCommand;

    /// <summary>
    /// The parameter is ignored. Widgets buffered for deletion are removed before saving so they do
    /// not reach the saved layout, and edit mode is turned off in finally even if deleting or
    /// saving throws.
    /// </summary>
    public ICommand SaveAndExitEditModeCommand
    {
        get
        {
            // If DeleteWidgetsInBuffer throws, SaveLayout is skipped for that run and the error is
            // logged; edit mode is still left.
            return onSaveAndExitEditModeCommand ??
                   (onSaveAndExitEditModeCommand = new ActionCommand(parameter =>
                   {
                       try
                       {
                           // Заберем из буффера виджеты, что были удалены между сохранениями
                           WidgetsStateManager.DeleteWidgetsInBuffer();

                           // Сохраняем файл
                           (Application.Current as CompositeConsoleApp).SaveLayout();
                       }
                       catch (Exception ex)
                       {
                           // Failures here are only logged; the user gets no message from this
                           // command.
                           Logger.Settings.Logger.WriteLog(ex);
                       }
                       finally
                       {
                           // Выходим из режима редактора
                           DesktopManager.Manager.IsAppEditMode = false;
                       }
                   }));
        }
    }

    #endregion // TransitionToMainPageCommand

    #region "Теркущая" тема приложения - Реализация команды смены темы

    /// <summary>
    /// Backing field for ChangeThemeCommand, created lazily and reused.
    /// </summary>
    private ICommand onChangeThemeCommand;

    public ICommand ChangeThemeCommand
    {
        get
        {
            // The parameter is ignored; each run asks GlobalThemeHelper to move to the next theme,
            // and any exception is logged instead of reaching the UI.
            return onChangeThemeCommand ??
                (onChangeThemeCommand = new ActionCommand(parameter =>
                {
                    try
                    {
                        GlobalThemeHelper.Instance.SelectNextTheme();
                    }
                    catch (Exception ex)
                    {
                        Logger.Settings.Logger.WriteLog(ex);
                    }
                }));
        }
    }
    #endregion //"Теркущая" тема приложения

    /// <summary> Коллекция элементов футера
    /// </summary>
    /// <returns></returns>
    /// <remarks>
    /// Логика: При необходимости добавить новый элемент, корректно задать Order и Dock параметры.
    /// --- Order - Порядок вывода элемента.
    /// --- Dock - всегда Right - потому что пока у нас есть элементы только в Правой части.
    /// </remarks>
    private static ObservableCollection<UIElement> initializeFooter()
    {
        // Used as the default GetFooterCollectionFunc. Each call builds new controls in a new
        // collection, so no two callers share the same footer elements.
        ObservableCollection<UIElement> footerItems = new();

        // Добавим эелемент 'Версия продукта'
        {
            var versionInfo = new VersionInfoFooterControl();
            // Dock and Order are attached properties read by FooterPanel; the version control gets
            // Order 1.
            FooterPanel.SetDock(versionInfo, FooterPanelDockType.Right);
            FooterPanel.SetOrder(versionInfo, 1);
            footerItems.Add(versionInfo);
        }

        // Добавим элемент 'Задачи, решаемы клиентом в точке'
        {
            // Docked right like the version control, with Order 2, so the two controls have
            // different Order values.
            var clientTasks = new ClientTasksFooterControl();
            FooterPanel.SetDock(clientTasks, FooterPanelDockType.Right);
            FooterPanel.SetOrder(clientTasks, 2);
            footerItems.Add(clientTasks);
        }

        // The collection holds exactly two elements, in the order they were added.
        return footerItems;
    }
    #region Методы

    /// <summary>
    /// Метод добавляет DesktopPanel
    /// </summary>
    /// <param name="desktopPanel">Панель десктопов, которому нужно добавить Desktop</param>
    /// <param name="desktop">Desktop для добавления</param>
    public void AddDesktop(AppFramework.UICore.DesktopPanel desktopPanel, FrameworkPart.CompositeDesktopBase desktop)
    {
        // Any failure is logged and swallowed, so the caller cannot tell whether the desktop was
        // added.
        try
        {
            // Теперь неважно, статус "Main", или "Video" или "MiniVideo".
            desktop.Initialize();

            // Added only after Initialize succeeds, so a desktop whose Initialize threw is never
            // put in the panel.
            desktopPanel.Desktops.Add(desktop);

            // The new desktop becomes selected right away; if Add throws, selection keeps its
            // previous value.
            desktopPanel.SelectedDesktop = desktop;
        }
        catch (Exception ex)
        {
            GALVETIX.Logger.Settings.Logger.WriteLog(ex);
        }
    }
    #endregion // Методы

    #region Добавление контрола в общую область для работы с настройками

    /// <summary>
    /// Содержимое окна настроек.
    /// </summary>
    private HamburgerMenuControl m_ConsoleSettingsControl;

    #region ShowConsoleSettingsControl

    /// <summary>
    /// Cached typed command; Item1 is the menu entry to select and Item2 the window that will own
    /// the settings window.
    /// </summary>
    private ActionCommand<Tuple<SettingMenuSelectorItem, Window>> m_showConsoleSettingsControlCommand;

    public ActionCommand<Tuple<SettingMenuSelectorItem, Window>> ShowConsoleSettingsControlCommand
    {
        get
        {
            return m_showConsoleSettingsControlCommand ?? (m_showConsoleSettingsControlCommand = new ActionCommand<Tuple<SettingMenuSelectorItem, Window>>(ExecuteShowConsoleSettingsControlCommand));
        }
    }

    /// <summary>
    /// Called from the command, with no extra action for the control.
    /// </summary>
    private void ExecuteShowConsoleSettingsControlCommand(Tuple<SettingMenuSelectorItem, Window> tuple)
    {
        ShowConsoleSettingsControl(tuple, null);
    }

    /// <summary>
    /// Keeps one settings window. The first call creates the control and window; later calls while
    /// it is open only restore, re-own and activate it. In both cases the finally block selects
    /// menuType.Item1, so every call ends on the requested section.
    /// </summary>
    public void ShowConsoleSettingsControl(Tuple<SettingMenuSelectorItem, Window> menuType, Action<FrameworkElement> actionOnControl)
    {
        // Сформируем контрол
        var content = m_ConsoleSettingsControl ?? new HamburgerMenuControl();

        // Привязка событий контрола
        System.Windows.Data.BindingOperations.SetBinding(content,
                                                         HamburgerMenu.ItemsSourceProperty,
                                                         new System.Windows.Data.Binding("SettingsCollection") { Source = AppManager.Instance });

        try
        {
            // Если мы хотим создать другое окно
            if (m_ConsoleSettingsControl != null)
            {
                // Finds the first Window among the parents returned by EnumerateParents; if none
                // is found, the window-level changes below are skipped.
                Window wnd_opened = m_ConsoleSettingsControl.EnumerateParents().OfType<Window>().FirstOrDefault();
                if (wnd_opened != null)
                {
                    wnd_opened.WindowState = WindowState.Normal;
                    // The window is re-owned by the caller's window, so it follows whichever
                    // window requested it most recently.
                    wnd_opened.Owner = menuType.Item2;
                    wnd_opened.Activate();
                }
                // Returning inside try still runs the finally block, so the action and the menu
                // selection apply to the existing control as well.
                return;
            }

            // The field is set before the window is built, so any call made during Show finds this
            // control and takes the reuse path.
            m_ConsoleSettingsControl = content;

            // Opens at 1366 by 720 and cannot be shrunk below 740 by 480, centred on the owner
            // window.
            CustomWindow settingsWindow = new CustomWindow(content)
            {
                MinWidth = 740,
                Width = 1366,
                MinHeight = 480,
                Height = 720,
                SizeToContent = SizeToContent.Manual,
                Owner = menuType.Item2,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                ShowHelpButton = false,
                EnableAcrylic = true
            };
            // The handler runs once the window's Win32 handle exists and switches this window's
            // composition target to software rendering; if there is no HwndSource or composition
            // target, nothing changes.
            settingsWindow.SourceInitialized += (sender, args) =>
            {
                // https://stackoverflow.com/questions/36477817/wpf-datagrid-single-control-slow-rendering-over-rdp
                var source = PresentationSource.FromVisual(settingsWindow);
                if (source is System.Windows.Interop.HwndSource WinSource && WinSource.CompositionTarget != null)
                {
                    WinSource.CompositionTarget.RenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;
                }
            };

            // The title comes from a binding supplied by the txtConsoleSettings object instead of
            // fixed text.
            settingsWindow.SetBinding(Window.TitleProperty, new txtConsoleSettings().ProvideBinding());

            // Subscribed before Show so that closing the window always clears
            // m_ConsoleSettingsControl and IsOpenedConsoleSettings.
            settingsWindow.Closed += ConsoleSettingsWindow_Closed;
            settingsWindow.Show();
            // Set only after Show returns; the reuse path leaves this flag unchanged.
            IsOpenedConsoleSettings = true;

        }
        finally
        {
            // The action receives null, not the control, and runs on both paths and even after an
            // exception inside try.
            actionOnControl?.Invoke(null);

            // Впишем в него выбранный тип
            content.SelectMenuItem(menuType.Item1);
        }
    }

    /// <summary>
    /// Each window unsubscribes itself. The stored control and the open flag are cleared only when
    /// the closed window holds the current settings control, so closing another CustomWindow leaves
    /// them unchanged.
    /// </summary>
    private void ConsoleSettingsWindow_Closed(object sender, EventArgs e)
    {
        // Если это нужное нам окно - закроем его
        if (sender is CustomWindow win_s)
        {
            win_s.Closed -= ConsoleSettingsWindow_Closed;
            // Comparing the content with m_ConsoleSettingsControl keeps a window whose content is
            // a different HamburgerMenuControl from clearing the state of the current window.
            if (win_s.Content is HamburgerMenuControl HMC && HMC == m_ConsoleSettingsControl)
            {
                // Очистим наше поле
                m_ConsoleSettingsControl = null;
                // Закроем окно
                IsOpenedConsoleSettings = false;
            }
        }
    }

    #endregion // ShowConsoleSettingsControl
    #endregion // Добавление контрола в общую область для работы с настройками
}
}
