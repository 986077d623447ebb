/*
 * Hosts the map options, flags and coordinate-format editors in tabs and either applies or
 * discards the edits made in them. The constructors store the caller's objects and collapse the
 * tab of any object that is null. On the first Loaded, the values are copied into the child
 * editors, with flags and builder going into fresh instances so the editors work on copies. OK
 * validates the tile cache directory and copies the edits back into the caller's flags and
 * builder. It then pushes the options to the map when one was given, builds Result, optionally
 * saves it as XML and closes the hosting window; Cancel only closes it.
 */
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Map.Common.Localization;
using GALVETIX.Map.Common.Options;
using GALVETIX.Map.Wpf.Engine;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GALVETIX.Map.Wpf.UI.Config
{
    public partial class MapConfigurationControl : UserControl, IWindowClosing
    {
        /// <summary>
        /// Stays null unless OK gets past validation, so a null Result after closing means nothing
        /// was applied.
        /// </summary>
        private MapConfiguration m_result;

        /// <summary>
        /// Set only by the MapRender constructor; while it is null, OK never updates a map.
        /// </summary>
        private MapRender m_map;
        private MapOptions m_mapOptions;
        private MapFlags m_mapFlags;
        private CoordinatesStringBuilder m_coordinatesBuilder;
        private string m_configFileName;

        /// <summary>
        /// Leaves every field null and doesn't subscribe to Loaded, so nothing is copied into the
        /// editors and OK yields a MapConfiguration with nothing copied into it.
        /// </summary>
        public MapConfigurationControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Options come from CloneMapOptions, while Flags and CoordinatesBuilder are passed as the
        /// map returns them; OK later copies the edits into those two objects.
        /// </summary>
        public MapConfigurationControl(MapRender map, string configFileName)
            : this (map.Environment.CloneMapOptions(), map.Flags, map.CoordinatesBuilder, configFileName)
        {
            m_map = map;
        }

        public MapConfigurationControl(MapConfiguration mapConfiguration, string configFileName)
            : this(mapConfiguration.Options, mapConfiguration.Flags, mapConfiguration.CoordinatesBuilder, configFileName)
        {
        }

        public MapConfigurationControl(MapOptions mapOptions, MapFlags mapFlags, CoordinatesStringBuilder coordinatesBuilder, string configFileName)
        {
            InitializeComponent();
            init(mapOptions, mapFlags, coordinatesBuilder, configFileName);

            m_tabMapOptions.Header          = Configuration_Loca.TabOptionsCaption;
            m_tabFlags.Header               = Configuration_Loca.TabFlagsCaption;
            m_tabCoordinatesBuilder.Header  = Configuration_Loca.TabCoordinatesBuilderCaption;
            m_btnOk.Content                 = Configuration_Loca.ButtonApply;
            m_btnClose.Content              = Configuration_Loca.ButtonCancel;
            Loaded += MapConfigurationControl_Loaded;
        }

        /// <summary>
        /// Null arguments are allowed. Each one hides its tab, and every later step checks the same
        /// field before it touches that editor.
        /// </summary>
        private void init(MapOptions mapOptions, MapFlags mapFlags, CoordinatesStringBuilder coordinatesBuilder, string configFileName)
        {
            m_mapOptions    = mapOptions;
            m_mapFlags      = mapFlags;
            m_coordinatesBuilder = coordinatesBuilder;
            m_configFileName = configFileName;
            if (m_mapOptions == null)
                m_tabMapOptions.Visibility = Visibility.Collapsed;
            if (m_mapFlags == null)
                m_tabFlags.Visibility = Visibility.Collapsed;
            if (m_coordinatesBuilder == null)
                m_tabCoordinatesBuilder.Visibility = Visibility.Collapsed;
        }

        public MapConfiguration Result
        {
            get { return m_result; }
        }

        /// <summary>
        /// Unsubscribes first so the copy runs only once. Loaded fires again each time the control
        /// is re-added to a visual tree, and a second copy would overwrite edits in progress.
        /// </summary>
        private void MapConfigurationControl_Loaded(object sender, RoutedEventArgs e)
        {
            Loaded -= MapConfigurationControl_Loaded;
            if (m_mapOptions != null)
            {
                m_mapOptionsControl.MapOptions.CopyFrom(m_mapOptions);
                m_mapOptionsControl.Init();
            }
            if (m_mapFlags != null)
            {
                // The editor is bound to this copy, not to m_mapFlags, so edits that are never
                // applied leave the caller's flags unchanged.
                MapFlags newMapFlags = new MapFlags();
                newMapFlags.CopyFrom(m_mapFlags);
                m_mapFlagsControl.MapFlagsValue = newMapFlags;
            }

            if (m_coordinatesBuilder != null)
            {
                CoordinatesStringBuilder tempCoordinatesBuilder = new CoordinatesStringBuilder();
                tempCoordinatesBuilder.CopyFrom(m_coordinatesBuilder);
                m_coordinatesBuilderControl.CoordinatesBuilder = tempCoordinatesBuilder;
            }
        }

        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Any failed check shows an error and returns, leaving the window open with nothing
            // applied. An empty name skips all three checks.
            string dirName = m_mapOptionsControl.TileCacheDirectory;
            if (dirName != string.Empty)
            {
                if (dirName.Length > 150)
                {
                    GALVETIX.Common.Base.MessageBox.ShowDialogErrorMessage(Properties.Resources.txtTooLongDirectoryName, this);
                    return;
                }

                string wrongSymbols = FileHelper.CheckFolderIllegalSymbolsOnly(dirName);
                if (!string.IsNullOrEmpty(wrongSymbols))
                {
                    GALVETIX.Common.Base.MessageBox.ShowDialogErrorMessage(string.Format(Properties.Resources.txtIllegalSymbilsInFolderName_VVV, wrongSymbols), this);
                    return;
                }

                Exception directoryException = FileHelper.CheckFolderForRealExistOrPossibleCreate(dirName);
                if (directoryException != null)
                {
                    GALVETIX.Common.Base.MessageBox.ShowDialogErrorMessage(directoryException.Message, this);
                    return;
                }
            }

            // The write-backs must come first, because the result below copies from m_mapFlags and
            // m_coordinatesBuilder rather than from the editors.
            if (m_mapOptions != null)
                m_mapOptionsControl.GetControlsValues();
            if (m_mapFlags != null)
                m_mapFlags.CopyFrom(m_mapFlagsControl.MapFlagsValue);
            if (m_coordinatesBuilder != null)
                m_coordinatesBuilder.CopyFrom(m_coordinatesBuilderControl.CoordinatesBuilder);

            // Only the MapRender constructor sets m_map, so a configuration opened from a
            // MapConfiguration is returned or saved but never applied to a map.
            if (m_map != null && m_mapOptions != null)
                m_map.Environment.UpdateMapOptions(m_mapOptionsControl.MapOptions);

            m_result = new MapConfiguration();
            if (m_mapOptions != null)
                m_result.Options.CopyFrom(m_mapOptionsControl.MapOptions);
            if (m_mapFlags != null)
                m_result.Flags.CopyFrom(m_mapFlags);
            if (m_coordinatesBuilder != null)
                m_result.CoordinatesBuilder.CopyFrom(m_coordinatesBuilder);

            // A null, empty or whitespace file name skips saving; Result is still set.
            if (!string.IsNullOrWhiteSpace(m_configFileName))
                MapConfiguration.XmlSaveToFile(m_configFileName, m_result);

            // Needs a Window ancestor, because GetParentWindow returns null when there is none.
            GetParentWindow(this).Close();
        }

        private void m_btnClose_Click(object sender, RoutedEventArgs e)
        {
            GetParentWindow(this).Close();
        }

        /// <summary>
        /// Always consents to closing, after first releasing the options editor through Destroy.
        /// </summary>
        public bool AllowClose()
        {
            m_mapOptionsControl.Destroy();
            return true;
        }

        public static Window GetParentWindow(DependencyObject currentDepObject)
        {
            return getParentWindow(currentDepObject) as Window;
        }

        /// <summary>
        /// Climbs the visual tree one parent at a time until it finds a Window or runs out of
        /// parents. For example, a button inside a grid inside this control returns the Window that
        /// hosts all three, and a detached element returns null.
        /// </summary>
        private static DependencyObject getParentWindow(DependencyObject parent)
        {
            if (parent == null)
                return null;
            Window win = parent as Window;
            if (win != null)
                return win;
            return getParentWindow(VisualTreeHelper.GetParent(parent));
        }
    }
}
