/*
 * Runs the dialog that bulk-downloads map tiles for a rectangular region. The constructor builds
 * the region task and registers three map overlays: the preview outlines, the region itself and
 * the latest downloaded tile. It binds the overlays' Enabled flags to check boxes and subscribes
 * to the static tile-download event. Start/Stop builds a task from the region, applies the
 * freshness settings and hands it to the static BulkDownloadsManager, while a 200 ms timer polls
 * the manager to refresh the report and the progress bar. Tile events may arrive off the UI
 * thread, so they are throttled and marshalled to the dispatcher before the progress overlay
 * changes. Closing is refused while a download runs; otherwise the overlays are removed.
 */
using System;

using System.Threading;
using System.Windows;

using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;


using GALVETIX.Common.Helpers;
using GALVETIX.Map.Common.Options;
using GALVETIX.Map.Common.Tiles;
using GALVETIX.Map.Common.Tiles.Loading;
using GALVETIX.Map.Wpf.Engine;
using GALVETIX.Time;




namespace GALVETIX.Map.Wpf.UI.Download
{
    /// <summary>
    /// Interaction logic for BulkDownloaderWindow.xaml
    /// </summary>
    public partial class BulkDownloaderWindow : Window
    {
        #region variables

        /// <summary>
        /// Page content map
        /// </summary>
        private MapRender m_map;


        /// <summary>
        /// Map options
        /// </summary>
        private MapOptions m_mapOptions;


        /// <summary>
        /// Download region
        /// </summary>
        private BulkDownloadsTask m_task;

        /// <summary>
        /// Draw region render
        /// </summary>
        private readonly BulkDownloaderRegionRender m_render;


        /// <summary>
        /// Overlay that outlines the tiles up to the chosen zoom; updateText re-initialises it
        /// whenever the zoom slider changes.
        /// </summary>
        private BulkDownloaderPreviewTilesRender m_tilesPreview;

        /// <summary>
        /// Download progress timer
        /// </summary>
        private DispatcherTimer m_timer;


        /// <summary>
        /// Overlay that marks the last tile passed on from the download event.
        /// </summary>
        private BulkDownloaderProgressTilesRender m_tilesProgress;


        /// <summary>
        /// Limiting the frequency of progress updates
        /// </summary>
        private DateTimeEx m_lastProgressTime = DateTimeEx.MinValue;


        /// <summary>
        /// In order to stop downloading with a delay
        /// </summary>
        private int m_progressCounter = 0;

        #endregion variables

        #region Constructor/Destructor

        /// <summary>
        /// The four coordinates define the rectangle held in m_task; every download started from
        /// this window builds its task from m_task.
        /// </summary>
        public BulkDownloaderWindow(MapRender map, double longitude1, double longitude2, double latitude1, double latitude2)
        {

            InitializeComponent();

            m_map = map;
            m_task = new BulkDownloadsTask(map);
            m_task.SetRegion(longitude1, longitude2, latitude1, latitude2);

            Title = Map.Wpf.Properties.Resources.txtBulkLoad_Title;
            m_btnClose.Content = Properties.Resources.txtBulkLoad_ButtonClose;
            m_chkShowPreview.Content = Properties.Resources.txtBulkLoad_ShowPreview;
            m_chkShowProgress.Content = Properties.Resources.txtBulkLoad_ShowProgress;
            m_txtRegion.Text = string.Format(Properties.Resources.txtBulkLoad_Region, m_map.CoordinatesBuilder.GetText(m_task.Latitude1, m_task.Longitude1), m_map.CoordinatesBuilder.GetText(m_task.Latitude2, m_task.Longitude2));
            m_labExpireTilesDays.Content = Map.Wpf.Properties.Resources.txtBulkLoad_ExpireTilesDays;
            m_chkRedownloadAllTiles.Content = Map.Wpf.Properties.Resources.txtBulkLoad_RedownloadAllTiles;
            PreviewKeyDown += BulkDownloaderWindow_PreviewKeyDown;


            // The options are cloned, so the expiry days typed here reach only the started task's
            // environment, not the map's live options; of these settings, only IsBulkDownloadMode
            // is also set on the live config.
            m_mapOptions = m_map.Environment.CloneMapOptions();

            #region FreshnessPeriod


            m_boxExpireTilesDays.LostFocus += M_boxExpireTilesDays_LostFocus;
            // M_boxExpireTilesDays_LostFocus keeps this text within 1 to 3650.
            m_boxExpireTilesDays.Text = m_mapOptions.ExpireTilesDays.ToString();


            #endregion FreshnessPeriod


            m_progressBar.Value = 0;
            m_progressBar.Visibility = Visibility.Collapsed;
            m_boxText.Text = string.Empty;
            m_txtProgress.Text = string.Empty;
            // Static event: Window_Unloaded removes this handler again, otherwise the manager
            // would keep calling into this window and holding it in memory.
            BulkDownloadsManager.TileDownloadEvent += BulkDownloadsManager_TileDownloadEvent;


            m_tilesPreview = new BulkDownloaderPreviewTilesRender(m_map, m_task);
            m_map.AddCustomContent(m_tilesPreview);

            m_render = new BulkDownloaderRegionRender(m_map, m_task);
            m_map.AddCustomContent(m_render);

            m_tilesProgress = new BulkDownloaderProgressTilesRender(m_map, m_task);
            m_map.AddCustomContent(m_tilesProgress);


            // Bindings are made after the overlays exist, because each overlay is the source of
            // its binding.
            bingShowPreview();
            bingShowProgress();


            // Starts idle: the zoom and redownload controls are usable and the button shows Start.
            setControlsEnabled(true);

            #region winodws events

            Unloaded += BulkDownloaderWindow_Unloaded;
            #endregion
        }

        #region Functions

        /// <summary>
        /// Stop timer
        /// </summary>
        private void stopTimer()
        {
            // Does nothing when no timer exists, so startTimer can always call it first.
            if (m_timer != null)
            {
                m_timer.Stop();
                m_timer.Tick -= timer_Tick;
                m_timer = null;
            }
        }

        /// <summary>
        /// Start Timer
        /// </summary>
        private void startTimer()
        {
            // Stopping first prevents two timers from both ticking into updateUI.
            stopTimer();

            m_timer = new DispatcherTimer();
            m_timer.Interval = new TimeSpan(0, 0, 0, 0, 200);
            m_timer.Tick += timer_Tick;
            m_timer.Start();
        }

        /// <summary>
        /// Event timer
        /// </summary>
        /// <param name="sender"> Sender</param>
        /// <param name="e">Event parametrs</param>
        private void timer_Tick(object sender, EventArgs e)
        {
            updateUI();
        }

        #endregion functions

        #endregion Constructor/Destructor

        #region events

        private void BulkDownloaderWindow_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Bulk mode is cleared on both the clone and the live map options; any error here
                // is swallowed.
                if (m_mapOptions != null)
                {
                    m_mapOptions.IsBulkDownloadMode = false;
                }
                if (m_map != null && m_map.MapConfig != null && m_map.MapConfig.Options != null)
                {
                    m_map.MapConfig.Options.IsBulkDownloadMode = false;
                }
            }
            catch
            {

            }
        }

        private void BulkDownloaderWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the window, though Window_Closing may still refuse; Return toggles
            // start/stop; every other key passes through.
            if (e.Key == Key.Escape)
            {
                Close();
                return;
            }
            if (e.Key != Key.Return)
            {
                return;
            }
            // Marking the key handled keeps Return from also reaching the focused control; the
            // click handler gets a null event argument, which it does not read.
            e.Handled = true;
            m_btnStartStop_Click(sender, null);
        }




        #region FreshnessPeriod

        /// <summary>
        /// Event stop editing
        /// </summary>
        /// <param name="sender"> Sender</param>
        /// <param name="e">Event parametrs</param>
        private void M_boxExpireTilesDays_LostFocus(object sender, RoutedEventArgs e)
        {
            // Empty text becomes 1. Otherwise the text is parsed, and unparsable text counts as 0.
            // Values below 1 become 1, values above 3650 become 3650, and 1 to 3650 stay: "0"
            // gives "1", "30" stays and "5000" gives "3650".
            if (string.IsNullOrEmpty(m_boxExpireTilesDays.Text))
            {
                m_boxExpireTilesDays.Text = "1";
                return;
            }


            int value = 0;
            int.TryParse(m_boxExpireTilesDays.Text, out value);
            if (value < 1)
            {
                m_boxExpireTilesDays.Text = "1";
                return;
            }
            if (value <= 3650)
            {
                return;
            }
            m_boxExpireTilesDays.Text = "3650";
        }
        #endregion FreshnessPeriod

        /// <summary>
        /// Bind controls
        /// </summary>
        private void bingShowPreview()
        {
            // Old bindings are cleared first so repeated calls do not stack. IsChecked binds
            // two-way by default, so ticking the box sets the overlay's Enabled.
            BindingOperations.ClearAllBindings(m_chkShowPreview);

            Binding _binding = new Binding("Enabled");
            _binding.Source = m_tilesPreview;
            m_chkShowPreview.SetBinding(CheckBox.IsCheckedProperty, _binding);
        }

        /// <summary>
        /// Bind controls
        /// </summary>
        private void bingShowProgress()
        {
            BindingOperations.ClearAllBindings(m_chkShowProgress);
            Binding _binding = new Binding("Enabled");
            _binding.Source = m_tilesProgress;
            m_chkShowProgress.SetBinding(CheckBox.IsCheckedProperty, _binding);
        }



        private void BulkDownloadsManager_TileDownloadEvent(TileParametersBase tileParameters)
        {
            try
            {
                // A tile is drawn only when the 300 interval since the last progress update has
                // passed; every other tile is only counted below.
                if (DateHelper.TimeExpired(m_lastProgressTime, 300))
                {
                    m_lastProgressTime = DateTimeEx.Now;

                    // The event can be raised from a download thread, so the overlay and map are
                    // touched only on the UI thread.
                    if (System.Threading.Thread.CurrentThread == Dispatcher.Thread)
                    {
                        //In the UI thread
                        tileDownloadProgress(tileParameters);
                    }
                    else
                    {//in a background thread
                        Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => { tileDownloadProgress(tileParameters); }));

                    }
                }
                // Every sixth event makes the raising thread sleep 2 ms: the counter runs 1 to 6,
                // and at 6 it resets to 0 and sleeps.
                m_progressCounter++;
                if (m_progressCounter > 5)
                {
                    m_progressCounter = 0;
                    Thread.Sleep(2);
                }
            }
            catch (Exception ex)
            {
                OnException(ex);
            }
        }


        /// <summary>
        /// Button stop clicked
        /// </summary>
        /// <param name="sender"> Sender</param>
        /// <param name="e">Event parametrs</param>
        private void m_btnStartStop_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A single button toggles: while the manager reports Progress it stops the
                // download, otherwise it starts one.
                if (BulkDownloadsManager.Status == BulkDownloadsManagerStatusEnum.Progress)
                {
                    setControlsEnabled(true);

                    BulkDownloadsManager.Stop();

                    m_mapOptions.IsBulkDownloadMode = false;
                    m_map.MapConfig.Options.IsBulkDownloadMode = false;
                    MapRender.ThrowEventEndBulkDownload();
                    stopTimer();
                }
                else
                {
                    #region FreshnessPeriod


                    int value = 0;
                    // TryParse leaves 0 for unparsable text, and that value is stored as the
                    // expiry days.
                    int.TryParse(m_boxExpireTilesDays.Text, out value);
                    m_mapOptions.ExpireTilesDays = value;

                    m_mapOptions.IsBulkDownloadMode = true;
                    m_map.MapConfig.Options.IsBulkDownloadMode = true;
                    // Each start builds a new task from m_task and configures that one instead of
                    // m_task.
                    BulkDownloadsTask task = new BulkDownloadsTask(m_task);

                    // Redownload is assigned only when the box is ticked; otherwise it stays as
                    // the new task was constructed.
                    if (m_chkRedownloadAllTiles.IsChecked != null && (bool)(m_chkRedownloadAllTiles.IsChecked))
                    {
                        task.Redownload = (bool)m_chkRedownloadAllTiles.IsChecked;
                    }
                    task.Environment.UpdateMapOptions(m_mapOptions);

                    #endregion FreshnessPeriod


                    // Downloads zooms 0 up to the slider value; the window switches to the running
                    // state only when Start returns true.
                    if (BulkDownloadsManager.Start(task, 0, (int)m_sldZoom.Value))
                    {
                        // The bar's maximum is the total tile count, so updateUI can set its value
                        // straight to the enquired count.
                        m_progressBar.Maximum = BulkDownloadsManager.TotalTilesCount;
                        m_progressBar.Value = 0;
                        setControlsEnabled(false);
                        MapRender.ThrowEventStartBulkDownload();
                        startTimer();
                    }
                }
            }
            catch (Exception ex)
            {
                OnException(ex);
            }
        }

        private void setControlsEnabled(bool value)
        {
            m_panelRedownload.IsEnabled = value;
            m_sldZoom.IsEnabled = value;

            if (value)
            {
                m_btnStartStop.Content = Map.Wpf.Properties.Resources.txtBulkLoad_ButtonStart;
            }
            else
            {
                m_btnStartStop.Content = Map.Wpf.Properties.Resources.txtBulkLoad_ButtonStop;
            }
        }

        /// <summary>
        /// Detaches this window from the map and the static tile event, signals the end of the bulk
        /// download and stops the timer.
        /// </summary>
        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {

                MapRender.ActiveBulkDownloadWindow = null;

                BulkDownloadsManager.TileDownloadEvent -= BulkDownloadsManager_TileDownloadEvent;

                MapRender.ThrowEventEndBulkDownload();
                stopTimer();
            }
            catch (Exception ex)
            {
                OnException(ex);
            }
        }


        private void updateUI()
        {
            // Polled on each tick, so when the manager finishes by itself the button returns to
            // Start and the controls unlock.
            setControlsEnabled(!(BulkDownloadsManager.Status == BulkDownloadsManagerStatusEnum.Progress));
            m_boxText.Text = string.Format(Properties.Resources.txtBulkLoad_ReportText, Environment.NewLine, BulkDownloadsManager.GetStatusText(), BulkDownloadsManager.Zoom.ToString("N0"), BulkDownloadsManager.LoadedWeb.ToString("N0"),
                BulkDownloadsManager.LoadedUpdated.ToString("N0"),
                BulkDownloadsManager.LoadedLocal.ToString("N0"), BulkDownloadsManager.Failed.ToString("N0"));



            int ready = BulkDownloadsManager.EnquiredTilesCount;
            long total = BulkDownloadsManager.TotalTilesCount;
            // The percentage is ready / total * 100 formatted with N0; for example, 250 of 1000
            // tiles gives 25.
            m_txtProgress.Text = string.Format(Properties.Resources.txtBulkLoad_Progress, ready.ToString("N0"), total.ToString("N0"), (((double)ready) / total * 100).ToString("N0"));
            m_progressBar.Value = ready;


            if (BulkDownloadsManager.Status == BulkDownloadsManagerStatusEnum.Progress)
            {
                m_progressBar.Visibility = Visibility.Visible;
            }
            else
            {
                m_progressBar.Visibility = Visibility.Collapsed;
            }

        }

        private void m_btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }




        #region contorols


        private void m_sldZomm_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Changes before the window is loaded are ignored; Window_Loaded produces the first
            // text.
            if (!IsLoaded)
            {
                return;
            }
            updateText();
        }
        #endregion controls

        private void updateText()
        {
            int zoom = (int)m_sldZoom.Value;

            // Counts zooms 0 to the slider value, the same range Start uses; the preview gets this
            // range too and raises the start to 1 itself.
            long total = m_task.CalcTotalTilesCount(0, zoom);
            m_txtZoom.Text = string.Format(Properties.Resources.txtBulkLoad_Zoom, zoom, total.ToString("N0"));
            m_tilesPreview.Init(0, zoom);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            updateText();
        }
        #endregion events

        private void tileDownloadProgress(TileParametersBase tileParameters)
        {

            m_tilesProgress.Add(tileParameters);
            // The time is stamped again on the UI thread once the tile has been added.
            m_lastProgressTime = DateTimeEx.Now;
        }

        /// <summary>
        /// Event the closing window
        /// </summary>
        /// <param name="sender"> Sender</param>
        /// <param name="e">Event parametrs</param>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Closing is cancelled while a download runs, so the overlays stay on the map
                // until the user stops it.
                if (BulkDownloadsManager.Status == BulkDownloadsManagerStatusEnum.Progress)
                {
                    MessageBox.Show(Map.Wpf.Properties.Resources.txtBulkLoad_StopDownloading, Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                    e.Cancel = true;
                    return;
                }
                m_map.RemoveCustomContent(m_tilesPreview);
                m_map.RemoveCustomContent(m_render);
                m_map.RemoveCustomContent(m_tilesProgress);

            }
            catch (Exception ex)
            {
                OnException(ex);
            }
        }

        /// <summary>
        /// Exception processes
        /// </summary>
        /// <param name="ex"> Exception</param>
        public virtual void OnException(Exception ex)
        {

            // Errors go to the map only when the map and its control exist; otherwise they are
            // dropped.
            if (m_map != null && m_map.MapControl != null)
            {
                m_map.OnException(ex);
            }
        }

        private void m_chkRedownloadAllTiles_Click(object sender, RoutedEventArgs e)
        {
            // Ticking redownload disables the expiry-days label, box and related panel; unticking
            // enables them again.
            if ((sender as CheckBox).IsChecked == true)
            {
                m_labExpireTilesDays.IsEnabled = false;
                m_boxExpireTilesDays.IsEnabled = false;

                m_expireDaysRedownload.IsEnabled = false;
            }
            else
            {
                m_labExpireTilesDays.IsEnabled = true;
                m_boxExpireTilesDays.IsEnabled = true;
                m_expireDaysRedownload.IsEnabled = true;
            }
        }
    }
}
