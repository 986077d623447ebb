/*
 * Drives the bulk tile download dialog. It holds a download region and a zoom choice, shows how
 * many tiles that range covers, starts and stops the shared static BulkDownloadsManager, and
 * mirrors the manager's progress into bindable properties. The constructor builds a task for the
 * region, subscribes to the manager's events and adds three map overlays. Manager events are
 * re-posted to the dispatcher before they touch overlays or text. Closing is refused while a
 * download runs; otherwise it clears bulk mode and removes the overlays, while event
 * unsubscription happens separately on Unloaded.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Common.Options;
using GALVETIX.Map.Common.Tiles;
using GALVETIX.Map.Common.Tiles.Loading;
using GALVETIX.Map.Wpf.Engine;
using GALVETIX.Map.Wpf.UI.Download;
using GALVETIX.Map.Wpf.Properties;
using GALVETIX.Time;
using DateTime = System.DateTime;
using Settings = GALVETIX.Map.Wpf.Properties.Settings;
namespace GALVETIX.Map.Wpf.UI.Controls
{
    /// <summary>
    /// Implements IDialogContent so a dialog host can drive it through OnApply and OnCancel, and
    /// INotifyPropertyChanged for the plain CLR properties below.
    /// </summary>
    public class BulkDownloaderControlUi : Control, INotifyPropertyChanged, GALVETIX.Controls.IDialogContent
    {
        /// <summary>
        /// Raises PropertyChanged for the plain properties; the four dependency properties notify
        /// through the WPF property system instead.
        /// </summary>
        internal void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Button caption, switched between the start and stop resource strings by
        /// setControlsEnabled.
        /// </summary>
        public static DependencyProperty StartStopContentProperty =
            DependencyProperty.Register("StartStopContent", typeof(string), typeof(BulkDownloaderControlUi));

        /// <summary>
        /// Zoom slider value with a default of 12; the callback recomputes the tile count text and
        /// the preview for zoom 0 through this value.
        /// </summary>
        public static DependencyProperty SliderZoomProperty = 
            DependencyProperty.Register("SliderZoom", typeof(int), typeof(BulkDownloaderControlUi), new FrameworkPropertyMetadata(12, new PropertyChangedCallback(SliderZoomChanged)));

        public static DependencyProperty ProgressTextProperty =
            DependencyProperty.Register("ProgressText", typeof(string), typeof(BulkDownloaderControlUi));

        public static DependencyProperty RegionTextProperty =
            DependencyProperty.Register("RegionText", typeof(string), typeof(BulkDownloaderControlUi));

        /// <summary>
        /// Registers the class-level routed command bindings once per type, before any instance
        /// exists.
        /// </summary>
        static BulkDownloaderControlUi()
        {
            InitializeCommands();
        }


        /// <summary>
        /// Starts at 1, but the constructor replaces it with the map options' ExpireTilesDays; on
        /// start it is written back into m_mapOptions.
        /// </summary>
        private int m_ExpireTilesDays = 1;
        private int m_ProgressBar;
        private long m_ProgressBarMax;
        private bool m_RedownloadAllTiles;

        private string m_ZoomText;
        private string m_ZoomLevelText;
        private string m_TilesToDownloadText;
        private string m_ResultText;
        private string m_InLocalCacheText;
        private string m_LoadedFromWebText;
        private string m_UpdatedFromWebText;
        private string m_FailedText;
        private string m_LoadedLevelText;
        /// <summary>
        /// Backs DownloadStatus: true while idle so the input controls are enabled, false while the
        /// manager reports Progress.
        /// </summary>
        private bool m_DownloadStatus;
        private string m_ProgressStatusText;
        private MapRender m_map;
        /// <summary>
        /// Options object taken from the map environment; starting a download writes expiry days
        /// and bulk mode into it and pushes it into the new task's environment.
        /// </summary>
        private MapOptions m_mapOptions;
        /// <summary>
        /// Region template shared with the three overlays; BulkDownloadsManager.Start is never
        /// given this object, only a new task built from it.
        /// </summary>
        private BulkDownloadsTask m_task;
        private BulkDownloaderRegionRender m_render;
        private BulkDownloaderPreviewTilesRender m_tilesPreview;
        private BulkDownloaderProgressTilesRender m_tilesProgress;
        /// <summary>
        /// True until the first manager update reaches UpdateResultText.
        /// </summary>
        private bool m_IsFirstDownloading = true;

        public BulkDownloaderControlUi(MapRender map, GeoPoint point1, GeoPoint point2, Action showStopMessage, Action showManyTilesMessage)
        {
            m_map = map;

            m_task = new BulkDownloadsTask(map);
            // SetRegion takes both longitudes first, then both latitudes; the region text below
            // reads the corners back from the task.
            m_task.SetRegion(point1.Longitude, point2.Longitude, point1.Latitude, point2.Latitude);

            showStopMessageWin = showStopMessage;
            showManyTilesMessageWin = showManyTilesMessage;

            RegionText = string.Format(Properties.Resources.txtBulkLoad_Region, m_map.CoordinatesBuilder.GetText(m_task.Latitude1, m_task.Longitude1), m_map.CoordinatesBuilder.GetText(m_task.Latitude2, m_task.Longitude2));
            PreviewKeyDown += BulkDownloaderWindow_PreviewKeyDown;

            m_mapOptions = m_map.Environment.CloneMapOptions();

            ExpireTilesDays = m_mapOptions.ExpireTilesDays;

            // The manager is static and shared, so these handlers stay attached until Unloaded
            // removes them, and its events can fire on background threads.
            BulkDownloadsManager.Updated += bulkDownloadsManager_Updated;
            BulkDownloadsManager.TileDownloadEvent += BulkDownloadsManager_TileDownloadEvent;

            this.Unloaded += bulkDownloaderControlNew_Unloaded;
            
            // The three overlays are each given m_task, so they draw the same region;
            // Window_Closing removes all three.
            m_tilesPreview = new BulkDownloaderPreviewTilesRender(m_map, m_task);
            m_map.AddCustomContent(m_tilesPreview);
            m_render = new BulkDownloaderRegionRender(m_map, m_task);
            m_map.AddCustomContent(m_render);
            m_tilesProgress = new BulkDownloaderProgressTilesRender(m_map, m_task);
            m_map.AddCustomContent(m_tilesProgress);

            // Starts idle with the Start caption and computes the text for the default zoom here,
            // because SliderZoomChanged ignores changes before the control is loaded.
            setControlsEnabled(true);
            updateText();

            Settings.CurrentCultureChanged += SettingsOnCurrentCultureChanged;
        }

        public string StartStopContent
        {
            get { return (string)GetValue(StartStopContentProperty); }
            set { SetValue(StartStopContentProperty, value); }
        }

        private static void SliderZoomChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BulkDownloaderControlUi control = d as BulkDownloaderControlUi;

            // Changes arriving before the control is loaded are skipped; the constructor has
            // already run updateText once.
            if (!control.IsLoaded)
                return;

            control.updateText();
        }

        public int SliderZoom
        {
            get { return (int)GetValue(SliderZoomProperty); }
            set { SetValue(SliderZoomProperty, value); }
        }

        public string ProgressText
        {
            get { return (string) GetValue(ProgressTextProperty); }
            set { SetValue(ProgressTextProperty, value); }   
        }

        public string RegionText
        {
            get { return (string)GetValue(RegionTextProperty); }
            set { SetValue(RegionTextProperty, value); }
        }

        /// <summary>
        /// ShowPreview and ShowProgress store nothing themselves; they read and write the Enabled
        /// flag of the matching overlay, so they need the constructor to have created it.
        /// </summary>
        public bool ShowPreview
        {
            get { return m_tilesPreview.Enabled; }
            set
            {
                m_tilesPreview.Enabled = value;
                OnPropertyChanged("ShowPreview");
            }
        }

        public bool ShowProgress
        {
            get { return m_tilesProgress.Enabled; }
            set
            {
                m_tilesProgress.Enabled = value;
                OnPropertyChanged("ShowProgress");
            }
        }

        /// <summary>
        /// This and the setters that follow assign only when the value changes, but they raise
        /// PropertyChanged on every set.
        /// </summary>
        public int ExpireTilesDays
        {
            get { return m_ExpireTilesDays; }
            set
            {
                if (m_ExpireTilesDays != value)
                {
                    m_ExpireTilesDays = value;
                }
                this.OnPropertyChanged("ExpireTilesDays");
            }
        }

        public int ProgressBar
        {
            get { return m_ProgressBar; }
            set
            {
                if (m_ProgressBar != value)
                {
                    m_ProgressBar = value;
                }
                this.OnPropertyChanged("ProgressBar");
            }
        }

        public long ProgressBarMax
        {
            get { return m_ProgressBarMax; }
            set
            {
                if (m_ProgressBarMax != value)
                {
                    m_ProgressBarMax = value;
                }
                this.OnPropertyChanged("ProgressBarMax");
            }
        }
            
        public bool RedownloadAllTiles 
        {
            get { return m_RedownloadAllTiles; }
            set
            {
                if (m_RedownloadAllTiles != value)
                {
                    m_RedownloadAllTiles = value;
                }
                this.OnPropertyChanged("RedownloadAllTiles");
            }
        }

        public string ZoomText
        {
            get { return m_ZoomText; }
            set
            {
                if (m_ZoomText != value)
                {
                    m_ZoomText = value;
                }
                this.OnPropertyChanged("ZoomText");
            }
        }

        public string ZoomLevelText
        {
            get { return m_ZoomLevelText; }
            set
            {
                if (m_ZoomLevelText != value)
                {
                    m_ZoomLevelText = value;
                }
                this.OnPropertyChanged("ZoomLevelText");
            }
        }

        public string TilesToDownloadText
        {
            get { return m_TilesToDownloadText; }
            set
            {
                if (m_TilesToDownloadText != value)
                {
                    m_TilesToDownloadText = value;
                }
                this.OnPropertyChanged("TilesToDownloadText");
            }
        }

        public string ResultText
        {
            get { return m_ResultText; }
            set
            {
                if (m_ResultText != value)
                {
                    m_ResultText = value;
                }
                this.OnPropertyChanged("ResultText");
            }
        }

        public string InLocalCacheText
        {
            get { return m_InLocalCacheText; }
            set
            {
                if (m_InLocalCacheText != value)
                {
                    m_InLocalCacheText = value;
                }
                this.OnPropertyChanged("InLocalCacheText");
            }
        }

        public string LoadedFromWebText
        {
            get { return m_LoadedFromWebText; }
            set
            {
                if (m_LoadedFromWebText != value)
                {
                    m_LoadedFromWebText = value;
                }
                this.OnPropertyChanged("LoadedFromWebText");
            }
        }

        public string UpdatedFromWebText
        {
            get { return m_UpdatedFromWebText; }
            set
            {
                if (m_UpdatedFromWebText != value)
                {
                    m_UpdatedFromWebText = value;
                }
                this.OnPropertyChanged("UpdatedFromWebText");
            }
        }

        public string FailedText
        {
            get { return m_FailedText; }
            set
            {
                if (m_FailedText != value)
                {
                    m_FailedText = value;
                }
                this.OnPropertyChanged("FailedText");
            }
        }

        public string LoadedLevelText
        {
            get { return m_LoadedLevelText; }
            set
            {
                if (m_LoadedLevelText != value)
                {
                    m_LoadedLevelText = value;
                }
                this.OnPropertyChanged("LoadedLevelText");
            }
        }

        public bool DownloadStatus
        {
            get { return m_DownloadStatus; }
            set
            {
                if (m_DownloadStatus != value)
                {
                    m_DownloadStatus = value;
                }
                this.OnPropertyChanged("DownloadStatus");
            }
        }
        
        public string ProgressStatusText
        {
            get { return m_ProgressStatusText; }
            set
            {
                if (m_ProgressStatusText != value)
                {
                    m_ProgressStatusText = value;
                }
                this.OnPropertyChanged("ProgressStatusText");
            }
        }

        /// <summary>
        /// Unlike the setters above, this one assigns without comparing first.
        /// </summary>
        public bool IsFirstDownloading
        {
            get { return m_IsFirstDownloading; }
            set
            {
                m_IsFirstDownloading = value;
                this.OnPropertyChanged("IsFirstDownloading");
            }
        }

        
        /// <summary>
        /// Rebuilds the zoom and result strings when the UI culture changes; RegionText is
        /// formatted only in the constructor and is not refreshed here.
        /// </summary>
        private void SettingsOnCurrentCultureChanged(object sender, EventArgs eventArgs)
        {
            updateText();
            UpdateResultText();
        }
        
        /// <summary>
        /// Escape closes the hosting Window only when the control is its direct child; Return
        /// toggles start/stop like the button, passing a null event argument.
        /// </summary>
        private void BulkDownloaderWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                var window = sender as BulkDownloaderControlUi;
                if (window.Parent is Window)
                    (window.Parent as Window).Close();
            }
            else if (e.Key == Key.Return)
                onStartStopCommand(sender, null);
        }

     
        /// <summary>
        /// Time of the last progress tile drawn, set only on the dispatcher thread; MinValue lets
        /// the first tile through.
        /// </summary>
        private DateTimeEx m_lastProgressTime = DateTimeEx.MinValue;
        private void BulkDownloadsManager_TileDownloadEvent(TileParametersBase tileParameters)
        {
            try
            {
                // Drops the tile while the Milliseconds component of the time since the last drawn
                // tile is under 200, so the overlay is not redrawn for every tile; the check runs
                // again after the call is marshaled.
                if ((DateTimeEx.Now - m_lastProgressTime).Milliseconds < 200)
                    return;

                // The overlay belongs to the UI thread, so calls from download threads re-post
                // this same handler with the tile through BeginInvoke and return without waiting.
                if (Dispatcher.Thread == System.Threading.Thread.CurrentThread)
                {
                    m_tilesProgress.Add(tileParameters);
                    m_lastProgressTime = DateTimeEx.Now;
                }
                else
                    Dispatcher.BeginInvoke(new TileDownloadEventHandler(BulkDownloadsManager_TileDownloadEvent), tileParameters);
            }
            catch (Exception ex)
            {
                OnException(ex);
            }
        }
        /// <summary>
        /// Single switch between the idle and running UI: true enables the controls and shows
        /// Start, false disables them and shows Stop.
        /// </summary>
        private void setControlsEnabled(bool value)
        {
            DownloadStatus = value;

            if (value)
                StartStopContent = Properties.Resources.txtBulkLoad_ButtonStart;
            else
                StartStopContent = Properties.Resources.txtBulkLoad_ButtonStop;
        }
     
        /// <summary>
        /// Detaches from the static manager events, which would otherwise keep referencing this
        /// control and calling it after it leaves the tree.
        /// </summary>
        private void bulkDownloaderControlNew_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                BulkDownloadsManager.Updated -= bulkDownloadsManager_Updated;
                BulkDownloadsManager.TileDownloadEvent -= BulkDownloadsManager_TileDownloadEvent;
            }
            catch (Exception ex)
            {
                OnException(ex);
            }
        }

        
        /// <summary>
        /// Copies the manager's shared counters into the bound texts; it runs on the UI thread via
        /// bulkDownloadsManager_Updated and on a culture change, and enables the controls for any
        /// status other than Progress.
        /// </summary>
        private void UpdateResultText()
        {
            setControlsEnabled(!(BulkDownloadsManager.Status == BulkDownloadsManagerStatusEnum.Progress));

            // The report resource receives the newline as argument 0, then status, zoom, web
            // loads, updates, local cache hits and failures; each count uses N0 group separators,
            // e.g. 12345 becomes 12,345 under an en-US culture.
            ResultText = string.Format(Properties.Resources.txtBulkLoad_ReportText, Environment.NewLine,
                BulkDownloadsManager.GetStatusText(), BulkDownloadsManager.Zoom.ToString("N0"),
                BulkDownloadsManager.LoadedWeb.ToString("N0"), BulkDownloadsManager.LoadedUpdated.ToString("N0"),
                BulkDownloadsManager.LoadedLocal.ToString("N0"), BulkDownloadsManager.Failed.ToString("N0"));

            if (IsFirstDownloading)
                IsFirstDownloading = false;

            // Each label is its resource prefix followed directly by the formatted value.
            ProgressStatusText = string.Format(Properties.Resources.txtBulkLoad_Status + BulkDownloadsManager.GetStatusText());
            LoadedLevelText = string.Format(Properties.Resources.txtBulkLoad_LoadedLevel + BulkDownloadsManager.Zoom.ToString("N0"));
            LoadedFromWebText = string.Format(Properties.Resources.txtBulkLoad_LoadedFromWeb + BulkDownloadsManager.LoadedWeb.ToString("N0"));
            UpdatedFromWebText = string.Format(Properties.Resources.txtBulkLoad_UpdatedFromWeb + BulkDownloadsManager.LoadedUpdated.ToString("N0"));
            InLocalCacheText = string.Format(Properties.Resources.txtBulkLoad_InLocalCache + BulkDownloadsManager.LoadedLocal.ToString("N0"));
            FailedText = string.Format(Properties.Resources.txtBulkLoad_Failed + BulkDownloadsManager.Failed.ToString("N0"));
            int enquiredTilesCount = BulkDownloadsManager.EnquiredTilesCount;
            long totalTilesCount = BulkDownloadsManager.TotalTilesCount;

            // The percentage is enquired over total times 100, rounded by N0; with 250 of 1000
            // tiles enquired it shows 25.
            ProgressText = string.Format(Properties.Resources.txtBulkLoad_Progress, enquiredTilesCount.ToString("N0"), totalTilesCount.ToString("N0"), ((double)enquiredTilesCount / totalTilesCount * 100.0).ToString("N0"));

            // ProgressBar takes the raw enquired count; its maximum was set to TotalTilesCount
            // when the download started.
            ProgressBar = enquiredTilesCount;

            DownloadStatus = !(BulkDownloadsManager.Status == BulkDownloadsManagerStatusEnum.Progress);
        }
        
        /// <summary>
        /// Same dispatcher hand-off as the tile event: calls from other threads are re-posted with
        /// their original sender and args.
        /// </summary>
        private void bulkDownloadsManager_Updated(object sender, EventArgs e)
        {
            try
            {
                if (Dispatcher.Thread == System.Threading.Thread.CurrentThread)
                {
                    UpdateResultText();
                }
                else
                    Dispatcher.BeginInvoke(new EventHandler(bulkDownloadsManager_Updated), sender, e);
            }
            catch (Exception ex)
            {
                OnException(ex);
            }
        }
        /// <summary>
        /// Supplied by the host: the first runs when closing is refused during a download, the
        /// second when BulkDownloadsManager.Start returns false.
        /// </summary>
        private Action showStopMessageWin;
        private Action showManyTilesMessageWin;
        /// <summary>
        /// Its signature matches a Window Closing handler. While the manager is in Progress it
        /// cancels the close and runs the host callback; otherwise it turns bulk mode off in both
        /// option objects, ignoring any error there, and removes the three overlays from the map.
        /// </summary>
        public void Window_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                if (BulkDownloadsManager.Status == BulkDownloadsManagerStatusEnum.Progress)
                {
                    showStopMessageWin();
                    e.Cancel = true;
                    return;
                }
                else
                {
                    try
                    {
                        if (m_mapOptions != null)
                            m_mapOptions.IsBulkDownloadMode = false;
                        if (m_map != null && m_map.MapConfig != null && m_map.MapConfig.Options != null)
                            m_map.MapConfig.Options.IsBulkDownloadMode = false;
                    }
                    catch
                    {
                    }

                    m_map.RemoveCustomContent(m_tilesPreview);
                    m_map.RemoveCustomContent(m_render);
                    m_map.RemoveCustomContent(m_tilesProgress);
                }
            }
            catch (Exception ex)
            {
                OnException(ex);
            }
        }

        /// <summary>
        /// Forwards to the map's exception handler only when a map and its MapControl exist;
        /// otherwise the exception is dropped.
        /// </summary>
        public void OnException(Exception ex)
        {
            if (m_map != null && m_map.MapControl != null)
            {
                m_map.OnException(ex);
            }
        }

        /// <summary>
        /// Counts tiles for zoom 0 through SliderZoom over the task's region, updates the three
        /// zoom texts and re-initializes the preview overlay with the same range, so the preview
        /// and the counts match.
        /// </summary>
        private void updateText()
        {
            int zoom = SliderZoom;
            long tilesCount = m_task.CalcTotalTilesCount(0, zoom);

            ZoomText = string.Format(Properties.Resources.txtBulkLoad_Zoom, zoom, tilesCount.ToString("N0"));
            ZoomLevelText = string.Format(Properties.Resources.txtBulkLoad_ZoomLevel + zoom.ToString());
            TilesToDownloadText = string.Format(Properties.Resources.txtBulkLoad_TilesToDownload + tilesCount.ToString("N0"));

            m_tilesPreview.Init(0, zoom);
        }

        /// <summary>
        /// Class command bindings apply to every instance, so the handlers are static and recover
        /// the control from sender.
        /// </summary>
        static void InitializeCommands()
        {
            // Start/Stop command
            StartStopCommand = new RoutedCommand("StartStopCommand", typeof(BulkDownloaderControlUi));
            CommandManager.RegisterClassCommandBinding(typeof(BulkDownloaderControlUi),
              new CommandBinding(StartStopCommand, onStartStopCommand));

            CloseCommand = new RoutedCommand("CloseCommand", typeof(BulkDownloaderControlUi));
            CommandManager.RegisterClassCommandBinding(typeof(BulkDownloaderControlUi), new CommandBinding(CloseCommand, onCloseCommand));
        }

        public static RoutedCommand StartStopCommand { get; set; }
        public static RoutedCommand CloseCommand { get; set; }

        private static void onCloseCommand(object sender, ExecutedRoutedEventArgs e)
        {
            var window = sender as BulkDownloaderControlUi;
            if (window == null)
                return;

            if (window.Parent is Window)
                (window.Parent as Window).Close();
        }

        /// <summary>
        /// Toggles on the shared manager's status rather than on this control's own state. sender
        /// must be a BulkDownloaderControlUi; e may be null, as the Return key and OnApply pass
        /// null.
        /// </summary>
        private static void onStartStopCommand(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                var window = sender as BulkDownloaderControlUi;

                if (BulkDownloadsManager.Status == BulkDownloadsManagerStatusEnum.Progress)
                {
                    // Stopping: the UI switches back to idle before Stop is called, then bulk mode
                    // is cleared in both option objects.
                    window.setControlsEnabled(true);
                    BulkDownloadsManager.Stop();

                    window.m_mapOptions.IsBulkDownloadMode = false;
                    window.m_map.MapConfig.Options.IsBulkDownloadMode = false;
                }
                else
                {
                    // Starting: the chosen expiry days and bulk mode are written before the
                    // options are pushed into the task's environment.
                    window.m_mapOptions.ExpireTilesDays = window.ExpireTilesDays;

                    window.m_mapOptions.IsBulkDownloadMode = true;
                    window.m_map.MapConfig.Options.IsBulkDownloadMode = true;

                    // Each run gets a new task constructed from the region template; Redownload is
                    // set only on that new task.
                    BulkDownloadsTask task = new BulkDownloadsTask(window.m_task);
                    if (window.RedownloadAllTiles)
                        task.Redownload = true;
                    task.Environment.UpdateMapOptions(window.m_mapOptions);

                    // Start covers zoom 0 through SliderZoom; a false result leaves the UI idle
                    // and shows the host's many-tiles callback instead.
                    if (BulkDownloadsManager.Start(task, 0, window.SliderZoom))
                    {
                        // The progress bar range is fixed from the manager's total at start, and
                        // ProgressBar is reset to 0 before the first update arrives.
                        window.ProgressBarMax = BulkDownloadsManager.TotalTilesCount;
                        window.ProgressBar = 0;

                        window.setControlsEnabled(false);
                    }
                    else
                    {
                        window.showManyTilesMessageWin();
                    }
                }
            }
            catch (Exception ex)
            {
                (sender as BulkDownloaderControlUi).OnException(ex);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Dialog host actions: apply behaves as the start/stop button, cancel as the close
        /// command.
        /// </summary>
        public void OnApply()
        {
            onStartStopCommand(this, null);
        }

        public void OnCancel()
        {
            onCloseCommand(this, null);
        }
    }
}
