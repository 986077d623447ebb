/*
 * Hosts the WPF console application. The constructor loads settings, logging, culture and global
 * exception logging. The Startup handler builds the monitoring network, initialises the shared
 * environment, restores the saved layout and adds the default desktops; the exit path saves
 * settings, network configuration and widget logic. Closing first asks every configuration widget
 * to save and release its changes; one refusal selects that configuration tab and sets a flag that
 * makes the next desktop-release prompt answer no. Dashboard widget models are copied into the
 * settings on close and reused when a dashboard tab is next created, at startup or when network or
 * CapMax state changes and no dashboard tab exists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using GALVETIX.AppFramework;
using GALVETIX.AppFramework.UICore;
using GALVETIX.AppFramework.UICore.Helpers;
using GALVETIX.AppFramework.UICore.HeirBaseClasses;
using GALVETIX.Common;
using GALVETIX.Common.Interfaces;
using GALVETIX.Common.WPF;
using GALVETIX.Common.WPF.Framework;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Framework.Commands.AsyncCommand;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;
using GALVETIX.Common.WPF.Helpers;
using GALVETIX.Common.WPF.ViewModel;
using GALVETIX.CompositeConsole;
using GALVETIX.CompositeConsole.FrameworkPart;
using GALVETIX.CompositeConsole.FrameworkPart.Panels.FooterPanel;
using GALVETIX.CompositeConsole.FrameworkPart.Panels.FooterPanel.Controls;
using GALVETIX.CompositeConsole.FrameworkPart.TabSelector;
using GALVETIX.Controls;
using GALVETIX.Controls.DevExpress;
using GALVETIX.Controls.DevExpress.CustomControls.HamburgerMenuControl;
using GALVETIX.Description;
using GALVETIX.Logger;
using GALVETIX.Watch.Console.Desktops;
using GALVETIX.Watch.Console.Properties;
using GALVETIX.Watch.Console.Properties.Bindings;
using GALVETIX.Watch.Materials.Infrastructure;
using GALVETIX.Watch.Materials.Infrastructure.Logs;
using GALVETIX.Watch.Materials.Infrastructure.Tasks;
using GALVETIX.Watch.Objects.Auth;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Time;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Console;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Console.Map;
using GALVETIX.Watch.UI.WPF.Framework.Language;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.CapMax;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Network.Tags;
using GALVETIX.Watch.UI.WPF.Services;
using GALVETIX.Watch.UI.WPF.Theming;
using GALVETIX.Watch.WidgetFactory;
using GALVETIX.Watch.WidgetFactory.Widgets;
using GALVETIX.Watch.WidgetFactory.Widgets.Configuration;
using GALVETIX.Watch.WidgetFactory.Widgets.Dashboard;
using GALVETIX.Watch.WidgetFactory.Widgets.DeviceExplorer;
using GALVETIX.Watch.WidgetFactory.Widgets.DiagMototrboPeersWidget;
using GALVETIX.Watch.WidgetFactory.Widgets.Dummy;
using GALVETIX.Watch.WidgetFactory.Widgets.FilterWidget;
using GALVETIX.Watch.WidgetFactory.Widgets.IM;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView;
using GALVETIX.Watch.WidgetFactory.Widgets.MultiChannelView;
using GALVETIX.Watch.WidgetFactory.Widgets.RdacView;
using GALVETIX.Watch.WidgetFactory.Widgets.TopologyView;
using static GALVETIX.Watch.UI.WPF.Framework.UI;
using static GALVETIX.Watch.UI.WPF.Icons;
using static GALVETIX.Watch.UI.WPF.Network.Objects.Commands;
using Control = System.Windows.Controls.Control;
using Desktop = GALVETIX.AppFramework.UICore.Desktop;
using Widget = GALVETIX.AppFramework.UICore.Widget;
using WindowsService = GALVETIX.Watch.UI.WPF.Services.Windows;

namespace GALVETIX.Watch.Console
{
	public partial class App : CompositeConsoleApp
	{
		/// <summary>
		/// Set by CloseApplication when a configuration widget declines to save and release.
		/// OnPromtReleaseDesktops reads it once, returns false and clears it, so only the close in
		/// progress is refused and a later close asks the widgets again.
		/// </summary>
		private bool m_stopClose;

	    /// <summary>
	    /// The about window's control, or null. RunAboutWindow creates it on first use and the
	    /// window's close callback resets it to null, so one instance is reused while it is shown.
	    /// </summary>
	    private AboutControl m_aboutControl;

		/// <summary>
		/// File name the base class uses for the design layout.
		/// </summary>
		public override string DesignFileName => @"DesignLayout.xml";
		public override WindowCloseBehaviour WindowCloseBehaviour => WindowCloseBehaviour.OneMainWindow;
		
		/// <summary>
		/// Desktop types that InitializeWidgetsDictionary registers under the string form of each
		/// fixed Guid, next to the widget types from the repository. Changing a Guid changes the
		/// key for that desktop type. A Guid listed twice would make the collection initializer
		/// throw ArgumentException while the App is being constructed.
		/// </summary>
		private readonly Dictionary<Guid, Type> m_desktops = new Dictionary<Guid, Type>
				{
				{new Guid("bbb1444c-9e24-ffff-0002-000000000003"), typeof (AnalyticsDesktop)                  },
				{new Guid("bbb1444c-9e24-ffff-0002-000000000004"), typeof (DeviceExplorerDesktop)              },
				{new Guid("bbb1444c-9e24-ffff-0002-000000000005"), typeof (DummyDesktop)                       },
				{new Guid("bbb1444c-9e24-ffff-0002-000000000006"), typeof (EmptyWorkspaceDesktop)              },
				{new Guid("bbb1444c-9e24-ffff-0002-000000000007"), typeof (MonitoringMapDesktop)               },
                {new Guid("bbb1444c-9e24-ffff-0002-000000000008"), typeof (MultiChannelDesktop)                },
                {new Guid("bbb1444c-9e24-ffff-0002-000000000009"), typeof (RdacDesktop)                        },
				{new Guid("bbb1444c-9e24-ffff-0002-00000000000a"), typeof (TopologyViewDesktop)                },
				{new Guid("bbb1444c-9e24-ffff-0002-00000000000e"), typeof (IncidentManagementDesktop)          },
				{new Guid("bbb1444c-9e24-ffff-0002-00000000000f"), typeof (ConfigurationDesktop)               },
				{new Guid("bbb1444c-9e24-ffff-0002-000000000010"), typeof (DashboardDesktop)                   },
			};

        /// <summary>
        /// Order matters here. The settings must be loaded before the logger is created from their
        /// log file path, before the map configuration and culture are read from them, and before
        /// InitializeCultures sets the framework culture from Settings.Config.Culture.
        /// </summary>
        public App()
		{
            WatchDefUiCreationHack = true;
            
            // WPF elements take their default Language from en-US rather than from the current
            // culture. Overriding the metadata on FrameworkElement makes formatting in every
            // element follow the user's culture from the first element on.
            FrameworkElement.LanguageProperty.OverrideMetadata(
				typeof(FrameworkElement), new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));

			AppCaptionName = GALVETIX.Description.Config.ProductFolder;
			AppManager.Instance.ApplicationTitle = GALVETIX.Description.Config.ProductName;
			CommandHelper.Instance.Mode = CommandHelper.Type.Simple;

			Settings.Load();
			Settings.InitLogger(new LoggerFile(Settings.AppLogFile));
            MapListControl.MapsConfig = Settings.Config.MapsConfig;
            // All three handlers only log. The dispatcher handler marks the exception handled so
            // the UI thread keeps running. The app-domain handler can only record a fault that is
            // already ending the process. The unobserved-task handler writes the exception without
            // marking it observed.
            Current.DispatcherUnhandledException += Current_DispatcherUnhandledException;
			AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            System.Threading.Tasks.TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;
            // App_Startup runs when WPF raises Startup, after this constructor has finished, and
            // does the asynchronous part of start-up.
            Startup += App_Startup;
            Controls.Settings.Instance.ToString();
            // Assigning the property to itself runs its setter once with the value just loaded.
            Settings.Config.Culture = Settings.Config.Culture;
            InitializeCultures();

            Base.MessageBox = new SupressFrameworkMessageBox();
			// The logging library's shared logger is set to the same logger object the settings
			// created, so entries from that library end up with the application's own.
			GALVETIX.Logger.Settings.Logger = Settings.Logger;
            GALVETIX.Shared.Security.Crypter.Instance = GALVETIX.Watch.Materials.Infrastructure.Crypter.Instance;
        }

		/// <summary>
		/// Registers the string resources of four assemblies with the language loader, then merges
		/// each assembly's UI resources into the running application. Only the chart resources are
		/// built with the configured culture, which the constructor has already loaded from the
		/// settings.
		/// </summary>
		protected override void LoadResources()
		{
			LanguageResourceLoader.Init();
			LanguageResourceLoader.Instance.Add(
				Controls.Properties.Resources.Instance,
				Watch.UI.WPF.Properties.Resources.Instance, 
				Watch.WidgetFactory.Properties.Resources.Instance, 
				Watch.Console.Properties.Resources.Instance);
			UiResourceLoader.InitAssembly(new GALVETIX.Controls.DevExpress.UiResources(), Application.Current);
			UiResourceLoader.InitAssembly(new GALVETIX.Tree.WPF.UiResources(), Application.Current);
			UiResourceLoader.InitAssembly(new GALVETIX.Grid.WPF.UiResources(), Application.Current);
			UiResourceLoader.InitAssembly(new GALVETIX.Map.Wpf.UiResources(), Application.Current);
			UiResourceLoader.InitAssembly(new Watch.UI.WPF.UiResources(), Application.Current);
			UiResourceLoader.InitAssembly(new UiResources(), Application.Current);
			UiResourceLoader.InitAssembly(new Watch.WidgetFactory.UiResources(), Application.Current);
			UiResourceLoader.InitAssembly(new Watch.Charts.UiResources(Settings.Config.Culture), Application.Current);
		}

		/// <summary>
		/// The base settings are saved first, then OnAppExit writes this application's settings,
		/// network configuration and widget logic.
		/// </summary>
		protected override void SaveAppSettings()
		{
			base.SaveAppSettings();
			OnAppExit();
		}

		public override void CloseApplication()
		{
			// The configuration and dashboard desktops of every main window are collected before
			// any is removed, so the same lists drive both the dashboard snapshot and the removal
			// at the end.
			var customWindows = Current.Windows.OfType<MainCustomWindow>().ToList();

			// получаем все вкладки конфигурации
			var configDesktops = customWindows
				.SelectMany(x => x.Panel.Desktops.OfType<ConfigurationDesktop>())
				.ToList();

			// получаем все вкладки доски
			var dashboards = customWindows
				.SelectMany(x => x.Panel.Desktops.OfType<DashboardDesktop>())
				.ToList();
			// The saved list is replaced only when a dashboard tab is open. It then holds the view
			// models of every DashboardWidget inside the dock containers of those tabs, in window
			// and tab order. With no dashboard open, the previous settings value is kept.
			if (dashboards.Any())
				Settings.Config.Dashboards = dashboards
													.SelectMany(x => x.Widgets)
													.OfType<WatchWidgetDockContainer>()
													.SelectMany(x => x.Widgets)
													.OfType<DashboardWidget>()
													.Select(x => x.Vm)
													.ToList();
			// Each entry keeps the window and desktop together with the widget, so a failed save
			// can select the right tab in the right window. Item1 is the window, Item2 the desktop
			// and Item4 the widget.
			List<(MainCustomWindow window, ConfigurationDesktop configDesktop, WatchWidgetDockContainer configurationPanel, ConfigurationWidget config)> 
				config = new List<(MainCustomWindow window, ConfigurationDesktop configDesktop, WatchWidgetDockContainer configurationPanel, ConfigurationWidget config)>();
			// Each ConfigurationWidget in each dock container of each configuration desktop of
			// each main window becomes one entry.
			foreach (MainCustomWindow window in Current.Windows.OfType<MainCustomWindow>())
			{
				foreach (ConfigurationDesktop configDesktop in window.Panel.Desktops
							.OfType<ConfigurationDesktop>()
				)
				{
					foreach (WatchWidgetDockContainer configurationPanel in configDesktop.Widgets.OfType<WatchWidgetDockContainer>())
					{
						foreach (ConfigurationWidget configWidget in configurationPanel.Widgets.OfType<ConfigurationWidget>())
						{
							config.Add((window, configDesktop, configurationPanel, configWidget));
						}
					}
				}
			}
			
			// isEdited becomes true at the first configuration widget whose save returns false.
			// The loop stops there, so widgets after it are not asked.
			bool isEdited = false;
			foreach (var d in config)
			{
				bool res = true;
				// Dispatcher.Invoke runs the call on the UI thread and hands back its task.
				// PushFrame then runs a nested message loop until the continuation, scheduled on
				// the thread pool rather than the UI context, clears Continue. Blocking on
				// GetResult without this frame would hang whenever the save's own work needs the
				// dispatcher to finish.
				Task<bool> saveTask = Current.Dispatcher.Invoke(() => d.Item4.TrySaveAndReleaseConfiguration(false));
				var saveFrame = new DispatcherFrame();
				saveTask.ContinueWith(_ => saveFrame.Continue = false, System.Threading.Tasks.TaskScheduler.Default);
				System.Windows.Threading.Dispatcher.PushFrame(saveFrame);
				// A failed save throws here, so the close stops instead of going on without it.
				res = saveTask.GetAwaiter().GetResult();
				// A false result keeps the application open. The tab selector found by name in the
				// window's template is moved to this configuration desktop, and m_stopClose is set
				// for the release prompt. If no tab selector is found, only the flag is set.
				if (!res)
				{
					isEdited = true;
					var tabSelector = d.Item1.Template.FindName("tabSelector", d.Item1) as TabSelector;
					if (tabSelector != null)
						tabSelector.SelectedItem = d.Item2;
					m_stopClose = true;
					break;
				}
			}

			// Reached only when every configuration widget saved, which includes the case of there
			// being none. Dashboard and configuration desktops are taken out of every main window
			// before the base close runs. The dashboards' state is already in
			// Settings.Config.Dashboards from the snapshot above.
			if (!isEdited)
			{
				foreach (var window in customWindows)
				{
					foreach (var d in dashboards)
					{
						window.Panel.Desktops.Remove(d);
					}
					foreach (var cfg in configDesktops)
					{
						window.Panel.Desktops.Remove(cfg);
					}
				}
				
				base.CloseApplication();
			}
		}
		
		protected override bool OnPromtReleaseDesktops(Window window, DesktopPanel desktopPanel)
		{
			// window and desktopPanel are not consulted; the answer depends only on the flag. It
			// is false exactly once after a refused save, and true in every other case.
			if (m_stopClose)
			{
				m_stopClose = false;
				return false;
			}
			return true;
		}

		protected override Window OnCreateWindowByDesktopPanel(DesktopPanel desktopPanel)
		{
			// Each window the base class creates for a desktop panel gets the Loaded handler that
			// adds the close button to its configuration tab.
			var window = base.OnCreateWindowByDesktopPanel(desktopPanel);
			window.Loaded += CustomWindowOnLoaded;
			return window;
		}

		private void OnAppExit()
		{
			// Steps run in this order. The settings file is saved first. Then a disconnect event
			// is raised on the first server, if there is one. The network configuration is written
			// to AppMnFile, the path App_Startup hands to Envr.Init next time. Last, the widget
			// logic of every repository widget goes into the directory DeserialiazeAllLogic reads
			// at startup.
			Settings.Save();
			Envr.DefaultNetwork.FirstServer?.RaiseEventDisconnect();
			Envr.DefaultNetwork.GetConfig().Save(Settings.AppMnFile);
		    WidgetLogicSerializer.Instance.SerialiazeAllLogic(WidgetRepository.Default.Items, Settings.WidgetSettingsDirectory);
		}
         
  
        // первоначальная инициализация входа в программу
        private async void App_Startup(object sender, StartupEventArgs e)
		{
            // при включённой отладке вызовов пишем их в отдельный лог
		    var loggerCalls = Settings.Config.ConfigCallsCoerce.DebugCalls ?
                new LoggerFile(Settings.CallsLogFile) {LoggingLevel = LogSeverity.Informational} : 
		            (ILogger) new LoggerEmpty();
            // Both coercion settings are stored in milliseconds and converted here; for example, a
            // TotIntervalMs of 1500 becomes a TimeSpan of 1.5 seconds.
            var timeServerCallsTotalInMs = TimeSpan.FromMilliseconds(Settings.Config.ConfigCallsCoerce.TotIntervalMs);
            var cmsCallsNowToleranceInMs = TimeSpan.FromMilliseconds(Settings.Config.ConfigCallsCoerce.CallsNowToleranceInMs);

		    // The PC device is identified by the configured machine id and the Windows machine
		    // name. The calls logger chosen above is either the separate calls log at
		    // Informational level or an empty logger that discards entries.
		    var network = new MonitoringNetwork(
                new Device(Settings.Config.MachineId, Objects.Auth.DeviceType.PC, Environment.MachineName),
                LogService.From(Settings.Logger),
                loggerCalls,
                timeServerCallsTotalInMs,
                cmsCallsNowToleranceInMs,
                Settings.Config.PlaybackDevice,
                new DataCollectionTs(SendNormal));

            // Subscribed before any server is added, so any Changed raised by the steps below
            // already reaches the dashboard check.
            network.Changed += OnNetworkOnChanged;
			// When CiWatch32 is configured, the server is added only long enough to write a
			// network configuration containing it to AppMnFile. It is then removed from this
			// in-memory network, and Envr.Init receives that same file path next.
			if (Settings.Config.CiWatch32 != null)
			{
				DeviceServerWatch deviceServerWatch = await network.AddWatchServer(Settings.Config.CiWatch32);
				network.GetConfig().Save(Settings.AppMnFile);
			    network.Remove(deviceServerWatch.Data);
			}
		    
            // The scheduler comes from the current synchronization context, which belongs to the
            // UI thread because WPF raises Startup there.
            await Envr.Init(
				Settings.Config.MachineId, 
				LogService.From(Settings.Logger), 
                TaskScheduler.FromCurrentSynchronizationContext(), 
                network, 
                Settings.AppMnFile,
				Settings.Config.TreeBlueprints,
                Settings.Config.McvItemsLimitAutosize, 
                Settings.Config.McvItemsLimitMicro);
			
			// With OnExplicitShutdown, closing the last window does not end the process; it ends
			// only when Shutdown is called.
			ShutdownMode = ShutdownMode.OnExplicitShutdown;
			AppManager.Instance.IsUserCanEditLayout = false;
			// InitializeToolbox clears and refills the tool types. The footer is supplied as a
			// function, so the base class builds it when it asks for it.
			InitializeToolbox();
			AppManager.Instance.GetFooterCollectionFunc = InitializeFooter;
			// Binds the options control's selected language to Settings.Config.Culture, the same
			// property CurrentCulture reads and writes.
			var binding = new Binding()
				{
					Source = Settings.Config, 
					Path = new PropertyPath(nameof(Settings.Config.Culture))
				};
			OptionsControl.Instance.SetBinding(OptionsControl.SelectedLanguageProperty, binding);
			
			try
			{
				// LoadLayout restores the saved desktops. The rest of this block adjusts the
				// result in the main custom window: the one MainWindow refers to, or else the
				// first found in Application.Current.Windows.
				LoadLayout();
				if (TryGetMainCustomWindow(out var window))
				{
					if (window.Template.FindName("tabSelector", window) is TabSelector tabSelector)
					{
						// Only the first saved dashboard becomes a desktop, inserted in front at
						// index 0. The saved list is then set to null if it had any entry, so an
						// empty list stays as it is, and a dashboard created later by
						// OnCapMaxOnPropertyChanged finds no saved state.
						if (Settings.Config.Dashboards != null)
						{
							foreach (var d in Settings.Config.Dashboards.Take(1))
							{
								DashboardDesktop dashboardDesktop = CreateAndInitDesktop<DashboardDesktop>();
								dashboardDesktop.InitWidget(d);
								WidgetsStateManager.AddNewDesktopReference(dashboardDesktop);
								tabSelector.ItemsSource.Insert(0, dashboardDesktop);
							}

							if (Settings.Config.Dashboards.Any())
								Settings.Config.Dashboards = null;
						}
						// Each default desktop type that no desktop in the manager already has is
						// created and inserted at its own index in DefaultUiDesktopsType, so that
						// list's order sets the tab order. Example: with tabs [Dashboard] and no
						// defaults, i = 0 puts MultiChannel at 0, giving [MultiChannel,
						// Dashboard], then Rdac goes to 1, and so on. The dashboard ends up after
						// all six.
						for (int i = 0; i < DefaultUiDesktopsType.Count; ++i)
						{
							if (DesktopManager.Manager.Desktops.All(x => x.GetType() != DefaultUiDesktopsType[i]))
							{
								Desktop desktop2 = CreateAndInitDesktop(DefaultUiDesktopsType[i]);
								WidgetsStateManager.AddNewDesktopReference(desktop2);
								tabSelector.ItemsSource.Insert(i, desktop2);
							}
						}
					}
				}
				
				// восстанавливаем заголовки вкладок в TabSelector
				var desktopInitializationInfos = DesktopInitializationInfo().ToList();
				// Headers are rebound by type from DesktopInitializationInfo for every desktop in
				// the manager, whether restored or newly created. The first entry of a matching
				// type wins, and a desktop whose type has no entry keeps its header.
				foreach (var desktop in DesktopManager.Manager.Desktops)
				{
					var desktopInitializationInfo = desktopInitializationInfos.FirstOrDefault(h => h.DesktopType == desktop.GetType());
					if (desktopInitializationInfo != null)
					{
						BindingOperations.SetBinding(desktop, Widget.HeaderProperty, desktopInitializationInfo.HeaderBinding);
					}
				}
			}
			catch
			{
                // ошибки загрузки раскладки игнорируются
			}
			
			// Runs even when restoring the layout failed, because the catch above lets start-up go
			// on.
			InitializeOptionCollection();

			// открытие вкладки конфигурации серверов
			s_openServerConfig = new ActionInfo(new AsyncCommand<object?>(
				(o, token) =>
				{
					// The window is the one holding the UI object this action is attached to. An
					// existing configuration tab is selected; otherwise the tab selector's
					// AddCommand gets a factory that creates and initialises a new
					// ConfigurationDesktop.
					if (s_openServerConfig.AssociatedUIObject != null &&
						Window.GetWindow(s_openServerConfig.AssociatedUIObject) is MainCustomWindow window)
					{
						if (window.Template.FindName("tabSelector", window) is TabSelector tabSelector)
						{
							ConfigurationDesktop? desktop = tabSelector.ItemsSource
								.OfType<ConfigurationDesktop>()
								.FirstOrDefault();
							if (desktop != null)
							{
								tabSelector.SelectedItem = desktop;
							}
							else
							{
								tabSelector.AddCommand.Execute(new Func<object>(CreateAndInitDesktop<ConfigurationDesktop>));
							}
						}
					}
					return Task.FromResult<object?>(Task.FromResult<object?>(null));
				}, o =>
				{
					// The command can run only when its parameter is a DeviceServerWatch whose
					// state is active. A null parameter or any other type disables it, unlike the
					// incident command below, which falls back to the first server.
					DeviceServerWatch? server = o as DeviceServerWatch;
					return server != null && server.State.IsActive;
				}), () => GALVETIX.Watch.Console.Properties.Resources.cmd_ChangeSystems, 
				0, 
				Icon_Watch_Menu_configuration, 
				Icon_Watch_Menu_configuration_disabled);
			
			// открытие инцидент-менеджера
			s_openImAi = new ActionInfo(new AsyncCommand<object?>(
				(o, token) =>
				{
					// The window is found through the desktop manager rather than through the
					// invoking UI object. This command only selects an existing incident
					// management tab; if none is present, nothing is opened.
					if (TryGetFirstMainCustomWindow(out var window))
					{
						if (window.Template.FindName("tabSelector", window) is TabSelector tabSelector)
						{
							var desktop = tabSelector.ItemsSource.OfType<IncidentManagementDesktop>().FirstOrDefault();
							if (desktop != null)
								tabSelector.SelectedItem = desktop;
						}
					}
					return Task.FromResult<object?>(Task.FromResult<object?>(null));
				}, o =>
				{
					// The incident notice runs it without a parameter; then the first server, whose
					// incidents the incident desktop shows, must be active.
					DeviceServerWatch? server = o as DeviceServerWatch ?? Envr.DefaultNetwork.FirstServer;
					return server != null && server.State.IsActive;
				}), () => GALVETIX.Watch.Console.Properties.Resources.cmd_ShowIncident, 
				0); 
			
			// Restores widget logic from the directory OnAppExit writes to, after the layout and
			// the default desktops have been created.
			WidgetLogicSerializer.Instance.DeserialiazeAllLogic(WidgetRepository.Default.Items, Settings.WidgetSettingsDirectory);
			// Envr.OnAppReady is started without being awaited, and App_Startup ends here.
			TasksEx.NoWarning(Envr.OnAppReady());
		}
        
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // The message falls back to the event arguments' text when no exception object is
            // given. This event cannot stop the process from ending; it only gets the entry
            // written.
            string message = e.ToString();
            if (e.ExceptionObject != null)
                message = e.ExceptionObject.ToString();
            Settings.Logger.WriteLog(LogSeverity.Fatal, $"<Fatal> UnhandledException: {message}");
        }

        private void Current_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Handled = true keeps the dispatcher running, so UI-thread errors are logged as Fatal
            // but do not end the application.
            e.Handled = true;
            string message = e.ToString();
            if (e.Exception != null)
                message = e.Exception.ToString();
            Settings.Logger.WriteLog(LogSeverity.Fatal, $"<Fatal> DispatcherUnhandledException: {message}");
        }

        private void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            string message = e.ToString();
            if (e.Exception != null)
                message = e.Exception.ToString();
            Settings.Logger.WriteLog(LogSeverity.Fatal, $"<Fatal> UnobservedTaskException: {message}");
        }

        private void RunAboutWindow(int tab = 0)
		{
			if (m_aboutControl == null)
			{
				m_aboutControl = new AboutControl();
				// The licence is bound through the path FirstServer.License on the default
				// network, so it follows the first server and its licence as far as those raise
				// change notifications.
				Binding binding = new Binding() 
				{
					Source = Envr.DefaultNetwork,
					Path = new PropertyPath("FirstServer.License")
				};
				m_aboutControl.SetBinding(AboutControl.LicenseProperty, binding);
            }
		    // Tab 0 is about, 1 is licence and 2 is support, as passed by App_OpenAbout,
		    // App_OpenHelp and App_OpenSupport. The tab and the last-saved time are set on every
		    // call, including when the window is already open.
		    m_aboutControl.SelectedTab = tab;
            m_aboutControl.SetLastSaved(Settings.Config.SaveLogsLastTs);
			// The close callback clears m_aboutControl, so the next call builds a new control and
			// a new licence binding.
			WindowsService.ShowWindow(m_aboutControl, WindowsService.WindowType.HELP, m_aboutControl, MainWindow, (s, e) => m_aboutControl = null, null, null);
		}
    

		private void RunOptionsWindow()
		{
			// The options window is shown first, then its first menu item is selected. With no
			// items, SelectedMenuItem becomes null.
			WindowsService.ShowWindow(OptionsControl.Instance, WindowsService.WindowType.OPTIONS, OptionsControl.Instance, MainWindow, null, null, null);
			OptionsControl.Instance.SelectedMenuItem = OptionsControl.Instance.ItemsCollection.FirstOrDefault();
		}

		protected override void InitializeWidgetsDictionary()
		{
			// The repository's widget types and then the desktop types of m_desktops are added
			// after the base entries, each under the string form of its Guid key.
			base.InitializeWidgetsDictionary();
			
			foreach (var item in WidgetRepository.Default.DicWidgetTypes)
			{
				AddWidgetKey(item.Key.ToString(), item.Value, false);
			}
			
			foreach (var item in m_desktops)
			{
				AddWidgetKey(item.Key.ToString(), item.Value, false);
			}
		}

		private void InitializeOptionCollection()
		{
			// The option list is cleared before it is filled, so calling this again does not
			// duplicate the menu.
			AppManager.OptionTypes.Clear();
			foreach (IMainMenuItem item in GetMainMenuItems())
			{
				AppManager.OptionTypes.Add(item);
			}
		}
		
		private OptionsGroup GetMenuOption(Binding textBinding, OptionsGroup.GetMenuMethod menuMethod)
		{
			// The option name is set by a binding rather than a fixed string, so the displayed
			// name follows its source. The submenu comes from menuMethod.
			OptionsGroup item = new OptionsGroup(menuMethod);
			BindingOperations.SetBinding(item, OptionsGroup.OptionNameProperty, textBinding);
			return item;
		}

		private OptionItem GetMenuItem(Binding textBinding, Action action)
		{
			// Same pattern as GetMenuOption, for a leaf item that runs action when chosen.
			OptionItem item = new OptionItem(action);
			BindingOperations.SetBinding(item, OptionItem.OptionNameProperty, textBinding);
			return item;
		}

		/// <summary>
		/// The main menu: the help group (the about window on its about, licence and support
		/// tabs; the support tab saves the system logs), the console options and quit.
		/// </summary>
		private IEnumerable<IMainMenuItem> GetMainMenuItems()
		{
			// Yields lazily; InitializeOptionCollection enumerates it once and copies the items
			// into the framework's option list.
			yield return GetMenuOption(new Watch.UI.WPF.Properties.Bindings.Cmd_Help().ProvideBinding(), GetHelpMenuItems);
			yield return GetMenuItem(new CompositeConsole.Properties.Bindings.txtConsoleSettings().ProvideBinding(), RunOptionsWindow);
			yield return GetMenuItem(new txtQuit().ProvideBinding(), CloseApplication);
		}

		private IEnumerable<IMainMenuItem> GetHelpMenuItems()
		{
			// About, licence and support all open the same about window, on tabs 0, 1 and 2.
			yield return GetMenuItem(new txtAbout().ProvideBinding(), App_OpenAbout);
			yield return GetMenuItem(new txtLicense().ProvideBinding(), App_OpenHelp);
			yield return GetMenuItem(new txtContacts().ProvideBinding(), App_OpenSupport);
		}

		/// <summary>
		/// A filter widget was added from the toolbox, in edit mode: the commands whose state reads
		/// the widgets (the canvas tool bar's delete reads the widgets being edited) are asked again.
		/// </summary>
		private void NotifyWidgetCountChanged()
		{
			// InvalidateRequerySuggested makes WPF raise CanExecuteChanged for commands hooked to
			// RequerySuggested, so their enabled state is computed again.
			CommandManager.InvalidateRequerySuggested();
		}
	    		

		private void CustomWindowOnLoaded(object sender, RoutedEventArgs e)
		{
			// The close button is applied once now, and again whenever IsCanDragAndDrop or
			// IsAllItemsAreDisplayed changes on the tab selector. Other property changes are
			// ignored.
			MainCustomWindow? window = sender as MainCustomWindow;
			if (window != null)
			{
				object? template = window.Template.FindName("tabSelector", window);
				var tabSelector = template as TabSelector;
				if (tabSelector != null)
				{
					tabSelector.PropertyChanged += (o, args) =>
					{
						if (args.PropertyName == nameof(TabSelector.IsCanDragAndDrop) || args.PropertyName == nameof(TabSelector.IsAllItemsAreDisplayed))
						{
							WindowTabsChanged(window, tabSelector);
						}
					};
					WindowTabsChanged(window, tabSelector);
				}	
			}			
		}

		private void WindowTabsChanged(MainCustomWindow window, TabSelector tabSelector)
		{
			// Works through named template parts: PART_Panel in the tab selector, the tab item
			// whose DataContext is a ConfigurationDesktop, and PART_Name inside that item. If any
			// of them is missing, the method does nothing. Only the first configuration tab item
			// is handled.
			System.Windows.Controls.Grid? partPanel = tabSelector.Template.FindName("PART_Panel", tabSelector) as System.Windows.Controls.Grid;
			if (partPanel != null)
			{
				TabSelectorItem? desktopUiElement = partPanel.Children
					.OfType<TabSelectorItem>()
					.FirstOrDefault(x => x.DataContext is ConfigurationDesktop);
				if (desktopUiElement != null)
				{
					var textBlock = desktopUiElement.Template.FindName("PART_Name", desktopUiElement) as TextBlock;
					if (textBlock != null)
					{
						var g = VisualTreeHelper.GetParent(textBlock) as System.Windows.Controls.Grid;
						if (g != null)
						{
							// The PART_WatchHack presenter marks a grid that has already been
							// changed, so repeated calls add neither columns nor a second button.
							if (g.Children.OfType<ContentPresenter>().FirstOrDefault(x => x.Name == "PART_WatchHack") != null)
								return;
							// A star column and an auto column are appended, and the button is
							// placed in column 1 at the end. For a grid with no column
							// definitions, this puts the name in a stretching column 0 and the
							// button, sized to its content, in column 1 at the right.
							g.ColumnDefinitions.Add(new ColumnDefinition()
							{
								Width = new GridLength(1, GridUnitType.Star),
							});
							g.ColumnDefinitions.Add(new ColumnDefinition()
							{
								Width = GridLength.Auto,
							});

							ContentPresenter? contentPresenter;
							g.Children.Add(contentPresenter = new ContentPresenter()
							{
								ContentTemplate = Current.Resources["HackCloseDesktopButton"] as DataTemplate,
								Name = "PART_WatchHack",
								HorizontalAlignment = HorizontalAlignment.Right,
							});

							// The button exists only after the presenter's template is applied, so
							// the Click handler is attached on Loaded. PART_Button is searched for
							// inside the HackCloseDesktopButton template.
							contentPresenter.Loaded += (object sender, RoutedEventArgs args) =>
							{
								Button? partButton = VisualHelper.FindChild<Button>(contentPresenter, "PART_Button");
								if (partButton != null)
								{
									partButton.Click += async (s, a) =>
									{
										// The desktop is read from the tab item's DataContext at
										// click time, not captured when the button was built.
										object o = desktopUiElement.DataContext;
										ConfigurationDesktop? cfgDesktop = o as ConfigurationDesktop;
										if (cfgDesktop != null)
										{
											WatchWidgetDockContainer? w = cfgDesktop.Widgets.OfType<WatchWidgetDockContainer>().FirstOrDefault();
											if (w != null)
											{
												ConfigurationWidget? x = w.Widgets.OfType<ConfigurationWidget>().FirstOrDefault();
												if (x != null)
												{
													// Only the first ConfigurationWidget of the first
													// dock container is asked to save and release. A
													// false answer leaves the tab open and selects it.
													if (await x.TrySaveAndReleaseConfiguration(false))
													{
														// Whether this tab was the selected one is read
														// before the desktop leaves the panel.
														bool isCurrentTab = (window.Panel.SelectedDesktop == cfgDesktop);
														if (window.Panel.Desktops.Contains(cfgDesktop))
														{
															// The removed-desktop reference is recorded and the
															// desktop's own delete command is run before the
															// desktop is taken out of the panel.
															WidgetsStateManager.AddRemovedDesktopReference(cfgDesktop);
															int index = window.Panel.Desktops.IndexOf(cfgDesktop);
															cfgDesktop.DeleteCommand.Execute(null);
															window.Panel.Desktops.Remove(cfgDesktop);
															if (isCurrentTab)
															{
																// The neighbour takes the removed tab's index, or
																// the index before it when the removed tab was last.
																// Example: with three tabs and the configuration tab
																// at index 2, two tabs remain; 2 equals the count,
																// so index 1 is selected. If the removed tab was at
																// index 0, the tab now at 0 is selected.
																window.Panel.SelectedDesktop = window.Panel.Desktops[index == window.Panel.Desktops.Count ? index - 1 : index];
															}
														}
													}
													else
													{
														tabSelector.SelectedItem = cfgDesktop;
													}
												}
											}
										}
									};
								}	
							};
							System.Windows.Controls.Grid.SetColumn(contentPresenter, 1);
						}
					}
				}	
			}			
		}

		private void OnNetworkOnChanged(object? o, NetworkChangedEventArgs args)
		{
			// Only CapMax devices among the added objects get the property handler, while the
			// handler is detached from every removed object. The check then runs once with null
			// arguments for the whole change.
			foreach (var item in args.Added.OfType<DeviceCapMax>())
			{
				item.PropertyChanged += OnCapMaxOnPropertyChanged;
			}

			foreach (var item in args.Removed)
			{
				item.PropertyChanged -= OnCapMaxOnPropertyChanged;
			}
			
			OnCapMaxOnPropertyChanged(null, null);
		}
		
		private void OnCapMaxOnPropertyChanged(object? sender, PropertyChangedEventArgs eventArgs)
		{
			if (Envr.DefaultNetwork?.Tree == null)
				return;

			// hasOnline is true when any CapMax device in the tree is in a state other than
			// Disabled and the first server's client status is Connected. Example: two CapMax
			// devices, one Disabled and one not, with a connected first server give true; the same
			// devices with no first server give false.
			bool hasOnline = Envr.DefaultNetwork.Tree.AllChildren.Values.OfType<DeviceCapMax>().Any(x =>x.ViewState != ViewState.Disabled);
			var firstServer = Envr.DefaultNetwork.FirstServer;
			if (firstServer == null || firstServer.State?.ClientStatus != ConnectionStatus.Connected)
			{
				hasOnline = false;
			}

			// Dashboards are counted across all main custom windows, but a new one is added only
			// through MainWindow's tab selector. If any dashboard exists, nothing changes, and
			// going offline never removes one.
			var dashboards = Current.Windows
									.OfType<MainCustomWindow>()
									.ToList()
									.SelectMany(x => x.Panel.Desktops)
									.OfType<DashboardDesktop>()
									.ToList();
			if (MainWindow is MainCustomWindow window && window.Template.FindName("tabSelector", window) is TabSelector tabSelector)
			{
				if (dashboards.Any()) //уже есть
					return;
				if (hasOnline)
				{
					// The new dashboard takes the first saved model when the settings still hold
					// one; otherwise InitWidget is not called. The dashboard is placed at index 0.
					DashboardDesktop dashboardDesktop = CreateAndInitDesktop<DashboardDesktop>();
					if (Settings.Config.Dashboards != null && Settings.Config.Dashboards.Any())
						dashboardDesktop.InitWidget(Settings.Config.Dashboards.First());
                    tabSelector.ItemsSource.Insert(0, dashboardDesktop);
				}
			}
		}

		protected override void InitializeThemes()
		{
		    // Three themes are registered, each with its colour scheme and icon set. The saved
		    // theme type is then selected, and every later change is written back to
		    // Settings.Config.SelectedTheme, which is part of the settings saved on exit.
		    Theme watchThemeGray = new WatchTheme(ThemeType.Dark, "/GALVETIX.Common.WPF;component/Themes/GrayTheme/ColorScheme.xaml", ThemedIcons.Get("Gray"), isDefault: true);
		    Theme watchThemeLight = new WatchTheme(ThemeType.Light, "/GALVETIX.Common.WPF;component/Themes/LightTheme/ColorScheme.xaml", ThemedIcons.Get("Light"), true);
            Theme watchThemeDark = new WatchTheme(ThemeType.Classic, "/GALVETIX.Common.WPF;component/Themes/DarkTheme/ColorScheme.xaml", ThemedIcons.Get("Dark"), true);
            GlobalThemeHelper.RegisterTheme(watchThemeDark);
            GlobalThemeHelper.RegisterTheme(watchThemeLight);
            GlobalThemeHelper.RegisterTheme(watchThemeGray);

            GlobalThemeHelper.Instance.SelectedThemeType = Settings.Config.SelectedTheme;
            // The theme toggle is shown only when more than one theme is registered.
            if (GlobalThemeHelper.Themes.Count > 1)
			{
				AppManager.Instance.IsThemesToggleVisible = true;
			}

			GlobalThemeHelper.Instance.ThemeChanged +=
					() => Settings.Config.SelectedTheme = GlobalThemeHelper.Instance.SelectedThemeType;
		}

	    private void CheckIcons(Theme[] themes)
	    {
	        Dictionary<Theme, List<object>> dic = new Dictionary<Theme, List<object>>();
	        List<object> allKeys = new List<object>();
	        foreach (Theme theme in themes)
	        {
	            dic.Add(theme, new List<object>());
	            foreach (var key in theme.Keys)
	            {
	                allKeys.Add(key);
	                dic[theme].Add(key);
	            }
	        }

	        foreach (var pair in dic)
	        {
	            foreach (var diff in allKeys.Except(pair.Value))
	            {
	            }
	        }
	    }

		private bool TryGetFirstMainCustomWindow(out MainCustomWindow? window)
		{
			// Returns the window hosting the first desktop in the manager that sits in a
			// MainCustomWindow. Desktops not in any window, for which GetWindow returns null, are
			// skipped.
			foreach (var desktop in DesktopManager.Manager.Desktops)
			{
				if (Window.GetWindow(desktop) is MainCustomWindow win)
				{
					window = win;
					return true;
				}
			}
			window = null;
			return false;
		}
		
		private bool TryGetMainCustomWindow(out MainCustomWindow? w)
        {
            // MainWindow is preferred. Otherwise the first MainCustomWindow in
            // Application.Current.Windows is used, and w is null when there is none.
            if (Application.Current.MainWindow is MainCustomWindow window)
            {
                w = window;
                return true;
            }

            for(int i=0; i<Application.Current.Windows.Count;++i)
                if (Application.Current.Windows[i] is MainCustomWindow win)
                {
                    w = win;
                    return true;
                }
            w = null;
			return false;
		}
		
		private T CreateAndInitDesktop<T>() where T : CompositeDesktopBase
		{
			// Activator.CreateInstance needs a public parameterless constructor on T.
			// WidgetsStateManager stays locked while Initialize runs and while edit mode is
			// switched off on the desktop and on each direct widget container. It is unlocked
			// before the new desktop's reference is added.
			CompositeDesktopBase desktop = (CompositeDesktopBase)Activator.CreateInstance(typeof(T));
			WidgetsStateManager.IsTemporaryLocked = true;
			desktop.Initialize();
		    desktop.ContainerEditMode = false;
            foreach (var container in desktop.Widgets.OfType<WidgetContainer>())
				container.ContainerEditMode = false;				                         			
			WidgetsStateManager.IsTemporaryLocked = false;

            WidgetsStateManager.AddNewDesktopReference(desktop);
			return (T)(object)desktop;
		}

		private Desktop CreateAndInitDesktop(Type t)
		{
			// Same steps as the generic overload, for a type known only at run time, such as the
			// entries of DefaultUiDesktopsType. t must derive from CompositeDesktopBase, or the
			// cast throws InvalidCastException.
			CompositeDesktopBase desktop = (CompositeDesktopBase)Activator.CreateInstance(t);
			WidgetsStateManager.IsTemporaryLocked = true;
			desktop.Initialize();
			desktop.ContainerEditMode = false;
            foreach (var container in desktop.Widgets.OfType<WidgetContainer>())
				container.ContainerEditMode = false;				                         			
			WidgetsStateManager.IsTemporaryLocked = false;

			WidgetsStateManager.AddNewDesktopReference(desktop);
			return desktop;
		}
		
		private void InitializeCultures()
		{
          
			// The cultures found under the application's base directory are the installed
			// languages. When none are found, English alone is used, so the list handed to
			// Base.InitalizeCultures is never empty.
			List<CultureInfo> installedLanguages = Watch.Console.Properties.Resources.GetInstalledCultures(AppDomain.CurrentDomain.BaseDirectory);
			if (installedLanguages.Count == 0)
			{
				installedLanguages.Add(new CultureInfo("en"));
			}
		    m_installedLanguages = installedLanguages;
			Base.InitalizeCultures(m_installedLanguages);
			Base.CurrentCulture = Settings.Config.Culture;

			// TimeFrame text is localized through TimeFrameLocalizator from here on.
			TimeFrame.LocalizationProvider = TimeFrameLocalizator.Localize;
		}

        /// <summary>
        /// Reads and writes go straight to Settings.Config.Culture, the same value the constructor,
        /// LoadResources and the options binding use.
        /// </summary>
        public override CultureInfo CurrentCulture
        {
            get => Settings.Config.Culture;
            set => Settings.Config.Culture = value;
        }

        /// <summary>
        /// Null until InitializeCultures runs in the constructor.
        /// </summary>
        private List<CultureInfo>? m_installedLanguages;
        public override List<CultureInfo>? InstalledLanguages => m_installedLanguages;

		protected override IEnumerable<CompositeDesktopBase> DefaultUiDesktops()
		{
			// Yields the same six types, in the same order, as DefaultUiDesktopsType.
			yield return new MultiChannelDesktop();
			yield return new RdacDesktop();
			yield return new TopologyViewDesktop();
			yield return new MonitoringMapDesktop();
			yield return new IncidentManagementDesktop();
			yield return new AnalyticsDesktop();
		}

		/// <summary>
		/// Index i in this list is the tab position at which App_Startup inserts a missing desktop
		/// of that type, so reordering the list moves those tabs.
		/// </summary>
		protected List<Type> DefaultUiDesktopsType = new List<Type>
		{
			typeof(MultiChannelDesktop),
			typeof(RdacDesktop),
			typeof(TopologyViewDesktop),
			typeof(MonitoringMapDesktop),
			typeof(IncidentManagementDesktop),
			typeof(AnalyticsDesktop)
		};

		protected override IEnumerable<DesktopInitializationInfo> DesktopInitializationInfo()
		{
			// Pairs each desktop type with its header binding and icon; App_Startup binds each
			// desktop's header from the first entry whose type matches. Several types share the
			// txtTest binding or the same icon field.
			yield return new DesktopInitializationInfo(new txtTopology().ProvideBinding(), m_topologyIcon, typeof(TopologyViewDesktop));
			yield return new DesktopInitializationInfo(new txtDeviceExplorer().ProvideBinding(), m_deviceExplorerIcon, typeof(DeviceExplorerDesktop));
			yield return new DesktopInitializationInfo(new txtRdacView().ProvideBinding(), m_rdacIcon, typeof(RdacDesktop));
			yield return new DesktopInitializationInfo(new txtTest().ProvideBinding(), m_dummyIcon, typeof(DummyDesktop));
			yield return new DesktopInitializationInfo(new txtMultiChannelView().ProvideBinding(), m_multiChannelIcon, typeof(MultiChannelDesktop));
			yield return new DesktopInitializationInfo(new txtAnalytics().ProvideBinding(), m_analyticsIcon, typeof(AnalyticsDesktop));
			yield return new DesktopInitializationInfo(new txtMap().ProvideBinding(), m_mapIcon, typeof(MonitoringMapDesktop));
			yield return new DesktopInitializationInfo(new txtIncidentManagement().ProvideBinding(), m_analyticsIcon, typeof(IncidentManagementDesktop));
			yield return new DesktopInitializationInfo(new txtTest().ProvideBinding(), m_emptyWorkspaceIcon, typeof(EmptyWorkspaceDesktop));
			yield return new DesktopInitializationInfo(new txtConfiguration().ProvideBinding(), m_configurationIcon, typeof(ConfigurationDesktop));
			yield return new DesktopInitializationInfo(new txtDashboard().ProvideBinding(), m_dummyIcon, typeof(DashboardDesktop));
		}

		private void InitializeToolbox()
		{
			// The tool types are cleared first. Then one custom-widget group gets one rule per
			// widget type, each with the Icon_Camera resource as its icon and a localized name
			// binding. The group is added to the list before its caption is bound and its rules
			// are filled.
			AppManager.ToolTypes.Clear();
			Binding toolboxCatalogName = new txtTest().ProvideBinding();
			WidgetsSelectorGroup group = new WidgetsSelectorGroup(WidgetsSelectorGroupType.CustomWidget);
			AppManager.ToolTypes.Add(group);
			BindingOperations.SetBinding(group, WidgetsSelectorGroup.CaptionProperty, toolboxCatalogName);

			Binding mapTypeCatalogName = new txtMap().ProvideBinding();
			CommonAddWidgetRule mapWidgetRule = new CommonAddWidgetRule(typeof(MonitoringMapWidget), (Geometry)Application.Current.Resources["Icon_Camera"]);
			BindingOperations.SetBinding(mapWidgetRule, AddWidgetRule.RuleNameProperty, mapTypeCatalogName);
			group.WidgetsCollection.Add(mapWidgetRule);

			Binding topologyTypeCatalogName = new txtTopology().ProvideBinding();
			CommonAddWidgetRule topologyWidgetRule = new CommonAddWidgetRule(typeof(TopologyViewWidget), (Geometry)Application.Current.Resources["Icon_Camera"]);
			BindingOperations.SetBinding(topologyWidgetRule, AddWidgetRule.RuleNameProperty, topologyTypeCatalogName);
			group.WidgetsCollection.Add(topologyWidgetRule);

			Binding deTypeCatalogName = new txtDeviceExplorer().ProvideBinding();
			CommonAddWidgetRule deWidgetRule = new CommonAddWidgetRule(typeof(HierarchyViewWidget), (Geometry)Application.Current.Resources["Icon_Camera"]);
			BindingOperations.SetBinding(deWidgetRule, AddWidgetRule.RuleNameProperty, deTypeCatalogName);
			group.WidgetsCollection.Add(deWidgetRule);
			
			Binding dummyCatalogName = new txtTest().ProvideBinding();
			CommonAddWidgetRule dummyRule = new CommonAddWidgetRule(typeof(DummyWidget), (Geometry)Application.Current.Resources["Icon_Camera"]);
			BindingOperations.SetBinding(dummyRule, AddWidgetRule.RuleNameProperty, dummyCatalogName);
			group.WidgetsCollection.Add(dummyRule);

			Binding dummyRepeaterCatalogName = new txtTest().ProvideBinding();
			CommonAddWidgetRule dummyRepeaterRule = new CommonAddWidgetRule(typeof(DummyRepeaterWidget), (Geometry)Application.Current.Resources["Icon_Camera"]);
			BindingOperations.SetBinding(dummyRepeaterRule, AddWidgetRule.RuleNameProperty, dummyRepeaterCatalogName);
			group.WidgetsCollection.Add(dummyRepeaterRule);

            Binding mcvTypeCatalogName = new txtMultiChannelView().ProvideBinding();
            CommonAddWidgetRule mcvWidgetRule = new CommonAddWidgetRule(typeof (MultiChannelViewWidget), (Geometry) Application.Current.Resources["Icon_Camera"]);
            BindingOperations.SetBinding(mcvWidgetRule, AddWidgetRule.RuleNameProperty, mcvTypeCatalogName);
            group.WidgetsCollection.Add(mcvWidgetRule);

            Binding rdacTypeCatalogName = new txtRdacView().ProvideBinding();
            CommonAddWidgetRule rdacWidgetRule = new CommonAddWidgetRule(typeof(RdacViewWidget), (Geometry)Application.Current.Resources["Icon_Camera"]);
            BindingOperations.SetBinding(rdacWidgetRule, AddWidgetRule.RuleNameProperty, rdacTypeCatalogName);
            group.WidgetsCollection.Add(rdacWidgetRule);

            Binding peerDiagTypeCatalogName = new txtDiagMototrboPeers().ProvideBinding();
            CommonAddWidgetRule peerDiagWidgetRule = new CommonAddWidgetRule(typeof(DiagMototrboPeersWidget), (Geometry)Application.Current.Resources["Icon_Camera"]);
            BindingOperations.SetBinding(peerDiagWidgetRule, AddWidgetRule.RuleNameProperty, peerDiagTypeCatalogName);
            group.WidgetsCollection.Add(peerDiagWidgetRule);

            Binding filterTypeCatalogName = new txtTest().ProvideBinding();
            // The filter rule is the only rule with an action; that action ignores the widget it
            // is given and calls NotifyWidgetCountChanged.
            var filterWidgetRule = new AddingRuleWithAction(typeof(FilterWidget), (Geometry)Application.Current.Resources["Icon_Camera"], w => NotifyWidgetCountChanged());
            BindingOperations.SetBinding(filterWidgetRule, AddWidgetRule.RuleNameProperty, filterTypeCatalogName);
            group.WidgetsCollection.Add(filterWidgetRule);

			Binding imTypeCatalogName = new txtIncidentManagement().ProvideBinding();
			CommonAddWidgetRule imWidgetRule = new CommonAddWidgetRule(typeof(IncidentManagementWidget), (Geometry)Application.Current.Resources["Icon_Camera"]);
			BindingOperations.SetBinding(imWidgetRule, AddWidgetRule.RuleNameProperty, imTypeCatalogName);
			group.WidgetsCollection.Add(imWidgetRule);

			Binding configTypeCatalogName = new txtConfiguration().ProvideBinding();
			CommonAddWidgetRule configWidgetRule = new CommonAddWidgetRule(typeof(ConfigurationWidget), (Geometry)Application.Current.Resources["Icon_Camera"]);
			BindingOperations.SetBinding(configWidgetRule, AddWidgetRule.RuleNameProperty, configTypeCatalogName);
			group.WidgetsCollection.Add(configWidgetRule);

			Binding dashboardTypeCatalogName = new txtDashboard().ProvideBinding();
			CommonAddWidgetRule dashboardWidgetRule = new CommonAddWidgetRule(typeof(DashboardWidget), (Geometry)Application.Current.Resources["Icon_Camera"]);
			BindingOperations.SetBinding(dashboardWidgetRule, AddWidgetRule.RuleNameProperty, dashboardTypeCatalogName);
			group.WidgetsCollection.Add(dashboardWidgetRule);
		}

		/// <summary>
		/// Path data is parsed once for each App instance; DesktopInitializationInfo passes these
		/// geometries as tab icons.
		/// </summary>
		private readonly Geometry m_multiChannelIcon = Geometry.Parse("F1 M 745.595,296.612L 745.595,571.279L 396.929,571.279L 396.929,296.612L 745.595,296.612M 745.595,276.612L 396.929,276.612C 385.883,276.612 376.929,285.567 376.929,296.612L 376.929,571.279C 376.929,582.325 385.883,591.279 396.929,591.279L 745.595,591.279C 756.641,591.279 765.595,582.325 765.595,571.279L 765.595,296.612C 765.595,285.567 756.641,276.612 745.595,276.612 Z M 472.262,355.279L 472.262,413.946L 454.262,413.946L 454.262,355.279L 472.262,355.279M 472.262,335.279L 454.262,335.279C 443.216,335.279 434.262,344.233 434.262,355.279L 434.262,413.946C 434.262,424.991 443.216,433.946 454.262,433.946L 472.262,433.946C 483.308,433.946 492.262,424.991 492.262,413.946L 492.262,355.279C 492.262,344.233 483.308,335.279 472.262,335.279 Z M 549.595,355.279L 549.595,413.946L 531.595,413.946L 531.595,355.279L 549.595,355.279M 549.595,335.279L 531.595,335.279C 520.55,335.279 511.595,344.233 511.595,355.279L 511.595,413.946C 511.595,424.991 520.55,433.946 531.595,433.946L 549.595,433.946C 560.641,433.946 569.595,424.991 569.595,413.946L 569.595,355.279C 569.595,344.233 560.641,335.279 549.595,335.279 Z M 695.595,474.528L 695.595,517.279L 454.929,517.279L 454.929,474.528L 695.595,474.528M 695.595,454.528L 454.929,454.528C 443.883,454.528 434.929,463.482 434.929,474.528L 434.929,517.279C 434.929,528.325 443.883,537.279 454.929,537.279L 695.595,537.279C 706.641,537.279 715.595,528.325 715.595,517.279L 715.595,474.528C 715.595,463.482 706.641,454.528 695.595,454.528 Z M 712.929,364.612C 712.929,357.617 707.258,351.946 700.262,351.946L 609.595,351.946C 602.6,351.946 596.929,357.617 596.929,364.612L 596.929,364.612C 596.929,371.608 602.6,377.279 609.595,377.279L 700.262,377.279C 707.258,377.279 712.929,371.608 712.929,364.612 Z M 712.929,410.612C 712.929,403.617 707.258,397.946 700.262,397.946L 609.595,397.946C 602.6,397.946 596.929,403.617 596.929,410.612L 596.929,410.612C 596.929,417.608 602.6,423.279 609.595,423.279L 700.262,423.279C 707.258,423.279 712.929,417.608 712.929,410.612 Z");
		
		private readonly Geometry m_topologyIcon = Geometry.Parse("F1 M 745.595,296.612L 745.595,571.279L 396.929,571.279L 396.929,296.612L 745.595,296.612M 745.595,276.612L 396.929,276.612C 385.883,276.612 376.929,285.567 376.929,296.612L 376.929,571.279C 376.929,582.325 385.883,591.279 396.929,591.279L 745.595,591.279C 756.641,591.279 765.595,582.325 765.595,571.279L 765.595,296.612C 765.595,285.567 756.641,276.612 745.595,276.612 Z M 472.262,355.279L 472.262,413.946L 454.262,413.946L 454.262,355.279L 472.262,355.279M 472.262,335.279L 454.262,335.279C 443.216,335.279 434.262,344.233 434.262,355.279L 434.262,413.946C 434.262,424.991 443.216,433.946 454.262,433.946L 472.262,433.946C 483.308,433.946 492.262,424.991 492.262,413.946L 492.262,355.279C 492.262,344.233 483.308,335.279 472.262,335.279 Z M 549.595,355.279L 549.595,413.946L 531.595,413.946L 531.595,355.279L 549.595,355.279M 549.595,335.279L 531.595,335.279C 520.55,335.279 511.595,344.233 511.595,355.279L 511.595,413.946C 511.595,424.991 520.55,433.946 531.595,433.946L 549.595,433.946C 560.641,433.946 569.595,424.991 569.595,413.946L 569.595,355.279C 569.595,344.233 560.641,335.279 549.595,335.279 Z M 695.595,474.528L 695.595,517.279L 454.929,517.279L 454.929,474.528L 695.595,474.528M 695.595,454.528L 454.929,454.528C 443.883,454.528 434.929,463.482 434.929,474.528L 434.929,517.279C 434.929,528.325 443.883,537.279 454.929,537.279L 695.595,537.279C 706.641,537.279 715.595,528.325 715.595,517.279L 715.595,474.528C 715.595,463.482 706.641,454.528 695.595,454.528 Z M 712.929,364.612C 712.929,357.617 707.258,351.946 700.262,351.946L 609.595,351.946C 602.6,351.946 596.929,357.617 596.929,364.612L 596.929,364.612C 596.929,371.608 602.6,377.279 609.595,377.279L 700.262,377.279C 707.258,377.279 712.929,371.608 712.929,364.612 Z M 712.929,410.612C 712.929,403.617 707.258,397.946 700.262,397.946L 609.595,397.946C 602.6,397.946 596.929,403.617 596.929,410.612L 596.929,410.612C 596.929,417.608 602.6,423.279 609.595,423.279L 700.262,423.279C 707.258,423.279 712.929,417.608 712.929,410.612 Z");
		
		private readonly Geometry m_mapIcon = Geometry.Parse("F1 M 745.595,296.612L 745.595,571.279L 396.929,571.279L 396.929,296.612L 745.595,296.612M 745.595,276.612L 396.929,276.612C 385.883,276.612 376.929,285.567 376.929,296.612L 376.929,571.279C 376.929,582.325 385.883,591.279 396.929,591.279L 745.595,591.279C 756.641,591.279 765.595,582.325 765.595,571.279L 765.595,296.612C 765.595,285.567 756.641,276.612 745.595,276.612 Z M 472.262,355.279L 472.262,413.946L 454.262,413.946L 454.262,355.279L 472.262,355.279M 472.262,335.279L 454.262,335.279C 443.216,335.279 434.262,344.233 434.262,355.279L 434.262,413.946C 434.262,424.991 443.216,433.946 454.262,433.946L 472.262,433.946C 483.308,433.946 492.262,424.991 492.262,413.946L 492.262,355.279C 492.262,344.233 483.308,335.279 472.262,335.279 Z M 549.595,355.279L 549.595,413.946L 531.595,413.946L 531.595,355.279L 549.595,355.279M 549.595,335.279L 531.595,335.279C 520.55,335.279 511.595,344.233 511.595,355.279L 511.595,413.946C 511.595,424.991 520.55,433.946 531.595,433.946L 549.595,433.946C 560.641,433.946 569.595,424.991 569.595,413.946L 569.595,355.279C 569.595,344.233 560.641,335.279 549.595,335.279 Z M 695.595,474.528L 695.595,517.279L 454.929,517.279L 454.929,474.528L 695.595,474.528M 695.595,454.528L 454.929,454.528C 443.883,454.528 434.929,463.482 434.929,474.528L 434.929,517.279C 434.929,528.325 443.883,537.279 454.929,537.279L 695.595,537.279C 706.641,537.279 715.595,528.325 715.595,517.279L 715.595,474.528C 715.595,463.482 706.641,454.528 695.595,454.528 Z M 712.929,364.612C 712.929,357.617 707.258,351.946 700.262,351.946L 609.595,351.946C 602.6,351.946 596.929,357.617 596.929,364.612L 596.929,364.612C 596.929,371.608 602.6,377.279 609.595,377.279L 700.262,377.279C 707.258,377.279 712.929,371.608 712.929,364.612 Z M 712.929,410.612C 712.929,403.617 707.258,397.946 700.262,397.946L 609.595,397.946C 602.6,397.946 596.929,403.617 596.929,410.612L 596.929,410.612C 596.929,417.608 602.6,423.279 609.595,423.279L 700.262,423.279C 707.258,423.279 712.929,417.608 712.929,410.612 Z");

		private readonly Geometry m_repeaterIcon = Geometry.Parse("F1 M 745.595,296.612L 745.595,571.279L 396.929,571.279L 396.929,296.612L 745.595,296.612M 745.595,276.612L 396.929,276.612C 385.883,276.612 376.929,285.567 376.929,296.612L 376.929,571.279C 376.929,582.325 385.883,591.279 396.929,591.279L 745.595,591.279C 756.641,591.279 765.595,582.325 765.595,571.279L 765.595,296.612C 765.595,285.567 756.641,276.612 745.595,276.612 Z M 472.262,355.279L 472.262,413.946L 454.262,413.946L 454.262,355.279L 472.262,355.279M 472.262,335.279L 454.262,335.279C 443.216,335.279 434.262,344.233 434.262,355.279L 434.262,413.946C 434.262,424.991 443.216,433.946 454.262,433.946L 472.262,433.946C 483.308,433.946 492.262,424.991 492.262,413.946L 492.262,355.279C 492.262,344.233 483.308,335.279 472.262,335.279 Z M 549.595,355.279L 549.595,413.946L 531.595,413.946L 531.595,355.279L 549.595,355.279M 549.595,335.279L 531.595,335.279C 520.55,335.279 511.595,344.233 511.595,355.279L 511.595,413.946C 511.595,424.991 520.55,433.946 531.595,433.946L 549.595,433.946C 560.641,433.946 569.595,424.991 569.595,413.946L 569.595,355.279C 569.595,344.233 560.641,335.279 549.595,335.279 Z M 695.595,474.528L 695.595,517.279L 454.929,517.279L 454.929,474.528L 695.595,474.528M 695.595,454.528L 454.929,454.528C 443.883,454.528 434.929,463.482 434.929,474.528L 434.929,517.279C 434.929,528.325 443.883,537.279 454.929,537.279L 695.595,537.279C 706.641,537.279 715.595,528.325 715.595,517.279L 715.595,474.528C 715.595,463.482 706.641,454.528 695.595,454.528 Z M 712.929,364.612C 712.929,357.617 707.258,351.946 700.262,351.946L 609.595,351.946C 602.6,351.946 596.929,357.617 596.929,364.612L 596.929,364.612C 596.929,371.608 602.6,377.279 609.595,377.279L 700.262,377.279C 707.258,377.279 712.929,371.608 712.929,364.612 Z M 712.929,410.612C 712.929,403.617 707.258,397.946 700.262,397.946L 609.595,397.946C 602.6,397.946 596.929,403.617 596.929,410.612L 596.929,410.612C 596.929,417.608 602.6,423.279 609.595,423.279L 700.262,423.279C 707.258,423.279 712.929,417.608 712.929,410.612 Z");

		private readonly Geometry m_deviceExplorerIcon = Geometry.Parse("F1 M 745.595,296.612L 745.595,571.279L 396.929,571.279L 396.929,296.612L 745.595,296.612M 745.595,276.612L 396.929,276.612C 385.883,276.612 376.929,285.567 376.929,296.612L 376.929,571.279C 376.929,582.325 385.883,591.279 396.929,591.279L 745.595,591.279C 756.641,591.279 765.595,582.325 765.595,571.279L 765.595,296.612C 765.595,285.567 756.641,276.612 745.595,276.612 Z M 472.262,355.279L 472.262,413.946L 454.262,413.946L 454.262,355.279L 472.262,355.279M 472.262,335.279L 454.262,335.279C 443.216,335.279 434.262,344.233 434.262,355.279L 434.262,413.946C 434.262,424.991 443.216,433.946 454.262,433.946L 472.262,433.946C 483.308,433.946 492.262,424.991 492.262,413.946L 492.262,355.279C 492.262,344.233 483.308,335.279 472.262,335.279 Z M 549.595,355.279L 549.595,413.946L 531.595,413.946L 531.595,355.279L 549.595,355.279M 549.595,335.279L 531.595,335.279C 520.55,335.279 511.595,344.233 511.595,355.279L 511.595,413.946C 511.595,424.991 520.55,433.946 531.595,433.946L 549.595,433.946C 560.641,433.946 569.595,424.991 569.595,413.946L 569.595,355.279C 569.595,344.233 560.641,335.279 549.595,335.279 Z M 695.595,474.528L 695.595,517.279L 454.929,517.279L 454.929,474.528L 695.595,474.528M 695.595,454.528L 454.929,454.528C 443.883,454.528 434.929,463.482 434.929,474.528L 434.929,517.279C 434.929,528.325 443.883,537.279 454.929,537.279L 695.595,537.279C 706.641,537.279 715.595,528.325 715.595,517.279L 715.595,474.528C 715.595,463.482 706.641,454.528 695.595,454.528 Z M 712.929,364.612C 712.929,357.617 707.258,351.946 700.262,351.946L 609.595,351.946C 602.6,351.946 596.929,357.617 596.929,364.612L 596.929,364.612C 596.929,371.608 602.6,377.279 609.595,377.279L 700.262,377.279C 707.258,377.279 712.929,371.608 712.929,364.612 Z M 712.929,410.612C 712.929,403.617 707.258,397.946 700.262,397.946L 609.595,397.946C 602.6,397.946 596.929,403.617 596.929,410.612L 596.929,410.612C 596.929,417.608 602.6,423.279 609.595,423.279L 700.262,423.279C 707.258,423.279 712.929,417.608 712.929,410.612 Z");

		private readonly Geometry m_rdacIcon = Geometry.Parse("F1 M 745.595,296.612L 745.595,571.279L 396.929,571.279L 396.929,296.612L 745.595,296.612M 745.595,276.612L 396.929,276.612C 385.883,276.612 376.929,285.567 376.929,296.612L 376.929,571.279C 376.929,582.325 385.883,591.279 396.929,591.279L 745.595,591.279C 756.641,591.279 765.595,582.325 765.595,571.279L 765.595,296.612C 765.595,285.567 756.641,276.612 745.595,276.612 Z M 472.262,355.279L 472.262,413.946L 454.262,413.946L 454.262,355.279L 472.262,355.279M 472.262,335.279L 454.262,335.279C 443.216,335.279 434.262,344.233 434.262,355.279L 434.262,413.946C 434.262,424.991 443.216,433.946 454.262,433.946L 472.262,433.946C 483.308,433.946 492.262,424.991 492.262,413.946L 492.262,355.279C 492.262,344.233 483.308,335.279 472.262,335.279 Z M 549.595,355.279L 549.595,413.946L 531.595,413.946L 531.595,355.279L 549.595,355.279M 549.595,335.279L 531.595,335.279C 520.55,335.279 511.595,344.233 511.595,355.279L 511.595,413.946C 511.595,424.991 520.55,433.946 531.595,433.946L 549.595,433.946C 560.641,433.946 569.595,424.991 569.595,413.946L 569.595,355.279C 569.595,344.233 560.641,335.279 549.595,335.279 Z M 695.595,474.528L 695.595,517.279L 454.929,517.279L 454.929,474.528L 695.595,474.528M 695.595,454.528L 454.929,454.528C 443.883,454.528 434.929,463.482 434.929,474.528L 434.929,517.279C 434.929,528.325 443.883,537.279 454.929,537.279L 695.595,537.279C 706.641,537.279 715.595,528.325 715.595,517.279L 715.595,474.528C 715.595,463.482 706.641,454.528 695.595,454.528 Z M 712.929,364.612C 712.929,357.617 707.258,351.946 700.262,351.946L 609.595,351.946C 602.6,351.946 596.929,357.617 596.929,364.612L 596.929,364.612C 596.929,371.608 602.6,377.279 609.595,377.279L 700.262,377.279C 707.258,377.279 712.929,371.608 712.929,364.612 Z M 712.929,410.612C 712.929,403.617 707.258,397.946 700.262,397.946L 609.595,397.946C 602.6,397.946 596.929,403.617 596.929,410.612L 596.929,410.612C 596.929,417.608 602.6,423.279 609.595,423.279L 700.262,423.279C 707.258,423.279 712.929,417.608 712.929,410.612 Z");

		private readonly Geometry m_dummyIcon = Geometry.Parse("F1 M 745.595,296.612L 745.595,571.279L 396.929,571.279L 396.929,296.612L 745.595,296.612M 745.595,276.612L 396.929,276.612C 385.883,276.612 376.929,285.567 376.929,296.612L 376.929,571.279C 376.929,582.325 385.883,591.279 396.929,591.279L 745.595,591.279C 756.641,591.279 765.595,582.325 765.595,571.279L 765.595,296.612C 765.595,285.567 756.641,276.612 745.595,276.612 Z M 472.262,355.279L 472.262,413.946L 454.262,413.946L 454.262,355.279L 472.262,355.279M 472.262,335.279L 454.262,335.279C 443.216,335.279 434.262,344.233 434.262,355.279L 434.262,413.946C 434.262,424.991 443.216,433.946 454.262,433.946L 472.262,433.946C 483.308,433.946 492.262,424.991 492.262,413.946L 492.262,355.279C 492.262,344.233 483.308,335.279 472.262,335.279 Z M 549.595,355.279L 549.595,413.946L 531.595,413.946L 531.595,355.279L 549.595,355.279M 549.595,335.279L 531.595,335.279C 520.55,335.279 511.595,344.233 511.595,355.279L 511.595,413.946C 511.595,424.991 520.55,433.946 531.595,433.946L 549.595,433.946C 560.641,433.946 569.595,424.991 569.595,413.946L 569.595,355.279C 569.595,344.233 560.641,335.279 549.595,335.279 Z M 695.595,474.528L 695.595,517.279L 454.929,517.279L 454.929,474.528L 695.595,474.528M 695.595,454.528L 454.929,454.528C 443.883,454.528 434.929,463.482 434.929,474.528L 434.929,517.279C 434.929,528.325 443.883,537.279 454.929,537.279L 695.595,537.279C 706.641,537.279 715.595,528.325 715.595,517.279L 715.595,474.528C 715.595,463.482 706.641,454.528 695.595,454.528 Z M 712.929,364.612C 712.929,357.617 707.258,351.946 700.262,351.946L 609.595,351.946C 602.6,351.946 596.929,357.617 596.929,364.612L 596.929,364.612C 596.929,371.608 602.6,377.279 609.595,377.279L 700.262,377.279C 707.258,377.279 712.929,371.608 712.929,364.612 Z M 712.929,410.612C 712.929,403.617 707.258,397.946 700.262,397.946L 609.595,397.946C 602.6,397.946 596.929,403.617 596.929,410.612L 596.929,410.612C 596.929,417.608 602.6,423.279 609.595,423.279L 700.262,423.279C 707.258,423.279 712.929,417.608 712.929,410.612 Z");
		
		private readonly Geometry m_reportsIcon = Geometry.Parse("F1 M 745.595,296.612L 745.595,571.279L 396.929,571.279L 396.929,296.612L 745.595,296.612M 745.595,276.612L 396.929,276.612C 385.883,276.612 376.929,285.567 376.929,296.612L 376.929,571.279C 376.929,582.325 385.883,591.279 396.929,591.279L 745.595,591.279C 756.641,591.279 765.595,582.325 765.595,571.279L 765.595,296.612C 765.595,285.567 756.641,276.612 745.595,276.612 Z M 472.262,355.279L 472.262,413.946L 454.262,413.946L 454.262,355.279L 472.262,355.279M 472.262,335.279L 454.262,335.279C 443.216,335.279 434.262,344.233 434.262,355.279L 434.262,413.946C 434.262,424.991 443.216,433.946 454.262,433.946L 472.262,433.946C 483.308,433.946 492.262,424.991 492.262,413.946L 492.262,355.279C 492.262,344.233 483.308,335.279 472.262,335.279 Z M 549.595,355.279L 549.595,413.946L 531.595,413.946L 531.595,355.279L 549.595,355.279M 549.595,335.279L 531.595,335.279C 520.55,335.279 511.595,344.233 511.595,355.279L 511.595,413.946C 511.595,424.991 520.55,433.946 531.595,433.946L 549.595,433.946C 560.641,433.946 569.595,424.991 569.595,413.946L 569.595,355.279C 569.595,344.233 560.641,335.279 549.595,335.279 Z M 695.595,474.528L 695.595,517.279L 454.929,517.279L 454.929,474.528L 695.595,474.528M 695.595,454.528L 454.929,454.528C 443.883,454.528 434.929,463.482 434.929,474.528L 434.929,517.279C 434.929,528.325 443.883,537.279 454.929,537.279L 695.595,537.279C 706.641,537.279 715.595,528.325 715.595,517.279L 715.595,474.528C 715.595,463.482 706.641,454.528 695.595,454.528 Z M 712.929,364.612C 712.929,357.617 707.258,351.946 700.262,351.946L 609.595,351.946C 602.6,351.946 596.929,357.617 596.929,364.612L 596.929,364.612C 596.929,371.608 602.6,377.279 609.595,377.279L 700.262,377.279C 707.258,377.279 712.929,371.608 712.929,364.612 Z M 712.929,410.612C 712.929,403.617 707.258,397.946 700.262,397.946L 609.595,397.946C 602.6,397.946 596.929,403.617 596.929,410.612L 596.929,410.612C 596.929,417.608 602.6,423.279 609.595,423.279L 700.262,423.279C 707.258,423.279 712.929,417.608 712.929,410.612 Z");

		private readonly Geometry m_analyticsIcon = Geometry.Parse("F1 M 745.595,296.612L 745.595,571.279L 396.929,571.279L 396.929,296.612L 745.595,296.612M 745.595,276.612L 396.929,276.612C 385.883,276.612 376.929,285.567 376.929,296.612L 376.929,571.279C 376.929,582.325 385.883,591.279 396.929,591.279L 745.595,591.279C 756.641,591.279 765.595,582.325 765.595,571.279L 765.595,296.612C 765.595,285.567 756.641,276.612 745.595,276.612 Z M 472.262,355.279L 472.262,413.946L 454.262,413.946L 454.262,355.279L 472.262,355.279M 472.262,335.279L 454.262,335.279C 443.216,335.279 434.262,344.233 434.262,355.279L 434.262,413.946C 434.262,424.991 443.216,433.946 454.262,433.946L 472.262,433.946C 483.308,433.946 492.262,424.991 492.262,413.946L 492.262,355.279C 492.262,344.233 483.308,335.279 472.262,335.279 Z M 549.595,355.279L 549.595,413.946L 531.595,413.946L 531.595,355.279L 549.595,355.279M 549.595,335.279L 531.595,335.279C 520.55,335.279 511.595,344.233 511.595,355.279L 511.595,413.946C 511.595,424.991 520.55,433.946 531.595,433.946L 549.595,433.946C 560.641,433.946 569.595,424.991 569.595,413.946L 569.595,355.279C 569.595,344.233 560.641,335.279 549.595,335.279 Z M 695.595,474.528L 695.595,517.279L 454.929,517.279L 454.929,474.528L 695.595,474.528M 695.595,454.528L 454.929,454.528C 443.883,454.528 434.929,463.482 434.929,474.528L 434.929,517.279C 434.929,528.325 443.883,537.279 454.929,537.279L 695.595,537.279C 706.641,537.279 715.595,528.325 715.595,517.279L 715.595,474.528C 715.595,463.482 706.641,454.528 695.595,454.528 Z M 712.929,364.612C 712.929,357.617 707.258,351.946 700.262,351.946L 609.595,351.946C 602.6,351.946 596.929,357.617 596.929,364.612L 596.929,364.612C 596.929,371.608 602.6,377.279 609.595,377.279L 700.262,377.279C 707.258,377.279 712.929,371.608 712.929,364.612 Z M 712.929,410.612C 712.929,403.617 707.258,397.946 700.262,397.946L 609.595,397.946C 602.6,397.946 596.929,403.617 596.929,410.612L 596.929,410.612C 596.929,417.608 602.6,423.279 609.595,423.279L 700.262,423.279C 707.258,423.279 712.929,417.608 712.929,410.612 Z");

		private readonly Geometry m_emptyWorkspaceIcon = Geometry.Parse("F1 M 745.595,296.612L 745.595,571.279L 396.929,571.279L 396.929,296.612L 745.595,296.612M 745.595,276.612L 396.929,276.612C 385.883,276.612 376.929,285.567 376.929,296.612L 376.929,571.279C 376.929,582.325 385.883,591.279 396.929,591.279L 745.595,591.279C 756.641,591.279 765.595,582.325 765.595,571.279L 765.595,296.612C 765.595,285.567 756.641,276.612 745.595,276.612 Z M 472.262,355.279L 472.262,413.946L 454.262,413.946L 454.262,355.279L 472.262,355.279M 472.262,335.279L 454.262,335.279C 443.216,335.279 434.262,344.233 434.262,355.279L 434.262,413.946C 434.262,424.991 443.216,433.946 454.262,433.946L 472.262,433.946C 483.308,433.946 492.262,424.991 492.262,413.946L 492.262,355.279C 492.262,344.233 483.308,335.279 472.262,335.279 Z M 549.595,355.279L 549.595,413.946L 531.595,413.946L 531.595,355.279L 549.595,355.279M 549.595,335.279L 531.595,335.279C 520.55,335.279 511.595,344.233 511.595,355.279L 511.595,413.946C 511.595,424.991 520.55,433.946 531.595,433.946L 549.595,433.946C 560.641,433.946 569.595,424.991 569.595,413.946L 569.595,355.279C 569.595,344.233 560.641,335.279 549.595,335.279 Z M 695.595,474.528L 695.595,517.279L 454.929,517.279L 454.929,474.528L 695.595,474.528M 695.595,454.528L 454.929,454.528C 443.883,454.528 434.929,463.482 434.929,474.528L 434.929,517.279C 434.929,528.325 443.883,537.279 454.929,537.279L 695.595,537.279C 706.641,537.279 715.595,528.325 715.595,517.279L 715.595,474.528C 715.595,463.482 706.641,454.528 695.595,454.528 Z M 712.929,364.612C 712.929,357.617 707.258,351.946 700.262,351.946L 609.595,351.946C 602.6,351.946 596.929,357.617 596.929,364.612L 596.929,364.612C 596.929,371.608 602.6,377.279 609.595,377.279L 700.262,377.279C 707.258,377.279 712.929,371.608 712.929,364.612 Z M 712.929,410.612C 712.929,403.617 707.258,397.946 700.262,397.946L 609.595,397.946C 602.6,397.946 596.929,403.617 596.929,410.612L 596.929,410.612C 596.929,417.608 602.6,423.279 609.595,423.279L 700.262,423.279C 707.258,423.279 712.929,417.608 712.929,410.612 Z");

		private readonly Geometry m_configurationIcon = Geometry.Parse("F1 M 745.595,296.612L 745.595,571.279L 396.929,571.279L 396.929,296.612L 745.595,296.612M 745.595,276.612L 396.929,276.612C 385.883,276.612 376.929,285.567 376.929,296.612L 376.929,571.279C 376.929,582.325 385.883,591.279 396.929,591.279L 745.595,591.279C 756.641,591.279 765.595,582.325 765.595,571.279L 765.595,296.612C 765.595,285.567 756.641,276.612 745.595,276.612 Z M 472.262,355.279L 472.262,413.946L 454.262,413.946L 454.262,355.279L 472.262,355.279M 472.262,335.279L 454.262,335.279C 443.216,335.279 434.262,344.233 434.262,355.279L 434.262,413.946C 434.262,424.991 443.216,433.946 454.262,433.946L 472.262,433.946C 483.308,433.946 492.262,424.991 492.262,413.946L 492.262,355.279C 492.262,344.233 483.308,335.279 472.262,335.279 Z M 549.595,355.279L 549.595,413.946L 531.595,413.946L 531.595,355.279L 549.595,355.279M 549.595,335.279L 531.595,335.279C 520.55,335.279 511.595,344.233 511.595,355.279L 511.595,413.946C 511.595,424.991 520.55,433.946 531.595,433.946L 549.595,433.946C 560.641,433.946 569.595,424.991 569.595,413.946L 569.595,355.279C 569.595,344.233 560.641,335.279 549.595,335.279 Z M 695.595,474.528L 695.595,517.279L 454.929,517.279L 454.929,474.528L 695.595,474.528M 695.595,454.528L 454.929,454.528C 443.883,454.528 434.929,463.482 434.929,474.528L 434.929,517.279C 434.929,528.325 443.883,537.279 454.929,537.279L 695.595,537.279C 706.641,537.279 715.595,528.325 715.595,517.279L 715.595,474.528C 715.595,463.482 706.641,454.528 695.595,454.528 Z M 712.929,364.612C 712.929,357.617 707.258,351.946 700.262,351.946L 609.595,351.946C 602.6,351.946 596.929,357.617 596.929,364.612L 596.929,364.612C 596.929,371.608 602.6,377.279 609.595,377.279L 700.262,377.279C 707.258,377.279 712.929,371.608 712.929,364.612 Z M 712.929,410.612C 712.929,403.617 707.258,397.946 700.262,397.946L 609.595,397.946C 602.6,397.946 596.929,403.617 596.929,410.612L 596.929,410.612C 596.929,417.608 602.6,423.279 609.595,423.279L 700.262,423.279C 707.258,423.279 712.929,417.608 712.929,410.612 Z");

		/// <summary>
		/// Инициализирует <see cref="FooterPanel"/>.
		/// </summary>
		public ObservableCollection<UIElement> InitializeFooter()
        {
            // Called through GetFooterCollectionFunc, which App_Startup sets. The status bar's
            // DataContext follows FirstServer of the network object that Envr.DefaultNetwork
            // returns when the binding is made. The status bar docks left, and the version and
            // task controls dock right with orders 1 and 2.
            Watch.UI.WPF.Controls.WatchConsoleFooterStatusBar connectionManager = new Watch.UI.WPF.Controls.WatchConsoleFooterStatusBar();
            connectionManager.SetBinding(FrameworkElement.DataContextProperty, new Binding { Source = Envr.DefaultNetwork, Path = new PropertyPath(nameof(Envr.DefaultNetwork.FirstServer)) });
            FooterPanel.SetDock(connectionManager, FooterPanelDockType.Left);
            FooterPanel.SetOrder(connectionManager, 1);

            var infoControl = new VersionInfoFooterControl();
            FooterPanel.SetDock(infoControl, FooterPanelDockType.Right);
            FooterPanel.SetOrder(infoControl, 1);

            var memoryControl = new ClientTasksFooterControl();
            FooterPanel.SetDock(memoryControl, FooterPanelDockType.Right);
            FooterPanel.SetOrder(memoryControl, 2);

            return new ObservableCollection<UIElement> { connectionManager, infoControl, memoryControl };
        }

        private void App_OpenAbout()
		{
			RunAboutWindow(0);
		}

        private void App_OpenSupport()
        {
			// Tab 2 is the support tab of the about window.
			RunAboutWindow(2);
        }

        private void App_OpenHelp()
        {
			// Tab 1 is the licence tab; the menu's licence entry calls this method.
			RunAboutWindow(1);
        }
    }
}
