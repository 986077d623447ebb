/*
 * Edits one MapOptions object through a WPF form: the tile cache folder, the tile expiry policy
 * and days, the tile source, a custom URL, a key, the offline map name and a zoom limit. The
 * constructor fills the fixed combo boxes and creates a default MapOptions. The caller then
 * adjusts that same object and calls Init, which copies it into the controls, sets which grid rows
 * show and starts cache analysis. Change handlers push control values back into the object through
 * GetControlsValues and then refresh the rows and the analysis. The m_busy flag mutes most
 * handlers until the first load finishes, and m_allowGetControlsValues blocks write-back while the
 * controls are being filled.
 */
using System;
using System.Collections.Generic;
using System.Windows;				  
using System.Windows.Controls;
using GALVETIX.Common.Helpers;
using GALVETIX.Map.Common.Localization;
using GALVETIX.Map.Common.Options;
using GALVETIX.Map.Common.Tiles;
using GALVETIX.Map.Common.Tiles.Loading;
using GALVETIX.Map.Wpf.GpsMonitoring;
using GALVETIX.Map.Wpf.Properties;
using GALVETIX.Map.Wpf.UI.Controls;
using GALVETIX.Map.Wpf.ExtensionMethods;

namespace GALVETIX.Map.Wpf.UI.Config
{
    public partial class MapOptionsControl : UserControl
    {
        #region построение
        /// <summary>
        /// Sets the tab order, creates default options and fills the combos, taking label text from
        /// localized resources. Nothing is copied from MapOptions into the controls here, so Init
        /// must follow once MapOptions holds the wanted values.
        /// </summary>
        public MapOptionsControl()
        {
            InitializeComponent();

            // Tab indexes run from 0 to 6 in the order listed, from the cache folder box down to
            // the offline map name box.
            var tabIndex = 0;
            this.m_boxRootCacheDirectory.TabIndex = tabIndex++;
            this.m_btnSelectFolder.TabIndex = tabIndex++;
            this.m_boxExpireTilesDays.TabIndex = tabIndex++;
            this.m_boxWebTileSource.TabIndex = tabIndex++;
            this.m_boxCustomMapURL.TabIndex = tabIndex++;
            this.m_boxBingMapKey.TabIndex = tabIndex++;
            this.m_boxOfflineMapName.TabIndex = tabIndex++;

            // These are default options until the caller changes this instance. The property has a
            // private setter, so callers edit the object in place rather than replace it.
            this.MapOptions = new MapOptions();

            // The tile source list is built before any value is loaded, because setWebTileSource
            // later searches this list to select the stored source.
            fillWebTileSource();

            m_labCustomMapUrl.Content = GALVETIX.Map.Common.Localization.Configuration_Loca.OptionsLabCustomMapUrl;
            m_labExpireTilesDays.Content = GALVETIX.Map.Common.Localization.Configuration_Loca.OptionsLabExpireTilesDays;
            m_labelDays.Content = GALVETIX.Map.Common.Localization.Configuration_Loca.OptionsDays;
            this.m_labKey.Content = GALVETIX.Map.Common.Localization.Configuration_Loca.OptionsLabKey;
            this.m_labZoom.Content = Common.Localization.Configuration_Loca.txtMaxZoomColon;
            this.m_labOfflineMapName.Content = GALVETIX.Map.Common.Localization.Configuration_Loca.OptionsLabOfflineMapName;
            m_labRootCacheDirectory.Content = GALVETIX.Map.Common.Localization.Configuration_Loca.OptionsLabRootCacheDirectory;
            m_labTileSource.Content = GALVETIX.Map.Common.Localization.Configuration_Loca.OptionsLabTileSource;

            this.m_btnSelectFolder.ToolTip = GALVETIX.Map.Common.Localization.Configuration_Loca.MapCacheRootDirectory;

            // The combo holds exactly these three localized strings. The ExpireTileEnum getter
            // maps the selected string back to an enum by comparing it with the same fields, so
            // the items and the fields must stay in step.
            m_comboExpireTile.Items.Clear();
            m_comboExpireTile.Items.Add(m_txtNever_infinity);
            m_comboExpireTile.Items.Add(m_txtImmediately_alwaysDownload);
            m_comboExpireTile.Items.Add(m_txtPeriod);
        }

        /// <summary>
        /// Field initializers run before the constructor body, so these strings are ready when the
        /// combo is filled. Each string is both a combo item and the key that ExpireTileEnum
        /// matches against.
        /// </summary>
        readonly string m_txtNever_infinity = Configuration_Loca.txtNever_infinity;
        readonly string m_txtImmediately_alwaysDownload = Configuration_Loca.txtImmediately_alwaysDownload;
        readonly string m_txtPeriod = Configuration_Loca.txtPeriodically;

        /// <summary>
        /// Holds TileSourceItem wrappers around the sources from
        /// MapOptions.PrepareFineUITileSourceList. It is bound as the ItemsSource of
        /// m_boxWebTileSource and rebuilt by fillWebTileSource.
        /// </summary>
        List<TileSourceItem> m_tileSourceList = new List<TileSourceItem>();

        public MapOptions MapOptions { get; private set; }
        #endregion построение

        #region Инициализация
        /// <summary>
        /// Call this after MapOptions is set up. The order matters: the controls are filled first,
        /// then row visibility is set from the loaded TileSource, then the cache is analysed. By
        /// that point m_busy has been cleared, so the analysis actually runs.
        /// </summary>
        public void Init()
        {
            setControlsValues();

            // Runs after setControlsValues, so for the key, custom URL and offline rows the
            // heights set here replace the ones refreshControls set during loading.
            setGridRowsVisibility();

            analyzeCache();
        }
        #endregion Инициализация

        /// <summary>
        /// Starts true, so selection and text events raised while the form is built and first
        /// filled are ignored. It is cleared only at the end of setControlsValues.
        /// </summary>
        bool m_busy = true;
        /// <summary>
        /// Загрузить параметры кэширования плиток карты
        /// </summary>
        void setControlsValues()
        {
            // Write-back is switched off first, because setting Text and selections raises change
            // handlers that would otherwise copy half-filled controls back into MapOptions. The
            // finally block switches it back on even if loading throws.
            try
            {
                m_allowGetControlsValues = false;
                m_busy = true;

                m_boxBingMapKey.Text = MapOptions.Key;
                m_boxCustomMapURL.Text = MapOptions.CustomMapURL;

                m_boxOfflineMapName.Text = MapOptions.OfflineMapName;

                // The days are shown as plain integer text. This box's TextChanged handler is not
                // gated by m_busy, so it caps any value above 3650 right away.
                m_boxExpireTilesDays.Text = MapOptions.ExpireTilesDays.ToString();
                this.ExpireTileEnum = MapOptions.TileOperability;
                this.TileCacheDirectory = MapOptions.RootCacheDirectory;
                this.UserDefinedMaxZoom = MapOptions.UserDefinedActualMaxZoomLimit;

                // Selects the matching entry of m_tileSourceList. If no entry matches, the combo
                // keeps its current selection.
                this.setWebTileSource(MapOptions.TileSource);

                // Called directly so that the days box visibility matches the loaded policy even
                // when setting ExpireTileEnum raised no selection event, for example when the
                // selection did not change.
                m_comboExpireTile_SelectionChanged(null, null);

                refreshControls();
                m_busy = false;

            }
            finally
            {
                m_allowGetControlsValues = true;
            }
        }

        /// <summary>
        /// Сохранить параметры кэширования плиток карты
        /// </summary>
        public MapOptions GetControlsValues()
        {
            // While setControlsValues is running, this returns MapOptions untouched.
            if (m_allowGetControlsValues)
            {
                MapOptions.Key = m_boxBingMapKey.Text;
                MapOptions.CustomMapURL = m_boxCustomMapURL.Text;

                // The text is converted with 30 as the fallback and then clamped to 1..3650, so 0
                // becomes 1 and 5000 becomes 3650. The clamped value is written back, so the box
                // shows what was stored.
                MapOptions.ExpireTilesDays = ConvertHelper.ConvertToInt(m_boxExpireTilesDays.Text, 30);
                if (MapOptions.ExpireTilesDays > 3650)
                    MapOptions.ExpireTilesDays = 3650;
                if (MapOptions.ExpireTilesDays < 1)
                    MapOptions.ExpireTilesDays = 1;
                m_boxExpireTilesDays.Text = MapOptions.ExpireTilesDays.ToString();

                // The remaining fields come from the property wrappers, so they go through the
                // same string-to-enum and selection lookups the form uses elsewhere.
                MapOptions.TileOperability = this.ExpireTileEnum;
                MapOptions.RootCacheDirectory = this.TileCacheDirectory;
                MapOptions.UserDefinedActualMaxZoomLimit = this.UserDefinedMaxZoom;
                MapOptions.TileSource = getTileSource();
            }
            return MapOptions;
        }

        /// <summary>
        /// Флаг, разрешающий Get-метод GetControlsValues()
        /// </summary>
        bool m_allowGetControlsValues = true;

        /// <summary>
        /// Translates between the expiry combo's selected string and TileOperabilityEnum.
        /// </summary>
        public TileOperabilityEnum ExpireTileEnum
        {
            // Compares case-insensitively with the three item strings. No selection, or an unknown
            // string, falls back to ExpirePeriod, the same result as an explicit match on the
            // periodic item.
            get
            {
                string str = String.Empty;
                if (m_comboExpireTile.SelectedValue != null)
                    str = m_comboExpireTile.SelectedValue.ToString();
                if (String.Compare(str, m_txtNever_infinity, true) == 0)
                    return TileOperabilityEnum.ExpireNever;
                if (String.Compare(str, m_txtImmediately_alwaysDownload, true) == 0)
                    return TileOperabilityEnum.ExpireImmediately;
                if (String.Compare(str, m_txtPeriod, true) == 0)
                    return TileOperabilityEnum.ExpirePeriod;
                return TileOperabilityEnum.ExpirePeriod;
            }
            set
            {
                // Any value other than ExpireNever and ExpireImmediately selects the periodic
                // item.
                string str = m_txtPeriod;
                if (value == TileOperabilityEnum.ExpireNever)
                    str = m_txtNever_infinity;
                if (value == TileOperabilityEnum.ExpireImmediately)
                    str = m_txtImmediately_alwaysDownload;
                setComboBoxValue(m_comboExpireTile, str);
            }
        }

        /// <summary>
        /// Selects the item whose ToString equals value. An exact, case-sensitive match is tried
        /// across all items first, and a case-insensitive match only if none is found. A null value
        /// leaves the selection as it was. With exactly one item, that item is selected whatever
        /// value was asked for. If nothing matches, the selection is unchanged.
        /// </summary>
        static void setComboBoxValue(ComboBox comboBox, string value)
        {
            if (comboBox.Items.Count < 0)
                return;
            if (null == value)
                return;
            if (comboBox.Items.Count == 1)
            {
                comboBox.SelectedIndex = 0;
                return;
            }

            bool found = false;

            foreach (object o in comboBox.Items)
                if (o != null && String.Compare(o.ToString(), value) == 0)
                {
                    found = true;
                    comboBox.SelectedValue = o;
                    break;
                }

            if (!found)
                foreach (object o in comboBox.Items)
                    if (o != null && String.Compare(o.ToString(), value, true) == 0)
                    {
                        comboBox.SelectedValue = o;
                        break;
                    }
        }

        /// <summary>
        /// Reads and writes the folder box directly. Writing it raises TextChanged, which, once
        /// m_busy is false, stores the folder in MapOptions and re-runs cache analysis.
        /// </summary>
        public string TileCacheDirectory
        {
            get { return this.m_boxRootCacheDirectory.Text; }
            set { this.m_boxRootCacheDirectory.Text = value; }
        }

        /// <summary>
        /// Searches the list by source enum and selects the first item that matches.
        /// </summary>
        void setWebTileSource(TileSourceEnum tileSourceEnum)
        {
            foreach (var item in m_tileSourceList)
                if (item.WebTileSource == tileSourceEnum)
                {
                    m_boxWebTileSource.SelectedItem = item;
                    break;
                }
        }

        /// <summary>
        /// With nothing selected, this reports OPEN_STREET_MAP rather than failing.
        /// </summary>
        TileSourceEnum getTileSource()
        {
            var item = m_boxWebTileSource.SelectedItem as TileSourceItem;
            if (item == null)
                return TileSourceEnum.OPEN_STREET_MAP;
            return item.WebTileSource;
        }

        /// <summary>
        /// Изменить значения на форме в зависимости от необходимости
        /// </summary>		
        void refreshControls()
        {
            // Rows are shown or collapsed through MaxHeight: 0 hides a row and 100 lets it show.
            // The key and custom URL rows follow MapOptions.NeedKey and MapOptions.IsCustom.
            m_rowKey.MaxHeight = MapOptions.NeedKey ? 100.0 : 0.0;
            m_rowCustomUrl.MaxHeight = MapOptions.IsCustom ? 100.0 : 0.0;

            // For offline sources, the map name combo is refilled from the names
            // TilesCacheAnalyzer.GetMapNames returns for MapOptions.CacheDirectory.
            if (MapOptions.IsOffline)
            {
                m_rowOfflineMap.MaxHeight = 100.0;
                var mapList = TilesCacheAnalyzer.GetMapNames(MapOptions.CacheDirectory);
                // The source is cleared first so the combo rebinds even if GetMapNames returns the
                // same list object.
                m_boxOfflineMapName.ItemsSource = null;
                m_boxOfflineMapName.ItemsSource = mapList;
                // The stored offline map name is selected again when an item equal to it is found
                // in the new list.
                foreach (var item in mapList)
                {
                    if (item.Equals(this.MapOptions.OfflineMapName))
                    {
                        m_boxOfflineMapName.SelectedItem = item;
                        break;
                    }
                }
            }
            else
                this.m_rowOfflineMap.MaxHeight = 0.0;
        }

        /// <summary>
        /// Does nothing while m_busy is set. Otherwise it prepares the analyser control and
        /// analyses MapOptions.FullCacheDirectory, and any exception from either call is caught and
        /// ignored.
        /// </summary>
        void analyzeCache()
        {
            if (m_busy)
                return;
            try
            {
                m_cacheAnalyzerControl.PreliminaryStartAnalyze();
                m_cacheAnalyzerControl.AnalyzeCache(MapOptions.FullCacheDirectory);
            }
            catch { }
        }

        /// <summary>
        /// On a source change, every control is first copied into MapOptions so TileSource reflects
        /// the new selection. Row visibility is then rebuilt, and refreshControls overrides the
        /// key, custom URL and offline rows. Finally the cache is re-analysed and the key box shows
        /// the key MapOptions now holds.
        /// </summary>
        private void m_boxWebTileSource_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (m_busy)
                return;
            this.GetControlsValues();

            if (MapOptions.NeedKey)
                this.m_rowGetKeyLink.MaxHeight = 200.0;
            else
                this.m_rowGetKeyLink.MaxHeight = 0.0;

            setGridRowsVisibility();

            refreshControls();
            analyzeCache();
            this.m_boxBingMapKey.Text = MapOptions.Key;
        }

        /// <summary>
        /// Sets a baseline where every row is shown at height 200 except the offline map row. Then,
        /// per tile source, it collapses rows and fills the key page link, the key label and a
        /// sample tile link. Branch order matters: the explicit source checks come before the
        /// IsGoogle, IsYandex, IsBaidu, IsThunderforest and IsBing flags, and any source that
        /// matches nothing falls into the final branch.
        /// </summary>
        void setGridRowsVisibility()
        {
            this.m_rowDirectory.MaxHeight = 200.0;
            m_rowExpireTile.MaxHeight = 200.0;
            m_rowTileSource.MaxHeight = 200.0;
            m_rowCustomUrl.MaxHeight = 200.0;
            m_rowKey.MaxHeight = 200.0;
            m_rowGetKeyLink.MaxHeight = 200.0;
            m_rowTestGetTileLink.MaxHeight = 200.0;
            m_rowOfflineMap.MaxHeight = 0.0;

            // For the internal URL provider, only the folder, expiry and source rows remain.
            if (TileSourceEnum.InternalUrlProvider == MapOptions.TileSource)
            {
                m_rowCustomUrl.MaxHeight = 0.0;
                m_rowKey.MaxHeight = 0.0;
                m_rowGetKeyLink.MaxHeight = 0.0;
                m_rowTestGetTileLink.MaxHeight = 0.0;
                m_rowOfflineMap.MaxHeight = 0.0;
            }
            else if (TileSourceEnum.Offline == MapOptions.TileSource)
            {
                // For the offline source, the URL, key and link rows are hidden and the offline
                // map name row is shown.
                m_rowCustomUrl.MaxHeight = 0.0;
                m_rowKey.MaxHeight = 0.0;
                m_rowGetKeyLink.MaxHeight = 0.0;
                m_rowTestGetTileLink.MaxHeight = 0.0;
                m_rowOfflineMap.MaxHeight = 200.0;
            }
            else if (TileSourceEnum.CUSTOM == MapOptions.TileSource)
            {
                m_rowKey.MaxHeight = 0.0;
                m_rowGetKeyLink.MaxHeight = 0.0;
                tbLabelKeyInformation.Content = string.Empty;

                // The sample link is built from the user's custom URL with the arguments 1, 1, 1,
                // so the test button follows what was typed.
                string url = MapOptions.CustomMapURL;
                btnGetTestTileLink.Content = MapEnvironment.GetSourceUri(url, 1, 1, 1, this.MapOptions);
            }
            else if (TileSourceEnum.OPEN_STREET_MAP == MapOptions.TileSource)
            {
                m_rowCustomUrl.MaxHeight = 0.0;
                m_rowKey.MaxHeight = 0.0;
                m_rowGetKeyLink.MaxHeight = 0.0;
                tbLabelKeyInformation.Content = string.Empty;

                string url = MapOptions.GetUrl(TileSourceEnum.OPEN_STREET_MAP);
                btnGetTestTileLink.Content = MapEnvironment.GetSourceUri(
                    url, 1, 1, 1, this.MapOptions);
            }
            else if (MapOptions.IsGoogle)
            {
                m_rowCustomUrl.MaxHeight = 0.0;

                // The key page link is stored as the button's content, and btnOpenKeyLink_Click
                // opens whatever text the button shows.
                btnOpenKeyLink.Content = @"https://developers.google.com/maps/documentation/embed/get-api-key";
                this.tbLabelKeyInformation.Content = GALVETIX.Map.Wpf.Properties.Resources.txtGoogleAPIKeysColon;

                this.btnGetTestTileLink.Content = MapEnvironment.GetGoogleUri(
                    0, 0, 0, this.MapOptions);
            }
            else if (MapOptions.IsYandex)
            {
                m_rowCustomUrl.MaxHeight = 0.0;
                btnOpenKeyLink.Content = @"https://tech.yandex.ru/maps/commercial/?from=staticapi";
                this.tbLabelKeyInformation.Content = GALVETIX.Map.Wpf.Properties.Resources.txtYandexAPIKeysColon;

                this.btnGetTestTileLink.Content = MapEnvironment.GetYandexUri(
                    0, 0, 0, this.MapOptions);
            }
            else if (MapOptions.IsBaidu)
            {
                m_rowCustomUrl.MaxHeight = 0.0;
                btnOpenKeyLink.Content = @"https://lbsyun.baidu.com/apiconsole/key";
                btnGetTestTileLink.Content = MapEnvironment.GetBaiduUri(3, 6, 3);
                this.tbLabelKeyInformation.Content = GALVETIX.Map.Wpf.Properties.Resources.txtBaiduAPIKeysColon;
            }
            else if (MapOptions.IsThunderforest)
            {
                m_rowCustomUrl.MaxHeight = 0.0;
                // This branch sets the key link and test link rows to 100 instead of leaving the
                // baseline 200.
                m_rowGetKeyLink.MaxHeight = 100.0;
                m_rowTestGetTileLink.MaxHeight = 100.0;

                btnOpenKeyLink.Content = @"https://www.thunderforest.com/docs/apikeys";
                string url = MapOptions.GetUrl(MapOptions.TileSource);
                btnGetTestTileLink.Content = MapEnvironment.GetSourceUri(url, 0, 0, 0, this.MapOptions);

                this.tbLabelKeyInformation.Content = GALVETIX.Map.Wpf.Properties.Resources.txtThunderforestAPIKeysColon;
            }
            else if (MapOptions.IsBing)
            {
                m_rowCustomUrl.MaxHeight = 0.0;
                btnOpenKeyLink.Content = @"https://www.microsoft.com/maps/create-a-bing-maps-key.aspx";
                string url = MapOptions.GetUrl(MapOptions.TileSource);
                btnGetTestTileLink.Content = 
                    MapEnvironment.GetSourceUri(url, 1, 0, 0, this.MapOptions);
                this.tbLabelKeyInformation.Content = GALVETIX.Map.Wpf.Properties.Resources.txtBingMapsKeysColon;
            }
            else if (TileSourceEnum.MapMasterBluregion == MapOptions.TileSource ||
                     TileSourceEnum.MapMasterEnglish == MapOptions.TileSource)
            {
                // These two sources hide the URL, key, link and offline rows, leaving the folder,
                // expiry and source rows.
                m_rowCustomUrl.MaxHeight = 0.0;
                m_rowKey.MaxHeight = 0.0;
                m_rowGetKeyLink.MaxHeight = 0.0;
                m_rowTestGetTileLink.MaxHeight = 0.0;
                m_rowOfflineMap.MaxHeight = 0.0;
            }
            else
            {
                // The fallback for any other source hides the key link row. It also hides the test
                // link row when MapOptions.GetUrl gives no URL for the source; otherwise the test
                // link uses the arguments 1, 1, 1.
                m_rowGetKeyLink.MaxHeight = 0.0;
                string url = MapOptions.GetUrl(MapOptions.TileSource);
                if (string.IsNullOrWhiteSpace(url))
                    m_rowTestGetTileLink.MaxHeight = 0.0;
                else
                    btnGetTestTileLink.Content = 
                        MapEnvironment.GetSourceUri(url, 1, 1, 1, this.MapOptions);
            }
        }

        /// <summary>
        /// The offline map name goes straight into MapOptions without GetControlsValues, and then
        /// the cache is re-analysed.
        /// </summary>
        private void m_boxCustomMapName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (m_busy)
                return;
            this.MapOptions.OfflineMapName = getOfflineMapName();

            analyzeCache();
        }

        string getOfflineMapName()
        {
            // Returns an empty string when nothing is selected or the selection is not a string.
            var str = this.m_boxOfflineMapName.SelectedItem as string;
            if (str == null)
                return string.Empty;
            return str;
        }

        /// <summary>
        /// Stores the new folder in MapOptions and re-analyses. It is ignored during loading
        /// because of m_busy.
        /// </summary>
        private void m_boxRootCacheDirectory_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (m_busy)
                return;
            GetControlsValues();
            analyzeCache();
        }

        #region обработка событий
        /// <summary>
        /// Passes the teardown on to the cache analyser control; nothing else is released here.
        /// </summary>
        public void Destroy()
        {
            m_cacheAnalyzerControl.Destroy();
        }

        /// <summary>
        /// An empty or whitespace result leaves the folder unchanged. Otherwise, setting the folder
        /// box raises its TextChanged handler.
        /// </summary>
        private void m_btnSelectFolder_Click(object sender, RoutedEventArgs e)
        {
            var newDir = Dialogs.FolderBrowserDialog(this.TileCacheDirectory, 
                GALVETIX.Map.Common.Localization.Configuration_Loca.MapCacheRootDirectory);
            if (string.IsNullOrWhiteSpace(newDir))
                return;
            this.TileCacheDirectory = newDir;
        }

        /// <summary>
        /// Hidden, rather than Collapsed, keeps the days box's layout space when the policy is not
        /// periodic. The sender and args are unused, which lets setControlsValues call this with
        /// nulls.
        /// </summary>
        private void m_comboExpireTile_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Visibility visibility = this.ExpireTileEnum == TileOperabilityEnum.ExpirePeriod ?
                Visibility.Visible : Visibility.Hidden;

            this.m_boxExpireTilesDays.Visibility = visibility;
            this.m_labelDays.Visibility = visibility;
        }

        private void btnOpenKeyLink_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The button's text is passed to Process.Start as a string to open. Failures are
                // reported through ShowException instead of being thrown.
                System.Diagnostics.Process.Start(btnOpenKeyLink.Content.ToString());
            }
            catch (Exception ex)
            {
                GALVETIX.Common.Base.ShowException(ex, this, false);
            }
        }

        private void btnGetTestTileLink_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(btnGetTestTileLink.Content.ToString());
            }
            catch (Exception ex)
            {
                GALVETIX.Common.Base.ShowException(ex, this, false);
            }
        }

        /// <summary>
        /// Not gated by m_busy. During loading, GetControlsValues is blocked by
        /// m_allowGetControlsValues, but setGridRowsVisibility still runs on each change, so the
        /// links built from MapOptions are rebuilt.
        /// </summary>
        private void m_boxBingMapKey_TextChanged(object sender, TextChangedEventArgs e)
        {
            GetControlsValues();

            setGridRowsVisibility();
        }

        /// <summary>
        /// Same pattern for the custom URL, so the custom source's sample link is rebuilt from the
        /// current MapOptions.
        /// </summary>
        private void m_boxCustomMapURL_TextChanged(object sender, TextChangedEventArgs e)
        {
            GetControlsValues();

            setGridRowsVisibility();
        }

        /// <summary>
        /// Keeps the caret in place while cleaning the text. The text is filtered, converted with
        /// 30 as the fallback and capped at 3650, then written back only if it differs. That check
        /// also stops recursion, since setting Text raises this handler again with text that now
        /// matches. Typing 5000 gives 3650 with the caret at position 4, the end of the text. No
        /// lower bound is applied here; GetControlsValues raises values below 1.
        /// </summary>
        private void m_boxExpireTilesDays_TextChanged(object sender, TextChangedEventArgs e)
        {
            var ss = this.m_boxExpireTilesDays.SelectionStart;

            var days = ConvertHelper.ConvertToInt(
                StringHelper.FilterDigitSymbols(this.m_boxExpireTilesDays.Text), 30);

            if (days > 3650)
            {
                days = 3650;
                ss = 4;
            }

            if (String.Compare(days.ToString(), this.m_boxExpireTilesDays.Text) != 0)
            {
                this.m_boxExpireTilesDays.Text = days.ToString();
                this.m_boxExpireTilesDays.SelectionStart = ss;
            }
        }
        #endregion обработка событий

        #region доступ в диалоговых окнах из внешнего мира

        #region свойство UserDefinedMaxZoom

        /// <summary>
        /// Пользовательский верхний предел масштабирования карты
        /// </summary>
        public GALVETIX.Map.Common.Options.ZoomEnum UserDefinedMaxZoom
        {
            // Stored in UserDefinedMaxZoomProperty, which makes it bindable. The property is
            // registered without metadata, so until it is set it holds the zero value of ZoomEnum.
            get { return (ZoomEnum)GetValue(UserDefinedMaxZoomProperty); }
            set { SetValue(UserDefinedMaxZoomProperty, value); }
        }

        /// <summary>
        /// Пользовательский верхний предел масштабирования карты
        /// </summary>
        public static readonly DependencyProperty UserDefinedMaxZoomProperty =
            DependencyProperty.Register(
                "UserDefinedMaxZoom",
                typeof(ZoomEnum),
                typeof(MapOptionsControl));

        #endregion свойство UserDefinedMaxZoom

        /// <summary>
        /// Разрешённый для использования максимальный зум, если вдруг захочется сделать комбо
        /// </summary>
        public List<ZoomEnum> AllowedZoomList
        {
            get
            {
                // Built on first access and cached, so every later call returns the same list
                // instance and a change made by one caller is seen by all. The list holds 14
                // entries: InternalMaxMinus1, then Zoom12 through Zoom24.
                if (this.m_allowedZoomList == null)
                {
                    this.m_allowedZoomList = new List<ZoomEnum>();
                    this.m_allowedZoomList.Add(ZoomEnum.InternalMaxMinus1);
                    this.m_allowedZoomList.Add(ZoomEnum.Zoom12);
                    this.m_allowedZoomList.Add(ZoomEnum.Zoom13);
                    this.m_allowedZoomList.Add(ZoomEnum.Zoom14);
                    this.m_allowedZoomList.Add(ZoomEnum.Zoom15);
                    this.m_allowedZoomList.Add(ZoomEnum.Zoom16);
                    this.m_allowedZoomList.Add(ZoomEnum.Zoom17);
                    this.m_allowedZoomList.Add(ZoomEnum.Zoom18);
                    this.m_allowedZoomList.Add(ZoomEnum.Zoom19);
                    this.m_allowedZoomList.Add(ZoomEnum.Zoom20);
                    this.m_allowedZoomList.Add(ZoomEnum.Zoom21);
                    this.m_allowedZoomList.Add(ZoomEnum.Zoom22);
                    this.m_allowedZoomList.Add(ZoomEnum.Zoom23);
                    this.m_allowedZoomList.Add(ZoomEnum.Zoom24);
                }
                return this.m_allowedZoomList;
            }
        }
        List<ZoomEnum> m_allowedZoomList;

        /// <summary>
        /// Заполнить список и привязать его к contro-у к m_boxWebTileSource
        /// </summary>
        void fillWebTileSource()
        {
            // ItemsSource is detached before the list is cleared and refilled, then attached
            // again. Each source from PrepareFineUITileSourceList is wrapped in a TileSourceItem
            // in the same order.
            this.m_boxWebTileSource.ItemsSource = null;
            m_tileSourceList.Clear();
            foreach (var item in MapOptions.PrepareFineUITileSourceList())
                m_tileSourceList.Add(new TileSourceItem(item));
            this.m_boxWebTileSource.ItemsSource = m_tileSourceList;
            this.m_boxWebTileSource.MaxDropDownHeight = 550;
        }
        #endregion доступ в диалоговых окнах из внешнего мира
    }
}
