/*
 * Hosts a 2D map widget as a WPF control and routes its toolbar, menu and keyboard actions to a
 * map context that SetContext supplies. Class-wide routed commands are created and bound once in
 * the static constructor, and their static handlers get the control as sender. Per-instance
 * delegate commands are built in the constructor before the toolbar and custom-object buttons,
 * because those capture the command objects. All instances share two static lists: the live
 * widgets and the bookmarks. A Loaded instance listens to bookmark changes and rebuilds its menus,
 * and an Unloaded instance stops listening. Serialization stores the active profile and the home
 * bookmark, and deserialization restores them and moves the map there.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Security.Policy;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Helpers.ImageCreator;
using GALVETIX.Controls;
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Common.Options;
using GALVETIX.Map.Common.WMS;
using GALVETIX.Map.Wpf.Properties;
using GALVETIX.Map.Wpf.UI.Controls;
using GALVETIX.Map.Wpf.UI.GpsMonitoring;
using GALVETIX.Map.Wpf.UI.GpsMonitoring.MapWidget;
using GALVETIX.Map.Wpf.UI.GpsMonitoring.MapWidget.Map2D;

using AddCustomObjControl = GALVETIX.Map.Wpf.UI.GpsMonitoring.AddCustomObjControl;
using Bindings = GALVETIX.Map.Wpf.Properties.Bindings;
using AddCustomObjButtonViewModel = GALVETIX.Map.Wpf.UI.GpsMonitoring.AddCustomObjButtonViewModel;
using DeleteCustomObjControl = GALVETIX.Map.Wpf.UI.GpsMonitoring.DeleteCustomObjControl;
using Image = System.Drawing.Image;
using IMenuItemViewModel = GALVETIX.Map.Wpf.GpsMonitoring.IMenuItemViewModel;
using ImageSource = System.Drawing.Image;
using IToolBarMenuItem = GALVETIX.Map.Wpf.GpsMonitoring.IToolBarMenuItem;
using MenuItemViewModel = GALVETIX.Map.Wpf.GpsMonitoring.MenuItemViewModel;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using Size = System.Windows.Size;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    /// <summary>
    /// Most members read m_map2DContext, which is set only when SetContext receives a Map2DContext.
    /// A control built with isDefaultCreator false must get one before zooming, layer moves,
    /// printing or search run.
    /// </summary>
    public class MapRendererControl : System.Windows.Controls.Control, INotifyPropertyChanged, IMapControl
    {
        #region Predefined Objects
        /// <summary>
        /// initCommands assigns these instance commands during construction. Each closure captures
        /// this control, so every widget acts on its own context.
        /// </summary>
        public ICommand ZoomInCommand { get; set; }
        public ICommand ZoomOutCommand { get; set; }
        public ICommand AddPointCommand { get; set; }
        public ICommand AddAttentionCommand { get; set; }
        public ICommand AddPoliceCommand { get; set; }
        public ICommand AddAmbulanceCommand { get; set; }
        public ICommand AddFireDepartmentCommand { get; set; }
        public ICommand AddHouseCommand { get; set; }
        public ICommand AddCameraCommand { get; set; }
        public ICommand DefaultZoomCommand { get; set; }
        public ICommand CreatePolygonCommand { get; set; }
        public ICommand CreateCircleCommand { get; set; }
        public ICommand SearchPlaceCommand { get; set; }
        public ICommand SearchDeleteCommand { get; set; }

        /// <summary>
        /// InitializeCommands creates these static routed commands once per AppDomain and binds
        /// them at class level. Every instance shares the same command objects, and the static
        /// handler finds the target through the sender.
        /// </summary>
        public static RoutedCommand NavigationButtonReleasedCommand { get; set; }
        public static RoutedCommand NavigationButtonPressedCommand { get; set; }
        public static RoutedCommand HomeRegionCommand { get; set; }
        public static RoutedCommand SaveCommand { get; set; }
        public static RoutedCommand CancelCommand { get; set; }
        /// <summary>
        /// Unlike its static neighbours, this is a per-instance delegate command from initCommands
        /// that opens the add-custom-object window.
        /// </summary>
        public ICommand AddCustomImageCommand { get; set; }
        public ICommand RemoveCustomImageCommand { get; set; }
        public static RoutedCommand PrintCommand { get; set; }
        public static RoutedCommand ReloadTilesCommand { get; set; }
        public static RoutedCommand OpenLayersCommand { get; set; }
        public static RoutedCommand SaveLayerInProfileCommand { get; set; }
        public static RoutedCommand UpdateLayerCommand { get; set; }
        public static RoutedCommand UpLayerCommand { get; set; }
        public static RoutedCommand DownLayerCommand { get; set; }
        public ICommand EditMapProfileCommand { get; set; }
        public static RoutedCommand ShowMapProfilesCommand { get; set; }
        public ICommand ManageProfilesCommand { get; set; }
        public ICommand CreateNewMapProfileCommand { get; set; }
        /// <summary>
        /// Assigned in initCommands; it opens the bookmark creation window for this control through
        /// BookmarkHelper.
        /// </summary>
        public ICommand SaveBookmarkCommand;
        /// <summary>
        /// Fallback home region at latitude 0, longitude 0, zoom 3. It is not in
        /// BookmarkMenuItemsCollection. HomeRegion takes this value when its bookmark disappears,
        /// because the HomeRegion setter ignores null.
        /// </summary>
        public MapBookmark DefaultHomeRegion = new MapBookmark { Caption = GALVETIX.Map.Wpf.Properties.Resources.txtMap_LastRegion, Latitude = 0, Longitude = 0, Zoom = 3 };

        /// <summary>
        /// Backing store for DefaultCustomObjectsCollection. initializeDefaultCustomObjects clears
        /// it and fills it with seven add-object buttons.
        /// </summary>
        private ObservableCollection<AddCustomObjButtonViewModel> m_defaultCustomObjectsCollection = new ObservableCollection<AddCustomObjButtonViewModel>();

        #region Commands
        /// <summary>
        /// Each command is created, then registered with
        /// CommandManager.RegisterClassCommandBinding, so every MapRendererControl handles it
        /// without per-instance CommandBindings. No CanExecute handler is given, so WPF treats each
        /// command as executable whenever it routes to a control of this class.
        /// </summary>
        private static void InitializeCommands()
        {
            //  Navigation commands
            NavigationButtonPressedCommand = new RoutedCommand("NavigationButtonPressedCommand",
                typeof(MapRendererControl));
            // A class binding delivers the control that received the routed command as sender, so
            // each handler below starts by casting it.
            CommandManager.RegisterClassCommandBinding(typeof(MapRendererControl),
                    new CommandBinding(NavigationButtonPressedCommand, onNavigationButtonPressedCommand));

            NavigationButtonReleasedCommand = new RoutedCommand("NavigationButtonReleasedCommand",
                typeof(MapRendererControl));
            CommandManager.RegisterClassCommandBinding(typeof(MapRendererControl),
                    new CommandBinding(NavigationButtonReleasedCommand, onNavigationButtonReleasedCommand));

            // Save command
            SaveCommand = new RoutedCommand("SaveCommand", typeof(MapRendererControl));
            CommandManager.RegisterClassCommandBinding(typeof(MapRendererControl),
                new CommandBinding(SaveCommand, onSaveCommand));

            // Cancel command
            CancelCommand = new RoutedCommand("CancelCommand", typeof(MapRendererControl));
            CommandManager.RegisterClassCommandBinding(typeof(MapRendererControl),
                new CommandBinding(CancelCommand, onCancelCommand));


            // The home-region command moves the map to HomeRegion, or to zoom 3 at 0,0 when
            // HomeRegion is null.
            HomeRegionCommand = new RoutedCommand("HomeRegionCommand", typeof(MapRendererControl));
            CommandManager.RegisterClassCommandBinding(typeof(MapRendererControl),
                new CommandBinding(HomeRegionCommand, onHomeRegionCommand));

            PrintCommand = new RoutedCommand("PrintCommand", typeof(MapRendererControl));
            CommandManager.RegisterClassCommandBinding(typeof(MapRendererControl),
                    new CommandBinding(PrintCommand, onPrintCommand));

            // Opens, or brings forward, the bulk tile downloader for the area currently visible.
            ReloadTilesCommand = new RoutedCommand("ReloadTilesCommand", typeof(MapRendererControl));
            CommandManager.RegisterClassCommandBinding(typeof(MapRendererControl),
                    new CommandBinding(ReloadTilesCommand, onReloadTiles));

            OpenLayersCommand = new RoutedCommand("OpenLayersCommand", typeof(MapRendererControl));
            CommandManager.RegisterClassCommandBinding(typeof(MapRendererControl),
                    new CommandBinding(OpenLayersCommand, onOpenLayersCommand));

            UpLayerCommand = new RoutedCommand("UpLayerCommand", typeof(MapRendererControl));
            CommandManager.RegisterClassCommandBinding(typeof(MapRendererControl),
                    new CommandBinding(UpLayerCommand, onUpLayerCommand));

            DownLayerCommand = new RoutedCommand("DownLayerCommand", typeof(MapRendererControl));
            CommandManager.RegisterClassCommandBinding(typeof(MapRendererControl),
                    new CommandBinding(DownLayerCommand, onDownLayerCommand));

            SaveLayerInProfileCommand = new RoutedCommand("SaveLayerInProfileCommand", typeof(MapRendererControl));
            CommandManager.RegisterClassCommandBinding(typeof(MapRendererControl),
                    new CommandBinding(SaveLayerInProfileCommand, onSaveLayerInProfileCommand));

            UpdateLayerCommand = new RoutedCommand("UpdateLayerCommand", typeof(MapRendererControl));
            CommandManager.RegisterClassCommandBinding(typeof(MapRendererControl),
                    new CommandBinding(UpdateLayerCommand, onUpdateLayerCommand));

            ShowMapProfilesCommand = new RoutedCommand("ShowMapProfilesCommand", typeof(MapRendererControl));
            CommandManager.RegisterClassCommandBinding(typeof(MapRendererControl),
                    new CommandBinding(ShowMapProfilesCommand, onShowMapProfilesCommand));
        }

        #region Events handlers
        /// <summary>
        /// Opens a modal profile editor seeded with DefaultMapViewSettings. The new profile joins
        /// MapHelper.AllMaps only when the editor reports IsSuccess, so cancelling leaves the list
        /// unchanged. The window is centred on the control's parent window when one is found, and
        /// on the screen otherwise.
        /// </summary>
        private static void onCreateNewMapProfileCommand(object sender)
        {
            MapRendererControl control = sender as MapRendererControl;
            if (control == null)
                return;
            AddEditMapOptions_WinUI ctrl = new AddEditMapOptions_WinUI(MapViewSettings.DefaultMapViewSettings);
            CustomWindow win = new CustomWindow();
            win.Content = ctrl;
            win.SetBinding(Window.TitleProperty, new Bindings.txtSETT_TitAddNewMap().ProvideBinding());
            Window parentWindow = control.GetParentWindow();
            win.Width = 650;
            win.MinWidth = 480;
            win.MinHeight = 500;
            win.MaxWidth = 1000;
            // Width starts at 650 and may range from 480 to 1000, while the height follows the
            // editor's content.
            win.SizeToContent = SizeToContent.Height;
            win.Content = ctrl;
            if (parentWindow == null)
                win.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            else
            {
                win.Owner = parentWindow;
                win.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            }
            // ShowDialog blocks until the editor closes, so IsSuccess and ResultObject are read
            // only after the user has finished.
            win.ShowDialog();

            if (!ctrl.IsSuccess)
                return;
            MapHelper.AllMaps.Add(ctrl.ResultObject);
        }

        /// <summary>
        /// Releasing a navigation button passes null, which ends the movement that the pressed
        /// command started with a direction tuple.
        /// </summary>
        private static void onNavigationButtonReleasedCommand(object sender, ExecutedRoutedEventArgs e)
        {
            MapRendererControl control = sender as MapRendererControl;
            if (control == null)
                return;
            control.m_map2DContext.NavigationButtonChanged(null);
        }

        /// <summary>
        /// Layer commands below only forward to the 2D context, which holds the WMS capabilities
        /// and the profile's layer selection.
        /// </summary>
        private static void onOpenLayersCommand(object sender, ExecutedRoutedEventArgs e)
        {
            MapRendererControl control = sender as MapRendererControl;
            if (control == null)
                return;
            control.m_map2DContext.OpenLayersCommand();
        }

        private static void onUpdateLayerCommand(object sender, ExecutedRoutedEventArgs e)
        {
            MapRendererControl control = sender as MapRendererControl;
            if (control == null)
                return;
            control.m_map2DContext.UpdateWMSLayers();
        }

        private static void onSaveLayerInProfileCommand(object sender, ExecutedRoutedEventArgs e)
        {
            MapRendererControl control = sender as MapRendererControl;
            if (control == null)
                return;
            control.m_map2DContext.SaveLayerInProfile();
        }

        /// <summary>
        /// Looks up the parameter in WMSLayersList by reference and swaps that row with the one
        /// below it. Example: with three layers, the row at index 1 moves to 2, and the row at
        /// index 2 stays because it is already last. A parameter that matches no row leaves the
        /// index at 0, so the first row moves. If the parameter appears twice, the last match wins.
        /// </summary>
        private static void onDownLayerCommand(object sender, ExecutedRoutedEventArgs e)
        {
            MapRendererControl control = sender as MapRendererControl;
            if (control == null)
                return;
            object parameter = e.Parameter;
            int currentIndex = 0;
            if (parameter == null)
                return;

            for (int i = 0; i < control.WMSLayersList.Count; i++)
            {
                // The as-cast gives null for a non-layer parameter, which matches no row.
                if (control.WMSLayersList[i] == parameter as WmsIncludedLayer)
                {
                    currentIndex = i;
                }
            }
            if (currentIndex >= control.WMSLayersList.Count - 1)
                return;

            control.moveRow(currentIndex, currentIndex + 1);
            // moveRow rebuilds the list from new WmsIncludedLayer objects, so both buttons stay
            // disabled until SelectedLayer is set again and recomputes them.
            control.CanGoUpLayer = false;
            control.CanGoDownLayer = false;
        }

        /// <summary>
        /// The upward counterpart of onDownLayerCommand. The first row, index 0, cannot move up,
        /// and neither can a parameter that matches no row, since that also leaves the index at 0.
        /// </summary>
        private static void onUpLayerCommand(object sender, ExecutedRoutedEventArgs e)
        {
            MapRendererControl control = sender as MapRendererControl;
            if (control == null)
                return;
            object parameter = e.Parameter;
            int currentIndex = 0;
            if (parameter == null)
                return;

            for (int i = 0; i < control.WMSLayersList.Count; i++)
            {
                if (control.WMSLayersList[i] == parameter as WmsIncludedLayer)
                {
                    currentIndex = i;
                }
            }
            if (currentIndex <= 0)
                return;

            control.moveRow(currentIndex, currentIndex - 1);
            control.CanGoUpLayer = false;
            control.CanGoDownLayer = false;
        }

        /// <summary>
        /// Меняет местами слои sourceRow и targetRow и заново заполняет список слоёв WMS.
        /// </summary>
        /// <param name="sourceRow">Номер перемещаемой строки</param>
        /// <param name="targetRow">Номер строки, вместо которой встанет sourceRow</param>
        private void moveRow(int sourceRow, int targetRow)
        {
            // если sourceRow и targetRow одинаковы, то перемещения не происходит
            if (sourceRow == targetRow)
            {
                return;
            }
            int sRow = sourceRow;
            int tRow = targetRow;
            // The indexes come from WMSLayersList but are applied to WmsCapabilities.Layers, so
            // both must list the same layers in the same order. The rebuild below keeps them
            // aligned. An index outside Layers throws.
            var t_source = this.m_map2DContext.WmsCapabilities.Layers[sRow];
            var t_target = this.m_map2DContext.WmsCapabilities.Layers[tRow];
            this.m_map2DContext.WmsCapabilities.Layers[sRow] = t_target;
            this.m_map2DContext.WmsCapabilities.Layers[tRow] = t_source;
            // Every layer is re-added as excluded, then marked included when its name matches a
            // selected layer. An empty m_NewWmsUrl takes the selection from the current profile's
            // SelectedLayersList, and any other value takes it from SelectedWmsWidgetLayersList.
            m_WMSLayersList.Clear();
            foreach (var item in this.m_map2DContext.WmsCapabilities.Layers)
            {
                this.m_WMSLayersList.Add(new WmsIncludedLayer(item, false));
            }
            if (this.m_NewWmsUrl == "")
            {
                if (this.m_map2DContext.CurrentSettings.SelectedLayersList != null && this.m_map2DContext.CurrentSettings.SelectedLayersList.Count > 0)
                {
                    foreach (WmsIncludedLayer layer in this.m_WMSLayersList)
                    {
                        foreach (var item in this.m_map2DContext.CurrentSettings.SelectedLayersList)
                        {
                            // Names are compared as strings, so a selected name listed twice only
                            // sets the flag again, and a name with no matching layer has no
                            // effect.
                            if (layer.Layer.Name == item.Name)
                            {
                                layer.IsIncluded = true;
                            }
                        }
                    }
                }
            }
            else
            {
                if (this.SelectedWmsWidgetLayersList != null && this.SelectedWmsWidgetLayersList.Count > 0)
                {
                    foreach (WmsIncludedLayer layer in this.m_WMSLayersList)
                    {
                        foreach (var item in this.SelectedWmsWidgetLayersList)
                        {
                            if (layer.Layer.Name == item.Name)
                            {
                                layer.IsIncluded = true;
                            }
                        }
                    }
                }
            }
            // Raised in addition to the collection's own Clear and Add events, so bindings to the
            // property itself re-read the rebuilt list.
            this.OnPropertyChanged("WMSLayersList");
            this.CanGoUpLayer = false;
            this.CanGoDownLayer = false;
        }

        /// <summary>
        /// Converts the screen corners (0,0) and (ActualWidth, ActualHeight) to geographic points,
        /// giving the visible extent. For an 800.6 by 600 map the second point is (800, 600),
        /// because the casts truncate. When a downloader window is still open, it is restored and
        /// activated instead, and these corners go unused.
        /// </summary>
        private static void onReloadTiles(object sender, ExecutedRoutedEventArgs e)
        {
            MapRendererControl control = sender as MapRendererControl;
            if (control == null)
                return;

            //  Calculate left top and right bottom points

            var leftTwnTow = control.Converter.Convert(new System.Drawing.Point(0, 0));
            var rigthBottom = control.Converter.Convert(new System.Drawing.Point((int)control.m_map2DContext.MapControl.ActualWidth,
                                                                                 (int)control.m_map2DContext.MapControl.ActualHeight));
            if (control.m_tileContent != null)
            {
                // m_tileContent outlives its window, so a closed window, which is no longer
                // loaded, or a missing parent leads to a fresh downloader.
                var win = control.m_tileContent.GetParentWindow();
                if (win != null && win.IsLoaded)
                {
                    win.WindowState = WindowState.Normal;
                    win.Activate();
                    return;
                }
                else
                {
                    createBulkLoaderWin(control, leftTwnTow, rigthBottom);
                }
            }
            else
                createBulkLoaderWin(control, leftTwnTow, rigthBottom);
        }

        /// <summary>
        /// Replaces m_tileContent with a new downloader for the given corners, so the next reload
        /// finds this window. It passes two message callbacks that the downloader can call to warn
        /// the user. The window is owned by the control's window, shown non-modally, and cannot be
        /// resized. The later CenterOwner startup setting overrides the earlier CenterScreen one.
        /// </summary>
        private static void createBulkLoaderWin(MapRendererControl control, GeoPoint leftTwnTow, GeoPoint rigthBottom)
        {
            CustomWindow win = new CustomWindow();
            control.m_tileContent = new BulkDownloaderControlUi(control.m_map2DContext.MapControl.Map,
                                                        leftTwnTow,
                                                        rigthBottom,
                                                        control.showStopDownloadingMessage,
                                                        control.showManyTilesMessage
                                                        );
            win.Content = control.m_tileContent;
            win.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            win.SetBinding(Window.TitleProperty, new Bindings.txtBulkLoad_Title().ProvideBinding());
            win.Height = 405;
            win.Width = 720;
            win.MinWidth = 530;
            win.MinHeight = 370;
            // Lets the downloader handle its own window's closing.
            win.Closing += control.m_tileContent.Window_Closing;
            win.SizeToContent = SizeToContent.Manual;
            win.Owner = Window.GetWindow(control);
            win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            win.ResizeMode = ResizeMode.NoResize;
            win.Show();
        }

        /// <summary>
        /// Callback handed to the bulk downloader; it shows a warning box with an exclamation icon
        /// and an OK button.
        /// </summary>
        internal void showStopDownloadingMessage()
        {
            MessageBoxWin.Show("", GALVETIX.Map.Wpf.Properties.Resources.txtBulkLoad_StopDownloading, NS_MessageBoxButtons.OK, NS_MessageBoxIcon.Exclamation, null);
        }

        internal void showManyTilesMessage()
        {
            MessageBoxWin.Show("", GALVETIX.Map.Wpf.Properties.Resources.txtBulkLoad_ManyTiles, NS_MessageBoxButtons.OK, NS_MessageBoxIcon.Exclamation, null);
        }

        /// <summary>
        /// Opens the profile editor for the MapViewSettings passed as e. A parameter of another
        /// type makes the cast throw. Unlike profile creation, the window is shown non-modally, and
        /// no result is read back here.
        /// </summary>
        private static void onShowSettingsCommand(object sender, object e)
        {
            MapRendererControl control = sender as MapRendererControl;
            if (control == null)
                return;
            AddEditMapOptions_WinUI ctrl = new AddEditMapOptions_WinUI((MapViewSettings)e);
            CustomWindow win = new CustomWindow() { Content = ctrl };
            win.SetBinding(Window.TitleProperty, new Bindings.txtMap_MapProfileTitle().ProvideBinding());
            win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            win.Width = 650;
            win.MinWidth = 480;
            win.MinHeight = 500;
            win.MaxWidth = 1000;
            win.Owner = Window.GetWindow(control);
            win.SizeToContent = SizeToContent.Height;
            win.Content = ctrl;
            win.Show();
        }

        /// <summary>
        /// Uses the WinForms PrintDialog. Only on OK are the chosen printer settings copied into
        /// the shared m_printDoc and printing started. Each page is drawn by m_printDoc_PrintPage,
        /// which forwards to the 2D context.
        /// </summary>
        private static void onPrintCommand(object sender, ExecutedRoutedEventArgs e)
        {
            MapRendererControl control = sender as MapRendererControl;
            if (control == null)
                return;
            System.Windows.Forms.PrintDialog pd = new System.Windows.Forms.PrintDialog();
            if (pd.ShowDialog() == System.Windows.Forms.DialogResult.OK)     //When print button is pushed
            {
                control.m_printDoc.PrinterSettings = pd.PrinterSettings;
                control.m_printDoc.Print();
            }
        }

        /// <summary>
        /// The null branch uses the same zoom 3 at 0,0 as DefaultHomeRegion. The cast to
        /// Map2DContext means this handler expects the current context to be the 2D one.
        /// </summary>
        private static void onHomeRegionCommand(object sender, ExecutedRoutedEventArgs e)
        {

            MapRendererControl control = sender as MapRendererControl;
            if (control == null)
                return;
            if (control.HomeRegion != null)
            {
                (control.MapContext as Map2DContext).SetCurrentPosition(control.HomeRegion.Zoom, control.HomeRegion.Latitude, control.HomeRegion.Longitude);
            }
            else
            {
                (control.MapContext as Map2DContext).SetCurrentPosition(3, 0, 0);

            }
        }

        /// <summary>
        /// Enables removal only while at least one custom object button has been added.
        /// </summary>
        private static void onCanExecuteRemoveCustomMapObject(object sender, CanExecuteRoutedEventArgs e)
        {
            MapRendererControl control = sender as MapRendererControl;
            if (control == null)
                return;
            if (control.AddedCustomObjButtons.Count > 0)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Opens the delete window non-modally. The control gets a callback that closes this same
        /// window. The lambda captures wnd, which already exists when the callback is created.
        /// </summary>
        private static void onRemoveCustomImage(object sender)
        {
            MapRendererControl control = sender as MapRendererControl;
            if (control == null)
                return;
            CustomWindow wnd = new CustomWindow();
            DeleteCustomObjControl ctrl = new DeleteCustomObjControl(
                () =>
                {
                    wnd.Close();
                }
                );
            wnd.Title = GALVETIX.Map.Wpf.Properties.Resources.txtMap_DeleteCustomObj;
            wnd.Content = ctrl;
            wnd.MinHeight = 300;
            wnd.MinWidth = 400;
            wnd.Owner = Window.GetWindow(control);
            wnd.SizeToContent = SizeToContent.Manual;
            wnd.Width = 525;
            wnd.Height = 420;
            wnd.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            wnd.Show();
        }

        /// <summary>
        /// The change-state button flips the basic and advanced mode flags and the button's
        /// rotation together on every click. This keeps them opposite as long as they start
        /// opposite.
        /// </summary>
        private static void onAddCustomImage(object sender)
        {
            MapRendererControl control = sender as MapRendererControl;
            if (control == null)
                return;
            AddCustomObjControl ctrl = new AddCustomObjControl();
            ExtendedCustomWindow wnd = new ExtendedCustomWindow(ctrl);
            wnd.Content = ctrl;
            wnd.IsChangeStateButtonRotate = true;
            wnd.ChangeStateCommand = new DelegateCommand2((parameter) =>
            {
                ctrl.IsAdvancedMode = !ctrl.IsAdvancedMode;
                ctrl.IsBasicMode = !ctrl.IsBasicMode;
                wnd.IsChangeStateButtonRotate = !wnd.IsChangeStateButtonRotate;
            });
            wnd.ShowChangeStateButton = true;

            wnd.Title = GALVETIX.Map.Wpf.Properties.Resources.txtMap_AddCustomObj;
            wnd.MinHeight = 300;
            wnd.MinWidth = 400;
            wnd.SizeToContent = SizeToContent.Height;
            wnd.Owner = Window.GetWindow(control);
            wnd.Width = 525;
            wnd.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            wnd.ResizeMode = ResizeMode.NoResize;
            wnd.Show();
        }

        /// <summary>
        /// Cancel and Save only forward to the context, which owns the object being edited.
        /// </summary>
        private static void onCancelCommand(object sender, ExecutedRoutedEventArgs e)
        {
            MapRendererControl control = sender as MapRendererControl;
            if (control == null)
                return;
            control.MapContext.CancelEditingCommand();
        }

        private static void onSaveCommand(object sender, ExecutedRoutedEventArgs e)
        {
            MapRendererControl control = sender as MapRendererControl;
            if (control == null)
                return;
            control.MapContext.SaveEditingCommand();

        }

        /// <summary>
        /// Expects a string parameter "x,y" of two integers. For example, "-1,0" becomes Tuple(-1,
        /// 0). A non-string parameter fails the cast, a missing comma makes param[1] throw, and
        /// non-numeric parts make int.Parse throw.
        /// </summary>
        private static void onNavigationButtonPressedCommand(object sender, ExecutedRoutedEventArgs e)
        {
            MapRendererControl control = sender as MapRendererControl;
            if (control == null)
                return;
            string[] param = ((string)e.Parameter).Split(',');
            int direction_x = int.Parse(param[0]);
            int direction_y = int.Parse(param[1]);
            control.m_map2DContext.NavigationButtonChanged(new Tuple<int, int>(direction_x, direction_y));
        }
        #endregion

        /// <summary>
        /// Enables the command whenever a sender is present.
        /// </summary>
        private static void onCanExecuteMapProfile(object sender, CanExecuteRoutedEventArgs e)
        {
            if (sender == null)
                return;
            e.CanExecute = true;
        }

        private static void onShowMapProfilesCommand(object sender, ExecutedRoutedEventArgs e)
        {
        }

        /// <summary>
        /// Enables a command only when it is routed to a MapRendererControl.
        /// </summary>
        private static void canExecuteCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!(sender is MapRendererControl))
            {
                e.CanExecute = false;
                return;
            }
            e.CanExecute = true;
        }
        #endregion

        /// <summary>
        /// Search results appear as the map control's ExtentBounds. Clearing them is offered only
        /// while bounds are set, and this serves as SearchDeleteCommand's can-execute check.
        /// </summary>
        private bool canDeleteSearchResult(object arg)
        {
            if (m_map2DContext.MapControl.ExtentBounds != null)
                return true;
            return false;
        }
        /// <summary>
        /// Must run before initMainToolBar, initializeDefaultCustomObjects and the
        /// SpecialMapObjects setup. Those read these command properties, and running them first
        /// would store null commands.
        /// </summary>
        private void initCommands()
        {

            // Goes through the MapZoom setter, which clamps to the environment's MaxZoom.
            ZoomInCommand = new DelegateCommand((obj) =>
            {
                MapZoom++;

            });

            // For integer zooms, "> 3" and ">= 4" are the same test, so both branches stop zooming
            // out below 3. Example: at zoom 4 it goes to 3, and at zoom 3 nothing happens.
            ZoomOutCommand = new DelegateCommand((obj) =>
            {
                if ((this.m_map2DContext.CurrentSettings.ShowBackgroundTiles && this.MapZoom > 3) ||
                    (!this.m_map2DContext.CurrentSettings.ShowBackgroundTiles && this.MapZoom >= 4))
                {
                    MapZoom--;
                }
            });

            // Sets the map zoom directly, then again through MapZoom, so the value is clamped and
            // PropertyChanged reaches bindings. MapMinZoom is the map control's CustomMinimalZoom.
            DefaultZoomCommand = new DelegateCommand((obj) =>
            {
                m_map2DContext.MapControl.Map.Zoom = MapMinZoom;
                MapZoom = MapMinZoom;
            });

            // Each button type gets a command that asks the context for the matching add-object
            // command when it is executed.
            AddPointCommand = getAddCustomObjCommand(MapObjectImageTypeEnum.Point);
            AddAttentionCommand = getAddCustomObjCommand(MapObjectImageTypeEnum.Warning);
            AddPoliceCommand = getAddCustomObjCommand(MapObjectImageTypeEnum.Police);
            AddAmbulanceCommand = getAddCustomObjCommand(MapObjectImageTypeEnum.Emergency);
            AddFireDepartmentCommand = getAddCustomObjCommand(MapObjectImageTypeEnum.Fire);
            AddHouseCommand = getAddCustomObjCommand(MapObjectImageTypeEnum.House);
            AddCameraCommand = getAddCustomObjCommand(MapObjectImageTypeEnum.Camera);

            CreatePolygonCommand = new DelegateCommand((obj) =>
            {
                m_map2DContext.CreatePolygon();

            });

            CreateCircleCommand = new DelegateCommand((obj) =>
            {
                m_map2DContext.CreateCircular();
            });


            CreateNewMapProfileCommand = new DelegateCommand((o) =>
            {
                onCreateNewMapProfileCommand(this);
            });

            EditMapProfileCommand = new DelegateCommand((o) =>
            {
                onShowSettingsCommand(this, o);
            });


            ManageProfilesCommand = new DelegateCommand((o) =>
            {
                System.Windows.MessageBox.Show("Can't execute command");
            });

            AddCustomImageCommand = new DelegateCommand((o) =>
            {
                onAddCustomImage(this);
            });

            RemoveCustomImageCommand = new DelegateCommand((o) =>
            {
                onRemoveCustomImage(this);
            });
            SaveBookmarkCommand = new DelegateCommand((o) =>
            {
                BookmarkHelper.CreateBookmarkWindow(this);
            });

            // The search control is created once, bound to the context's GoToCoordinates and
            // current settings. Later calls only refresh its settings through SetParams, so a
            // profile switch in between is picked up. Keeping one instance lets showSearchWindow
            // find its existing window.
            SearchPlaceCommand = new DelegateCommand((o) =>
            {
                if (addressSearchControl == null)
                    addressSearchControl = new AddressSearchControl(m_map2DContext.GoToCoordinates, m_map2DContext.CurrentSettings);
                else addressSearchControl.SetParams(m_map2DContext.CurrentSettings);
                showSearchWindow(addressSearchControl, GALVETIX.Map.Wpf.Properties.Resources.txtMap_SearchByAddress);
            });

            // Asks for confirmation, then clears the search bounds and redraws.
            // canDeleteSearchResult disables the command while there are no bounds.
            SearchDeleteCommand = new DelegateCommand((o) =>
            {
                if (System.Windows.MessageBox.Show(" ", GALVETIX.Map.Wpf.Properties.Resources.txtMap_ClearSearchResult, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    m_map2DContext.MapControl.ExtentBounds = null;
                    m_map2DContext.RefreshMapFast();
                }
            }, canDeleteSearchResult);
        }

        /// <summary>
        /// The context's command is fetched when the returned command runs, not when it is created,
        /// so it always acts on the context set at click time. A null iconSetGuid is passed through
        /// unchanged.
        /// </summary>
        public System.Windows.Input.ICommand getAddCustomObjCommand(MapObjectImageTypeEnum type, Guid? iconSetGuid = null)
        {
            return new DelegateCommand((obj) =>
            {
                this.MapContext.getAddCustomObjCommand(type, iconSetGuid).Execute(null);
            });
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Runs once, before the first instance or static member is used, so the routed commands
        /// and class bindings exist before any control is built.
        /// </summary>
        static MapRendererControl()
        {
            InitializeCommands();
        }

        /// <summary>
        /// Order matters: commands first, then the toolbar and buttons that capture them, then
        /// bookmarks and menus, then event hooks. With isDefaultCreator false, no context is
        /// created and the caller must call SetContext.
        /// </summary>
        public MapRendererControl(bool isDefaultCreator = true)
        {
            initCommands();
            initMainToolBar();
            initializeDefaultCustomObjects();
            // Fills this widget's bookmark menus from the shared bookmark list before the handler
            // is attached.
            BookmarkHelper.FillBookMarksCollection(this);
            BookmarkMenuItemsCollection.CollectionChanged += new NotifyCollectionChangedEventHandler(bookmarkMenuItemsCollection_CollectionChanged);
            // Hooked once per instance, so each print job routes page drawing through this
            // control's context.
            m_printDoc.PrintPage += new PrintPageEventHandler(m_printDoc_PrintPage);
            this.MinWidth = 100;
            this.MinHeight = 100;
            // Every loaded instance is in this static list, which bookmark removal walks to update
            // all widgets.
            MapWidgetControlCollection.Add(this);
            // Detaching before attaching keeps exactly one handler after repeated Loaded events. A
            // control that left the widget list while unloaded rejoins it and rebuilds its menus.
            this.Loaded += (s, args) =>
            {
                BookmarkMenuItemsCollection.CollectionChanged -= bookmarkMenuItemsCollection_CollectionChanged;
                BookmarkMenuItemsCollection.CollectionChanged += bookmarkMenuItemsCollection_CollectionChanged;
                if (!MapWidgetControlCollection.Contains(this))
                {
                    MapWidgetControlCollection.Add(this);
                    // A home bookmark removed while this widget was unloaded falls back to the default.
                    if (HomeRegion != null && !BookmarkMenuItemsCollection.Contains(HomeRegion))
                        HomeRegion = DefaultHomeRegion;
                    // Bookmark changes made while the control was unloaded were never delivered,
                    // so a synthetic Reset rebuilds the menus from the current list.
                    bookmarkMenuItemsCollection_CollectionChanged(BookmarkMenuItemsCollection, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            };
            // Stops bookmark updates reaching a detached control and removes it from the static
            // list that the removal loop walks.
            this.Unloaded += (s, args) =>
            {
                BookmarkMenuItemsCollection.CollectionChanged -= bookmarkMenuItemsCollection_CollectionChanged;
                MapWidgetControlCollection.Remove(this);
            };
            // Two special objects, polygon and circle, both typed as regions and bound to
            // CreatePolygonCommand and CreateCircleCommand. Those commands already exist because
            // initCommands ran first.
            SpecialMapObjects = new ObservableCollection<Map.Wpf.UI.GpsMonitoring.MapWidget.SpecialMapObject>();
            SpecialMapObjects.Add(Map.Wpf.UI.GpsMonitoring.MapWidget.SpecialMapObject.Create(new Bindings.txt_Polygonal().ProvideBinding(), new Bindings.txtMap_CreateRegion().ProvideBinding(), this.CreatePolygonCommand, Images.LoadImage("pack://application:,,,/GALVETIX.Map.Wpf;component/Images/region.png", null, null), this, SpecialObjectTypeEnum.region));
            SpecialMapObjects.Add(Map.Wpf.UI.GpsMonitoring.MapWidget.SpecialMapObject.Create(new Bindings.txt_Circular().ProvideBinding(), new Bindings.txtTEL_IsCircleView().ProvideBinding(), this.CreateCircleCommand, Images.LoadImage("pack://application:,,,/GALVETIX.Map.Wpf;component/Images/circular.png", null, null), this, SpecialObjectTypeEnum.region));
            // Creating the default 2D context here is what sets m_map2DContext for every member
            // that forwards to it.
            if (isDefaultCreator)
            {
                SetContext(new Map2DContext(this));
            }

        }

        public RequestBringIntoViewEventHandler Request { get; set; }

        #endregion

        #region Attributes
        /// <summary>
        /// The current bulk downloader content. Its parent window is checked on reload to decide
        /// between reusing it and creating a new one.
        /// </summary>
        private BulkDownloaderControlUi m_tileContent;
        /// <summary>
        /// One PrintDocument per control. onPrintCommand sets its printer settings before each
        /// print.
        /// </summary>
        private PrintDocument m_printDoc = new PrintDocument();
        public MenuItemViewModel HomeBookmarkDelete;
        public MenuItemViewModel DeleteAllBookmarks;
        private Tuple<int, int> m_moveMapOffset;
        private AddressSearchControl addressSearchControl;

        #endregion

        #region Properties
        #region Menus
        /// <summary>
        /// Clears and refills in a fixed order of seven buttons. Each pairs an add command with a
        /// pack-URI image and a localized caption. The commands come from initCommands, which must
        /// have run.
        /// </summary>
        private void initializeDefaultCustomObjects()
        {
            DefaultCustomObjectsCollection.Clear();
            DefaultCustomObjectsCollection.Add(AddCustomObjButtonViewModel.Create(AddPointCommand, Images.LoadImage("pack://application:,,,/GALVETIX.Map.Wpf;component/Images/add_point.png", null, null), new Bindings.txtMap_AddInterestPoint().ProvideBinding()));
            DefaultCustomObjectsCollection.Add(AddCustomObjButtonViewModel.Create(AddAttentionCommand, Images.LoadImage("pack://application:,,,/GALVETIX.Map.Wpf;component/Images/add_attention.png", null, null), new Bindings.txtMap_AddWarning().ProvideBinding()));
            DefaultCustomObjectsCollection.Add(AddCustomObjButtonViewModel.Create(AddPoliceCommand, Images.LoadImage("pack://application:,,,/GALVETIX.Map.Wpf;component/Images/add_police.png", null, null), new Bindings.txtMap_AddPolice().ProvideBinding()));
            DefaultCustomObjectsCollection.Add(AddCustomObjButtonViewModel.Create(AddAmbulanceCommand, Images.LoadImage("pack://application:,,,/GALVETIX.Map.Wpf;component/Images/add_ambulance.png", null, null), new Bindings.txtMap_AddEmergency().ProvideBinding()));
            DefaultCustomObjectsCollection.Add(AddCustomObjButtonViewModel.Create(AddFireDepartmentCommand, Images.LoadImage("pack://application:,,,/GALVETIX.Map.Wpf;component/Images/add_fire_department.png", null, null), new Bindings.txtMap_AddFire().ProvideBinding()));
            DefaultCustomObjectsCollection.Add(AddCustomObjButtonViewModel.Create(AddHouseCommand, Images.LoadImage("pack://application:,,,/GALVETIX.Map.Wpf;component/Images/add_house.png", null, null), new Bindings.txtMap_AddHouse().ProvideBinding()));
            DefaultCustomObjectsCollection.Add(AddCustomObjButtonViewModel.Create(AddCameraCommand, Images.LoadImage("pack://application:,,,/GALVETIX.Map.Wpf;component/Images/add_camera.png", null, null), new Bindings.txtMap_AddCamera().ProvideBinding()));
        }

        /// <summary>
        /// The search toolbar item receives the search commands as they are at this moment, so
        /// SearchPlaceCommand and SearchDeleteCommand must already be assigned.
        /// </summary>
        private void initMainToolBar()
        {
            this.MainToolbarMenuItems = new ObservableCollection<IToolBarMenuItem>();
            this.MainToolbarMenuItems.Add(new GALVETIX.Map.Wpf.UI.GpsMonitoring.MapWidget.AddItemControl());
            this.MainToolbarMenuItems.Add(new SearchItemControl() { SearchPlace = this.SearchPlaceCommand, DeletePlace = this.SearchDeleteCommand });
            this.MainToolbarMenuItems.Add(new MapViewsControl());
        }
        public ObservableCollection<IMenuItemViewModel> BookmarkMenuItems
        {
            get;set;
        }
        public MenuItemViewModel HomeBookmark
        {
            get { return (MenuItemViewModel)GetValue(HomeBookmarkProperty); }
            set { SetValue(HomeBookmarkProperty, value); }
        }
        public MenuItemViewModel SaveBookmark
        {
            get { return (MenuItemViewModel)GetValue(SaveBookmarkProperty); }
            set { SetValue(SaveBookmarkProperty, value); }
        }
        public MenuItemViewModel DeleteBookmark
        {
            get { return (MenuItemViewModel)GetValue(DeleteBookmarkProperty); }
            set { SetValue(DeleteBookmarkProperty, value); }
        }
        /// <summary>
        /// Registered without metadata, so each bookmark menu root defaults to null until bookmark
        /// code assigns it.
        /// </summary>
        public static DependencyProperty HomeBookmarkProperty = DependencyProperty.Register("HomeBookmark", typeof(MenuItemViewModel), typeof(MapRendererControl));
        public static DependencyProperty SaveBookmarkProperty = DependencyProperty.Register("SaveBookmark", typeof(MenuItemViewModel), typeof(MapRendererControl));
        public static DependencyProperty DeleteBookmarkProperty = DependencyProperty.Register("DeleteBookmark", typeof(MenuItemViewModel), typeof(MapRendererControl));

        public ObservableCollection<SpecialMapObject> SpecialMapObjects { get; set; }

        public ObservableCollection<IToolBarMenuItem> MainToolbarMenuItems { get; set; }

        public ObservableCollection<AddCustomObjButtonViewModel> DefaultCustomObjectsCollection
        {
            get { return m_defaultCustomObjectsCollection; }
            set
            {
                m_defaultCustomObjectsCollection = value;
                this.OnPropertyChanged("DefaultCustomObjectsCollection");
            }
        }

        public ObservableCollection<IToolBarMenuItem> AdditionalToolbarMenuItems { get; set; }

        #endregion

        #region Map object
        public object MapViewObject { get { return MapContext.MapViewObject; } }

        #endregion

        #region Ruler
        private bool m_rulerMode;
        public bool RulerMode
        {
            get { return m_rulerMode; }
            set
            {
                // Turning the ruler on is refused while an object is being edited: a stop message
                // appears and the stored mode stays unchanged. Turning it off is always accepted.
                // Both sides of & are evaluated because it is the non-short-circuit operator.
                if (EditingProvider.Instance.EditingObject != null & value)
                {
                    GALVETIX.Controls.MessageBoxWin.ShowDialog(Window.GetWindow(this), GALVETIX.Map.Wpf.Properties.Resources.txtError_Ruler, GALVETIX.Map.Wpf.Properties.Resources.txt_FinishEditing, NS_MessageBoxButtons.OK, NS_MessageBoxIcon.Stop);
                    return;
                }
                this.m_rulerMode = value;
                this.m_map2DContext.MapControl.Map.IsOdometerMode = this.m_rulerMode;
                // Leaving ruler mode resets the odometer, so the next measurement starts from
                // zero.
                if (!this.m_rulerMode)
                {
                    this.m_map2DContext.MapControl.Map.Odometer.Reset();
                }
                this.OnPropertyChanged("RulerMode");
            }
        }
        #endregion

        #region Hand

        private bool m_isCursorHand;
        public bool IsCursorHand
        {
            get { return m_isCursorHand; }
            set
            {
                m_isCursorHand = value;
                this.OnPropertyChanged("IsCursorHand");
            }
        }
        #endregion


        #region Zoom

        /// <summary>
        /// Falls back to 3 when no map exists yet, which matches the floor that ZoomOutCommand
        /// keeps.
        /// </summary>
        public int MapMinZoom
        {
            get
            {
                if (this.m_map2DContext.MapControl != null && this.m_map2DContext.MapControl.Map != null)
                {
                    return this.m_map2DContext.MapControl.CustomMinimalZoom;
                }
                return 3;
            }
        }
        /// <summary>
        /// One below the environment's MaxZoom; for example, MaxZoom 18 gives 17. It falls back to
        /// 0 without a map. The MapZoom setter clamps to MaxZoom itself, so it accepts 18 in that
        /// example.
        /// </summary>
        public int MapMaxZoom
        {
            get
            {
                if (this.m_map2DContext.MapControl != null && this.m_map2DContext.MapControl.Map != null)
                {
                    return this.m_map2DContext.MapControl.Map.Environment.MaxZoom - 1;
                }
                return 0;
            }
        }
        /// <summary>
        /// The getter reports 3 without a map. The setter clamps to the environment's range.
        /// Example: with MinZoom 2 and MaxZoom 18, 20 becomes 18 and 1 becomes 2. Without a map,
        /// the value is dropped but PropertyChanged is still raised.
        /// </summary>
        public int MapZoom
        {
            get
            {
                if (this.m_map2DContext.MapControl != null && this.m_map2DContext.MapControl.Map != null)
                {
                    return this.m_map2DContext.MapControl.Map.Zoom;
                }
                return 3;
            }
            set
            {
                if (this.m_map2DContext.MapControl != null && this.m_map2DContext.MapControl.Map != null)
                {
                    if (value > this.m_map2DContext.MapControl.Map.Environment.MaxZoom)
                    {
                        value = this.m_map2DContext.MapControl.Map.Environment.MaxZoom;
                    }
                    if (value < this.m_map2DContext.MapControl.Map.Environment.MinZoom)
                    {
                        value = this.m_map2DContext.MapControl.Map.Environment.MinZoom;
                    }
                    this.m_map2DContext.MapControl.Map.Zoom = value;
                }
                this.OnPropertyChanged("MapZoom");
            }
        }

        #endregion

        #region CustomMapObjects

        #region ApplyCancel
        private bool m_IsApplyCancelVisible = false;
        /// <summary>
        /// Bound visibility of the apply and cancel controls; setting it raises PropertyChanged
        /// every time, even for an unchanged value.
        /// </summary>
        public bool IsApplyCancelVisible
        {
            get { return m_IsApplyCancelVisible; }
            set
            {
                m_IsApplyCancelVisible = value;
                this.OnPropertyChanged("IsApplyCancelVisible");
            }
        }
        private bool m_IsApplyCancelVisibleForImageWidget = false;

        private string m_MessageForAddOrUpdate = null;
        public string MessageForAddOrUpdate
        {
            get { return m_MessageForAddOrUpdate; }
            set
            {
                m_MessageForAddOrUpdate = value;
                this.OnPropertyChanged("MessageForAddOrUpdate");
            }
        }
        #endregion

        #region CustomObjectsList

        private ObservableCollection<AddCustomObjButtonViewModel> m_addedCustomObjButtons = new ObservableCollection<AddCustomObjButtonViewModel>();

        public string CurrentUserName { get; set; }

        /// <summary>
        /// Added custom object buttons. Their count decides whether removal is enabled in
        /// onCanExecuteRemoveCustomMapObject.
        /// </summary>
        public ObservableCollection<AddCustomObjButtonViewModel> AddedCustomObjButtons
        {
            get { return m_addedCustomObjButtons; }
            set
            {
                m_addedCustomObjButtons = value;
                this.OnPropertyChanged("AddedCustomObjButtons");
            }
        }
        #endregion


        #endregion

        public bool IsMenuVisible
        {
            get { return m_IsMenuVisible; }
            set
            {
                m_IsMenuVisible = value;
                this.OnPropertyChanged("IsMenuVisible");
            }
        }

        private bool m_IsMenuVisible = true;
        /// <summary>
        /// The getter returns true in every case. The setter discards its value and only raises the
        /// change notification.
        /// </summary>
        public bool EditMapProfileVisiblility
        {
            set
            {
                OnPropertyChanged("EditMapProfileVisiblility");
            }
            get { return true; }
        }
        #region WMS Layers

        /// <summary>
        /// Chooses which selection marks layers as included when moveRow rebuilds the list. An
        /// empty string uses the profile's selection, and any other value uses
        /// SelectedWmsWidgetLayersList.
        /// </summary>
        private string m_NewWmsUrl = "";
        private ObservableCollection<WmsIncludedLayer> m_WMSLayersList = new ObservableCollection<WmsIncludedLayer>();
        public ObservableCollection<WmsIncludedLayer> WMSLayersList
        {
            get { return m_WMSLayersList; }
            set
            {
                m_WMSLayersList = value;
                this.OnPropertyChanged("WMSLayersList");
            }
        }

        private ObservableCollection<WmsLayer> m_SelectedWmsWidgetLayersList = new ObservableCollection<WmsLayer>();


        private WmsIncludedLayer m_SelectedLayer;
        /// <summary>
        /// Null is ignored and the previous selection kept. The row's position sets the move
        /// buttons. Example with three layers: index 0 enables only Down, index 2 only Up, and
        /// index 1 both. With one layer, index 0 enables Down, but onDownLayerCommand then returns
        /// because 0 is the last index. A value not in the list counts as index 0.
        /// </summary>
        public WmsIncludedLayer SelectedLayer
        {
            get { return m_SelectedLayer; }
            set
            {
                if (value == null)
                    return;
                int index = 0;
                for (int i = 0; i < this.WMSLayersList.Count; i++)
                {
                    if (this.WMSLayersList[i] == value)
                    {
                        index = i;
                    }
                }
                if (index == 0)
                {
                    this.CanGoUpLayer = false;
                    this.CanGoDownLayer = true;
                }
                else if (index == this.WMSLayersList.Count - 1)
                {
                    this.CanGoUpLayer = true;
                    this.CanGoDownLayer = false;
                }
                else
                {
                    this.CanGoUpLayer = true;
                    this.CanGoDownLayer = true;
                }
                m_SelectedLayer = value;
                OnPropertyChanged("SelectedLayer");
            }
        }

        /// <summary>
        /// Both default to false, so the move buttons start disabled until a layer is selected.
        /// </summary>
        public static DependencyProperty CanGoUpLayerProperty = DependencyProperty.Register("CanGoUpLayer", typeof(bool), typeof(MapRendererControl), new PropertyMetadata(false));
        public static DependencyProperty CanGoDownLayerProperty = DependencyProperty.Register("CanGoDownLayer", typeof(bool), typeof(MapRendererControl), new PropertyMetadata(false));

        public bool CanGoUpLayer
        {
            get { return (bool)GetValue(CanGoUpLayerProperty); }
            set { SetValue(CanGoUpLayerProperty, value); }
        }

        public bool CanGoDownLayer
        {
            get { return (bool)GetValue(CanGoDownLayerProperty); }
            set { SetValue(CanGoDownLayerProperty, value); }
        }

        /// <summary>
        /// Passes through to the 2D context; onReloadTiles uses it to turn screen corners into
        /// geographic points.
        /// </summary>
        public IGeoToScreenConverter Converter { get { return m_map2DContext.Converter; } }
        #endregion

        #region MapProfiles

        /// <summary>
        /// The setter raises PropertyChanged even when the same collection is assigned again.
        /// </summary>
        public ObservableCollection<WmsLayer> SelectedWmsWidgetLayersList
        {
            get
            {
                return m_SelectedWmsWidgetLayersList;
            }
            set
            {
                if (this.m_SelectedWmsWidgetLayersList != value)
                    this.m_SelectedWmsWidgetLayersList = value;
                this.OnPropertyChanged("SelectedWmsWidgetLayersList");
            }
        }

        /// <summary>
        /// A non-negative index selects MapHelper.AllMaps at that position, and an index past the
        /// end throws. Minus one switches to the default profile through the 2D context. Settings
        /// are assigned only when they differ, which avoids reapplying the same profile.
        /// </summary>
        private static void CurrentSettingIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MapRendererControl control = d as MapRendererControl;
            if ((int)e.NewValue != -1)
            {
                if (control.MapContext.CurrentSettings != MapHelper.AllMaps[(int)e.NewValue])
                {
                    control.MapContext.CurrentSettings = MapHelper.AllMaps[(int)e.NewValue];
                }
            }
            else if (control.MapContext.CurrentSettings != MapViewSettings.DefaultMapViewSettings)
            {
                control.MapContext.CurrentSettings = (MapViewSettings)(control.MapContext as IMapContext2D).SetDefaultMapProfile();
            }
        }
        /// <summary>
        /// Current active map profile
        /// </summary>
        public int CurrentSettingIndex
        {
            get { return (int)GetValue(CurrentSettingIndexProperty); }
            set { SetValue(CurrentSettingIndexProperty, value); }
        }

        public bool IsDropDownOpen
        {
            get { return (bool)GetValue(IsDropDownOpenProperty); }
            set { SetValue(IsDropDownOpenProperty, value); }
        }

        /// <summary>
        /// The default of 0 means the callback fires only once the value changes, not at
        /// registration or construction.
        /// </summary>
        public static DependencyProperty CurrentSettingIndexProperty = DependencyProperty.Register("CurrentSettingIndex", typeof(int), typeof(MapRendererControl), new PropertyMetadata(0, CurrentSettingIndexChanged));
        public static DependencyProperty IsDropDownOpenProperty = DependencyProperty.Register("IsDropDownOpen", typeof(bool), typeof(MapRendererControl));
        #endregion

        #region Contexts

        public static DependencyProperty MapContextProperty = DependencyProperty.Register("MapContextProperty", typeof(MapContextBase), typeof(MapRendererControl));
        public static DependencyProperty CursorPositionProperty = DependencyProperty.Register("CursorPosition", typeof(string), typeof(MapRendererControl));
        public static DependencyProperty CursorHorisontalLocationProperty = DependencyProperty.Register("CursorHorisontalLocation", typeof(int), typeof(MapRendererControl));

        /// <summary>
        /// A null context is ignored. m_map2DContext follows the new context only when it is a
        /// Map2DContext, so another context type leaves the previous 2D context in place.
        /// MapViewObject is announced because it reads from the context.
        /// </summary>
        private MapContextBase MapContext
        {
            get { return (MapContextBase)GetValue(MapContextProperty); }
            set
            {
                if (value == null)
                    return;
                SetValue(MapContextProperty, value);
                if (MapContext is Map2DContext)
                {
                    m_map2DContext = MapContext as Map2DContext;
                }

                OnPropertyChanged("MapViewObject");
            }
        }

        public void SetContext(MapContextBase context)
        {
            MapContext = context;
        }

        public MapContextBase MapBaseContext
        {
            get { return MapContext; }
        }

        #region Map2DContext
        private Map2DContext m_map2DContext;
        public Map2DContext Map2DContext
        {
            get { return m_map2DContext; }
        }

        /// <summary>
        /// A null position is ignored and the previous text kept.
        /// </summary>
        public string CursorPosition
        {
            get { return (string)GetValue(CursorPositionProperty); }
            set
            {
                if (value == null)
                    return;
                SetValue(CursorPositionProperty, value);
            }
        }

        public int CursorHorisontalLocation
        {
            get { return (int)GetValue(CursorHorisontalLocationProperty); }
            set
            {
                SetValue(CursorHorisontalLocationProperty, value);
            }
        }
        #endregion

        #region Bookmarks
        public static DependencyProperty HomeRegionProperty = DependencyProperty.Register("HomeRegion", typeof(MapBookmark), typeof(MapRendererControl));

        /// <summary>
        /// Null is ignored, so once set, HomeRegion cannot return to null through this property.
        /// Code that drops a home bookmark assigns DefaultHomeRegion instead.
        /// </summary>
        public MapBookmark HomeRegion
        {
            get { return (MapBookmark)GetValue(HomeRegionProperty); }
            set
            {
                if (value == null)
                    return;
                SetValue(HomeRegionProperty, value);
            }
        }
        #endregion


        #endregion
        /// <summary>
        /// These members forward to the 2D context and need one to have been set through
        /// SetContext.
        /// </summary>
        public void AddMapObjectToRenderer(MapObject mapObject)
        {
            m_map2DContext.AddMapObjectToRenderer(mapObject);
        }
        public void ClearRenderers()
        {
            m_map2DContext.ClearRenderers();
        }

        public void DefaultRendererAdding()
        {
            m_map2DContext.DefaultRendererAdding();
        }
        public void SetCreateMapGroup(Func<IList<IContextMenuObject>, double, double, Rect, int, MapObjectGroup> createMapObjectGroup)
        {
            m_map2DContext.CreateMapObjectGroup = createMapObjectGroup;
        }

        /// <summary>
        /// Stored on the context base, so it works for any context type. FillRenderers then invokes
        /// it, and a delegate never set makes that call throw.
        /// </summary>
        public void SetFillRenderers(MapContextBase.FillingRenderersDelegate fillRenderers)
        {
            MapContext.FillingRenderers = fillRenderers;
        }
        public void FillRenderers()
        {
            MapContext.FillingRenderers();
        }

        public void RefreshMapSlow()
        {
            m_map2DContext.RefreshMapSlow();
        }
        public void RefreshMapFast()
        {
            m_map2DContext.RefreshMapFast();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Sorts a copy by Caption with string.Compare, then moves each bookmark to its sorted
        /// position in place, so subscribers see Move events. Example: [C, A, B] first moves A from
        /// 1 to 0, giving [A, C, B], then moves B from 2 to 1, giving [A, B, C]. C then stays at 2.
        /// </summary>
        public static void BookmarkSort()
        {
            List<MapBookmark> sorList = BookmarkMenuItemsCollection.ToList();
            sorList.Sort(delegate (MapBookmark x, MapBookmark y)
            {
                return (string.Compare(x.Caption, y.Caption));
            });
            for (int index = 0; index < sorList.Count; index++)
            {
                BookmarkMenuItemsCollection.Move(BookmarkMenuItemsCollection.IndexOf(sorList[index]), index);
            }
        }

        /// <summary>
        /// Static and shared by every instance. Widgets join in the constructor or on Loaded and
        /// leave on Unloaded. Every bookmark change notifies each subscribed widget.
        /// </summary>
        public static ObservableCollection<MapRendererControl> MapWidgetControlCollection = new ObservableCollection<MapRendererControl>();
        public static ObservableCollection<MapBookmark> BookmarkMenuItemsCollection = new ObservableCollection<MapBookmark>();

        /// <summary>
        /// Runs on every change, moves and resets included, and rebuilds this widget's bookmark
        /// menus from the shared list. On a Remove it also walks all widgets and deletes, from each
        /// widget's three menus, the entries whose header equals the first removed bookmark's
        /// caption. Each subscribed widget runs this walk too.
        /// </summary>
        private void bookmarkMenuItemsCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (BookmarkMenuItems != null)
            {
                BookmarkMenuItems.Clear();
                BookmarkHelper.FillBookMarksCollection(this);
                // The rebuilt menus lose the home marking, so it is re-applied when the home
                // bookmark still exists.
                if (HomeRegion != null && BookmarkMenuItemsCollection.Contains(HomeRegion))
                {
                    BookmarkHelper.HomeBookmarkClick(HomeRegion, this);
                }
                if (e.OldItems != null && e.Action == NotifyCollectionChangedAction.Remove)
                {

                    foreach (var item in MapWidgetControlCollection)
                    {
                        if (HomeRegion != null && HomeRegion.Caption == (e.OldItems[0] as MapBookmark).Caption)
                        {
                            HomeRegion = item.DefaultHomeRegion;
                        }
                        MenuItemViewModel t = item.BookmarkMenuItems.FirstOrDefault(d => d is MenuItemViewModel && (d as MenuItemViewModel).Header == (e.OldItems[0] as MapBookmark).Caption) as MenuItemViewModel;
                        MenuItemViewModel delItem = item.DeleteBookmark.Children.FirstOrDefault(d => d is MenuItemViewModel && (d as MenuItemViewModel).Header == (e.OldItems[0] as MapBookmark).Caption) as MenuItemViewModel;
                        MenuItemViewModel homeItem = item.HomeBookmark.Children.FirstOrDefault(d => d is MenuItemViewModel && (d as MenuItemViewModel).Header == (e.OldItems[0] as MapBookmark).Caption) as MenuItemViewModel;
                        item.BookmarkMenuItems.Remove(t);

                        item.DeleteBookmark.RemoveChild(delItem);
                        item.HomeBookmark.RemoveChild(homeItem);
                    }
                }
            }
        }

        /// <summary>
        /// When the control already sits in a loaded window, that window is restored from minimized
        /// and activated instead of opening another. Otherwise a new non-modal window, owned by
        /// this control's window, hosts it. Reuse depends on passing the same control instance each
        /// time.
        /// </summary>
        public void showSearchWindow(Control control, string title)

        {
            Window win = control.GetParentWindow();
            if (win != null && win.IsLoaded)
            {
                if (win.WindowState == WindowState.Minimized)
                {
                    win.WindowState = WindowState.Normal;
                }

                win.Activate();
                return;
            }
            win = new CustomWindow();
            win.Content = control;
            win.Title = title;
            win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            win.Owner = Window.GetWindow(this);
            win.Height = 500;
            win.Width = 450;
            win.MinHeight = 300;
            win.MinWidth = 400;
            win.SizeToContent = SizeToContent.Manual;
            win.Show();
        }

        /// <summary>
        /// Page drawing is done by the 2D context, which knows what is on the map.
        /// </summary>
        private void m_printDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            m_map2DContext.m_printDoc_PrintPage(sender, e);
        }

        #endregion
        #region Serialization

        /// <summary>
        /// The context writes its own state first. Then the active profile's Uid and the home
        /// bookmark's position and caption are stored on the same node.
        /// </summary>
        public void SerializeLogic(XmlNode GlobalNode)
        {
            this.m_map2DContext.SerializeLogic(GlobalNode);
            GlobalNode.AddUpdateValue("CurrentSettings", this.m_map2DContext.CurrentSettings.Uid);
            // IndexOf returns -1 for a null HomeRegion or for one not in the list, and
            // DeserializeLogic reads -1 as "no home region". The caption, unique among bookmarks,
            // finds the same bookmark again after others were added or deleted.
            GlobalNode.AddUpdateValue("HomeRegion", BookmarkMenuItemsCollection.IndexOf(HomeRegion));
            GlobalNode.AddUpdateValue("HomeRegionCaption", HomeRegion?.Caption);
        }


        /// <summary>
        /// The context restores its state, including CurrentSettings, first. When those settings
        /// are not in AllMaps, IndexOf gives -1, and the index callback switches to the default
        /// profile if they differ from it. An unchanged index fires no callback.
        /// </summary>
        public bool DeserializeLogic(XmlNode GlobalNode)
        {
            this.m_map2DContext.DeserializeLogic(GlobalNode);
            this.CurrentSettingIndex = MapHelper.AllMaps.IndexOf(m_map2DContext.CurrentSettings);
            // HomeRegion is looked up by its saved caption; a bookmark since deleted gives null,
            // which the setter ignores. Layouts saved without a caption fall back to the position
            // in the shared bookmark list, and one past the end is ignored too. A missing position
            // reads as -1, meaning no home region.
            int homeregion_index = GlobalNode.GetValueInt("HomeRegion", -1).Value;
            string homeregion_caption = GlobalNode.GetValueStr("HomeRegionCaption");
            if (homeregion_index > -1)
            {
                HomeRegion = homeregion_caption != null
                    ? BookmarkMenuItemsCollection.FirstOrDefault(b => b.Caption == homeregion_caption)
                    : BookmarkMenuItemsCollection.ElementAtOrDefault(homeregion_index);
            }
            // A restored home region positions the map and recomputes its centre. The home icon is
            // then set on every entry whose header equals the home caption, across the bookmark
            // list and the home and delete submenus. Without a home region, the map goes to zoom 3
            // at 0,0.
            if (HomeRegion != null)
            {
                m_map2DContext.SetCurrentPosition(HomeRegion.Zoom, HomeRegion.Latitude, HomeRegion.Longitude);
                m_map2DContext.MapControl.Map.Centre.Calculate();
                foreach (var item in this.BookmarkMenuItems)
                {
                    if (item is MenuItemViewModel && HomeRegion.Caption == (item as MenuItemViewModel).Header)
                    {
                        (item as MenuItemViewModel).ImagePath = Images.GetHome();
                    }
                }
                foreach (var item in this.HomeBookmark.Children)
                {
                    if (item is MenuItemViewModel && HomeRegion.Caption == (item as MenuItemViewModel).Header)
                    {
                        (item as MenuItemViewModel).ImagePath = Images.GetHome();
                    }
                }
                foreach (var item in this.DeleteBookmark.Children)
                {
                    if (item is MenuItemViewModel && HomeRegion.Caption == (item as MenuItemViewModel).Header)
                    {
                        (item as MenuItemViewModel).ImagePath = Images.GetHome();
                    }
                }


            }
            else
            {
                m_map2DContext.SetCurrentPosition(3, 0, 0);
            }
            // SetCurrentPosition changes the zoom without going through the MapZoom setter, so
            // bindings are told here.
            this.OnPropertyChanged("MapZoom");
            return true;
        }


        #endregion
        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Notifies bindings of plain CLR properties. Dependency properties such as CanGoUpLayer
        /// notify through WPF instead.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

        }
        #endregion
    }
}
