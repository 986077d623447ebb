/*
 * Abstract WPF application base for a composite desktop console. The constructor installs the
 * composite desktop factory, switches to explicit shutdown and hooks startup and culture changes.
 * Startup registers themes, fonts and resource dictionaries, then fills the widget dictionary and
 * the add-desktop menu. Screen layout is kept as an XML file under a per-user config directory:
 * LoadLayout reads it or falls back to the subclass's default desktops, and SaveLayout merges the
 * live desktops into the existing file. CloseApplication saves before ending the process, and
 * subclasses supply resources, default desktops and desktop initialization info.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Xml;
using GALVETIX.AppFramework.UICore;
using GALVETIX.CompositeConsole.FrameworkPart;
using GALVETIX.Common;
using GALVETIX.Common.Helpers.BackupFactory;
using GALVETIX.Common.WPF;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;
using GALVETIX.Controls;
using GALVETIX.CompositeConsole.Logic;
using GALVETIX.AppFramework;
using GALVETIX.Description;
using GALVETIX.Localization;

namespace GALVETIX.CompositeConsole {
    /// <summary>
    /// Композитное приложение
    /// </summary>
    public abstract partial class CompositeConsoleApp: FrameworkApplication {

        #region Свойства

        /// <summary>
        /// Событие возникающее перед отображением GUI
        /// </summary>
        public event EventHandler BeforeShow;

        /// <summary>
        /// Событие изменения языка
        /// </summary>
        public static event EventHandler CurrentCultureChanged = null;

        /// <summary>
        /// Cached per-process path; AppDataDirectory rebuilds it whenever it is empty or the
        /// directory no longer exists on disk.
        /// </summary>
        private static string m_appDataDirectory = null;
        /// <summary>
        /// The setter of ConfigRootDirectory assigns this only after the directory has been created
        /// successfully; while it stays null or empty the getter falls back to the default folder.
        /// </summary>
        protected static string m_configRootDirectory = null; //Если эта директория не определенна, то она = AppDataDirectory\Common
        /// <summary>
        /// Folder name appended to AppDataDirectory when no explicit config root is set.
        /// </summary>
        private static string m_defaultConfigFolderName = "Common";

        /// <summary>
        /// When true, initializeDefaultUI builds its window through the base
        /// CreateWindowWithDesktopPanel instead of the overridable OnCreateWindowWithDesktopPanel.
        /// </summary>
        protected bool WatchDefUiCreationHack;
        public bool isExitFromReconnect = false;
        public bool UserDropReconnect = false; //сбросил соединение осознанно (был диалог) 

        /// <summary>
        /// Файл конфигурации экранов по умолчанию (основных железок, редких РС)
        /// </summary>
        public virtual string DesignFileName { get; private set; }
        /// <summary>
        /// Имя приложения в заголовке окна (цифровые и буквенные знаки)
        /// </summary>
        protected static string AppCaptionName { get; set; }
        /// <summary>
        /// Используются ли каждый раз при запуске приложения UI с конфигурацией "по умолчанию"
        /// </summary>
        public virtual bool StartOnlyDefaultUI { get; private set; }
        #endregion

        #region Конструкоторы

        /// <summary>
        /// Конструктор главного приложения
        /// </summary>
        protected CompositeConsoleApp() {
            // Set in the constructor, before Startup runs, so the desktop manager already has the
            // composite factory when layouts or default desktops are created.
            DesktopManager.Manager.DesktopFactory = new CompositeDesktopFactory();

            // Closing the last window does not end the app; CloseApplication ends it with
            // Environment.Exit after saving the layout.
            ShutdownMode = ShutdownMode.OnExplicitShutdown;

            // The shared culture event is re-raised as the static CurrentCultureChanged after this
            // library's resource culture is updated.
            Common.Base.CultureChanged += new EventHandler(Base_CultureChanged);

            Startup += new StartupEventHandler(App_Startup);
            Exit += new ExitEventHandler(App_Exit);
        }

        #endregion  Конструкоторы

        /// <summary>
        /// The initial size of 1366x720 is also returned by MainWindowMinHeight and
        /// MainWindowMinWidth, so unless those are overridden the restored window cannot be made
        /// smaller than its starting size.
        /// </summary>
        private int mainWindowHeight = 720; //Первоначальные размеры окна.
        private int mainWindowWidth = 1366;


        /// <summary>
        /// Флаг отображения приложения в режиме редактирования
        /// </summary>
        public bool AppEditMode {
            // Holds no state of its own; it reads the desktop manager's flag on each access.
            get { return DesktopManager.Manager.IsAppEditMode; }
        }

        #region События

        private void App_Exit(object sender, ExitEventArgs e) {
        }

        /// <summary>
        /// Order matters: themes come first, then fonts and the library dictionaries, then the
        /// subclass's LoadResources. The widget dictionary and the add-desktop menu are built only
        /// after every resource is loaded.
        /// </summary>
        private void App_Startup(object sender, StartupEventArgs e) {
            // theme
            InitializeThemes();

            // fonts
            UiResourceLoader.InitFonts(Application.Current);

            // framework-wide resources
            UiResourceLoader.InitAssembly(new Common.WPF.UiResources(), Application.Current);
            UiResourceLoader.InitAssembly(new AppFramework.UiResources(), Application.Current);
            UiResourceLoader.InitAssembly(new Controls.UiResources(), Application.Current);
            UiResourceLoader.InitAssembly(new CompositeConsole.UiResources(), Application.Current); // Библиотечные ресурсы
            LoadResources();

            InitializeWidgetsDictionary();
            initializeAddDesktopButtonsMenu();
        }

        // Перехват события изменения языка интерфейса
        private void Base_CultureChanged(object sender, EventArgs e) {
            // Updated before notifying subscribers so that handlers reading this library's
            // resource strings already get the new language.
            CompositeConsole.Properties.Resources.Culture = Common.Base.CurrentCulture;
            // Raised with a null sender and empty args, since it is a static event.
            if(CurrentCultureChanged != null)
                CurrentCultureChanged(null, EventArgs.Empty);
        }

        // Первая отрисовка содержимого главного окна
        private void ShowMainWindowContent(object sender, EventArgs e) {
            // Unsubscribes itself, so BeforeShow fires only on the first render of the main window
            // and not on later content renders.
            MainWindow.ContentRendered -= ShowMainWindowContent;
            if (BeforeShow != null)
                BeforeShow(this, EventArgs.Empty);
        }

        #endregion


        #region Методы
        /// <summary>
        /// Метод, возвращающий объект Window в широком понимании, с поддержкой диалоговых окон и т.д.
        /// </summary>
        protected override Window OnCreateWindowByDesktopPanel(DesktopPanel desktopPanel) {
            // The window opens maximized with its header hidden; Height and Width give the
            // restored size, and the minimum size comes from the overridable properties.
            return new MainCustomWindow(desktopPanel) {
                Title = MainWindowTitle,
                ShowWindowHeader = false,
                Content = desktopPanel,
                Height = mainWindowHeight,
                Width = mainWindowWidth,
                MinHeight = MainWindowMinHeight,
                MinWidth = MainWindowMinWidth,
                WindowState = WindowState.Maximized,
                SizeToContent = SizeToContent.Manual
            };
        }

        /// <summary>
        /// Creates a fresh panel and routes it through OnCreateWindowByDesktopPanel, so overriding
        /// that one method changes windows from both creation paths.
        /// </summary>
        protected override Window OnCreateWindowWithDesktopPanel(out DesktopPanel desktopPanel) {
            desktopPanel = new DesktopPanel();
            return OnCreateWindowByDesktopPanel(desktopPanel);
        }

       /// <summary>
        /// Метод, для очищения главного десктопа (перед его закрытием)
        /// </summary>
        /// <param name="mc">Десктоп закрываемого окна</param>
        internal void RemoveMainDeskPan(DesktopPanel mc)
        {
            // Only sets the flag on the panel; nothing is removed in this method.
            mc.MustClearDesktopCollection = true;
        }
        /// <summary>
        /// Метод - сохранение конфигурации расположения экранов
        /// </summary>
        /// 
        protected internal void SaveLayout() {
            // backup
            if (BackupConfiguration != null)
                Backupper.Backup(BackupConfiguration);

            // handle existing xml
            string fileName = Path.Combine(ConfigRootDirectory, DesignFileName);
            // If no design file exists, the manager's full current layout is written. Otherwise
            // the existing XML is loaded and the live desktops are merged into it, so content
            // already in the file is carried over.
            XmlDocument result;
            if (!(new FileInfo(fileName)).Exists) {
                result = DesktopManager.Manager.SaveLayout();
            } else {
                result = new XmlDocument();
                result.Load(fileName);

                // save additional backup
                if (AppManager.Instance.AdditionalDebugMode)
                {
                    // In additional debug mode the full current layout is also written to the same
                    // name prefixed with "!", e.g. "!Layout.xml" beside "Layout.xml".
                    string backupFile = Path.Combine(ConfigRootDirectory, "!" + DesignFileName);
                    XmlDocument saveBackUp = DesktopManager.Manager.SaveLayout();

                    // The main file is deleted here while its content is already held in result,
                    // which is written back below.
                    FileInfo fi = new FileInfo(fileName); // Если был файл дизайна, он удаляется и создается заново.
                    if (fi.Exists)
                        fi.Delete();

                    saveBackUp.Save(backupFile);
                }

                // UpdateLayout merges the live desktops into the loaded document; when it returns
                // false the merge is dropped and a fresh full layout is saved instead.
                if (!DesktopManager.Manager.UpdateLayout(result))
                    result = DesktopManager.Manager.SaveLayout();
            }

            // save
            FileInfo file = new FileInfo(fileName); // Если был файл дизайна, он удаляется и создается заново.
            // The old file is deleted first, so the saved file contains only the document built
            // above.
            if (file.Exists)
                file.Delete();

            result.Save(fileName);

            // Skipped during shutdown: CloseApplication sets IsAppClosing before calling
            // SaveLayout.
            if (!IsAppClosing)
                DesktopManager.Manager.BackupLayout();

            // ... и другие настройки приложения
            SaveAppSettings();
        }

        /// <summary>
        /// Empty hook called at the end of every SaveLayout, for subclasses with settings beyond
        /// the screen layout.
        /// </summary>
        protected virtual void SaveAppSettings() {}

        /// <summary>
        /// Метод - загрузка конфигурации расположения экранов
        /// </summary>
        protected virtual void LoadLayout() {
            // StartInitialization and FinishInitialization bracket the whole UI build, including
            // the default-UI fallback.
            StartInitialization();

            // create UI
            bool bError = true;
            string fileName = Path.Combine(ConfigRootDirectory, DesignFileName);
            FileInfo file = new FileInfo(fileName);
            try {
                if (file.Exists && !StartOnlyDefaultUI) {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(fileName);

                    if (DesktopManager.Manager.LoadLayout(xmlDoc))
                        bError = false;
                }
            } catch (Exception e) {
                // Parse or load errors are logged here and not rethrown, so startup continues with
                // the default UI.
                Logger.Settings.Logger.WriteLog(e);
            } finally {
                // Runs on every failure path, thrown or not, and also when the file is missing or
                // StartOnlyDefaultUI is set, so a UI is always built.
                if (bError)
                {
                    initializeDefaultUI();
                }
            }

            // MainWindow can be null here, in which case BeforeShow is never raised by this
            // method.
            if (MainWindow != null)
                MainWindow.ContentRendered += ShowMainWindowContent;

            FinishInitialization();

            // The warning appears only when a saved layout existed and should have been used but
            // could not be loaded; a missing file or forced defaults fall back silently.
            if (file.Exists && !StartOnlyDefaultUI && bError) {
                MessageBoxWin.Show("", CompositeConsole.Properties.Resources.txtWin_LayoutError, NS_MessageBoxButtons.Ok, NS_MessageBoxIcon.Warning, null);
            }
        }

        internal void initializeDefaultUI()
        {
			Window window;
            DesktopPanel mainCustomDesktopPanel;
            // Chooses between the base window factory and the overridden one, which produces a
            // MainCustomWindow.
            if (WatchDefUiCreationHack) {
                window = base.CreateWindowWithDesktopPanel(out mainCustomDesktopPanel);
            } else {
                window = OnCreateWindowWithDesktopPanel(out mainCustomDesktopPanel);
            }
			
            // fill default panel
            foreach (CompositeDesktopBase desktop in DefaultUiDesktops()) {
                desktop.Initialize();
                AppManager.Instance.AddDesktop(mainCustomDesktopPanel, desktop);
                if (mainCustomDesktopPanel.Desktops.Count > 0)
                    mainCustomDesktopPanel.SelectedDesktop = mainCustomDesktopPanel.Desktops[0];

                // show
                window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                window.Show();
                window.Activate();
            }
        }


        protected virtual void InitializeThemes() {
            Theme lightTheme = new Theme(ThemeType.LightTheme, "/GALVETIX.Common.WPF;component/Themes/LightTheme/ColorScheme.xaml", gss: true);
            Theme darkTheme = new Theme(ThemeType.DarkTheme, "/GALVETIX.Common.WPF;component/Themes/DarkTheme/ColorScheme.xaml", gss: false);

            // Registering two themes makes the Count check below true, so the theme toggle is
            // shown; an override that registers only one keeps it hidden.
            GlobalThemeHelper.RegisterTheme(darkTheme);
            GlobalThemeHelper.RegisterTheme(lightTheme);

            GlobalThemeHelper.Instance.SelectedThemeType = ThemeType.LightTheme; //Перед инициализацией ThemeDictionaryControl выбранная тема - светлая. Поэтому в нем она загружается. Дальше меняется на основании данных пользователя.

            if (GlobalThemeHelper.Themes.Count > 1)
                AppManager.Instance.IsThemesToggleVisible = true;
        }

        public static string AppDataDirectory {
            get {
                // The cached path is reused only if the directory still exists on disk; otherwise
                // it is rebuilt and created again.
                if(!String.IsNullOrEmpty(m_appDataDirectory) && Directory.Exists(m_appDataDirectory))
                    return m_appDataDirectory;

                // Yields the roaming application data folder plus CompanyName\AppCaptionName. The
                // field is assigned before creation, so after a failure the next call retries.
                m_appDataDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    Config.CompanyName + @"\" + AppCaptionName);
                try {
                    if(!Directory.Exists(m_appDataDirectory))
                        Directory.CreateDirectory(m_appDataDirectory);
                }
                catch {
                    // On a creation failure callers get an empty string, not an exception.
                    return String.Empty;
                }
                return m_appDataDirectory;
            }
        }

        /// <summary>
        /// Evaluated on each access, and it creates the directory if it is missing. If
        /// AppDataDirectory returned empty, Path.Combine gives the relative path "Common", resolved
        /// against the current directory.
        /// </summary>
        public static string ConfigRootDirectory {
            get {
                string path = String.Empty;
                if(!String.IsNullOrEmpty(m_configRootDirectory))
                    path = m_configRootDirectory;
                else {
                    path = Path.Combine(AppDataDirectory, m_defaultConfigFolderName);
                }
                try {
                    if(!Directory.Exists(path))
                        Directory.CreateDirectory(path);
                }
                catch(Exception) {
                    // Creation errors are swallowed and an empty string is returned.
                    return String.Empty;
                }
                return path;
            }
            set {
                // Assigning the same value does nothing. A new path is stored only after its
                // directory exists or was created; on failure, including a null value, the error
                // is logged and the previous root is kept.
                if(m_configRootDirectory != value) {
                    try {
                        if(!Directory.Exists(value))
                            Directory.CreateDirectory(value);
                        m_configRootDirectory = value;
                    }
                    catch(Exception e) {
                        Logger.Settings.Logger.WriteLog(e);
                    }
                }
            }
        }

        protected virtual Common.Helpers.BackupFactory.BackupConfiguration BackupConfiguration {
            // A null result makes SaveLayout skip the backup step; subclasses return a
            // configuration to enable it.
            get { return null; }
        }


        protected override void OnProcessException(Exception ex) {
            Base.Logger.WriteLog(ex);
        }

        protected override bool OnPromtReleaseDesktops(Window window, DesktopPanel desktopPanel)
        {
            // Always allows desktops to be released, with no confirmation prompt.
            return true;
        }

        /// <summary>
        /// Наименование главного окна приложения
        /// </summary>
        protected virtual string MainWindowTitle {
            // Defaults to the product name from Config.
            get { return Config.ProductName; }
        }

        /// <summary>
        /// Минимальная высота окна
        /// </summary>
        protected virtual int MainWindowMinHeight {
            get { return mainWindowHeight; }
        }

        /// <summary>
        /// Минимальная ширина окна
        /// </summary>
        protected virtual int MainWindowMinWidth {
            get { return mainWindowWidth; }
        }
        #endregion

        public override void CloseApplication() {
            // Must be set before SaveLayout so the layout backup step is skipped during shutdown.
            IsAppClosing = true;
            SaveLayout();
            // Ends the process immediately after saving, which explicit shutdown mode requires.
            Environment.Exit(0);
        }


        private void initializeAddDesktopButtonsMenu()
        {
            // Each call replaces the collection. A failure to wrap one info item is logged and
            // that item skipped, so the other menu entries still appear.
            AppManager.Instance.AddButtonMenuCollection = new ObservableCollection<DesktopContentItem>();
            foreach (DesktopInitializationInfo info in DesktopInitializationInfo())
            {
                try {
                    AppManager.Instance.AddButtonMenuCollection.Add(
                        new Logic.DesktopContentItem(info));
                }
                catch (Exception e) {
                    Logger.Settings.Logger.WriteLog(e);
                }
            } 
        }
        /// <summary>
        /// Добавление в словарь ссылок на классы виджетов
        /// </summary>
        protected virtual void InitializeWidgetsDictionary()
        {
            // Registers the framework's base desktop types; overrides that add their own widgets
            // would call this base method to keep these two keys.
            AddWidgetKey("NS_Desktop", typeof(Desktop), false);
            AddWidgetKey("NS_DesktopPanel", typeof(DesktopPanel), false);
        }


        protected abstract void LoadResources();
        /// <summary>
        /// Enumerated by initializeDefaultUI when no saved layout can be used.
        /// </summary>
        protected abstract IEnumerable<CompositeDesktopBase> DefaultUiDesktops(); //Получить дефолтные UI-Destop в зависимости от ветки (дочерние)
        /// <summary>
        /// Enumerated once at startup to build the add-desktop menu.
        /// </summary>
        protected internal abstract IEnumerable<DesktopInitializationInfo> DesktopInitializationInfo();

        /// <summary>
        /// Set by CloseApplication and read by SaveLayout to decide whether to back up the layout.
        /// </summary>
        protected internal bool IsAppClosing { get; set; }
    }

    /// <summary>
    /// Перечень ресурсов для локализации композитного UI
    /// </summary>
    public class UiResources : IUiResources {

        /// <summary>
        /// Yields XAML paths relative to this assembly, lazily and in a fixed order, for
        /// UiResourceLoader.InitAssembly at startup.
        /// </summary>
        public IEnumerable<string> Enumerate() {
            yield return @"FrameworkPart/Panels/FooterPanel/Controls/FooterControlResources.xaml";
            yield return @"FrameworkPart/Panels/FooterPanel/Controls/ClientTasksFooterControlView.xaml";
            yield return @"FrameworkPart/Panels/FooterPanel/Controls/VersionInfoFooterControlView.xaml";
            yield return @"Styles/DockPaneControlStyle.xaml";
            yield return @"Styles/WidgetsSelectorView.xaml";
            yield return @"Styles/PropertiesDisplayView.xaml";
            yield return @"Styles/CanvasToolBarView.xaml";
            yield return @"Styles/SlideMenuPanelView.xaml";
            yield return @"Styles/SoundPanelView.xaml";
            yield return @"Styles/TabSelector/TabSelectorAddButton.xaml";
            yield return @"Styles/TabSelector/ContextMenuTabSelectorItem.xaml";
            yield return @"Styles/TabSelector/TabSelector.xaml";
            yield return @"Styles/TabSelector/TabSelectorItem.xaml";
            yield return @"Styles/MainCustomWindow.xaml";
            yield return @"Styles/FooterPanelStyle.xaml";
        }
    }
}
