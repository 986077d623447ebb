/*
 * Dialog window holding the same three editors as MapConfigurationControl, with a fixed size of
 * 630 by 550 and a localized title. It stores the caller's objects, collapses the tabs for null
 * ones and copies the values into the editors on load. On OK it writes flags and format back,
 * updates the map when it was built from a MapRender, builds Result, saves it when a file name is
 * given and closes. Unlike the control, OK here does not check the tile cache directory, and
 * closing destroys the options editor and reactivates the owner.
 */
using GALVETIX.Map.Common.Localization;
using GALVETIX.Map.Common.Options;
using GALVETIX.Map.Wpf.Engine;
using System;
using System.Windows;

namespace GALVETIX.Map.Wpf.UI.Config
{
    public partial class MapConfigurationWindow : Window
    {
        /// <summary>
        /// Null until OK runs; read it after the dialog closes to tell an apply from a cancel.
        /// </summary>
        private MapConfiguration m_result;

        private MapRender m_map;
        private MapOptions m_mapOptions;
        private MapFlags m_mapFlags;
        private CoordinatesStringBuilder m_coordinatesBuilder;
        private string m_configFileName;

        /// <summary>
        /// This is the only constructor that sets m_map, and OK needs m_map to push the options
        /// into the map.
        /// </summary>
        public MapConfigurationWindow(MapRender map, string configFileName)
            : this(map.Environment.CloneMapOptions(), map.Flags, map.CoordinatesBuilder, configFileName)
        {
            m_map = map;
        }

        public MapConfigurationWindow(MapConfiguration mapConfiguration, string configFileName)
            : this(mapConfiguration.Options, mapConfiguration.Flags, mapConfiguration.CoordinatesBuilder, configFileName)
        {
        }

        public MapConfigurationWindow(MapOptions mapOptions, MapFlags mapFlags, CoordinatesStringBuilder coordinatesBuilder, string configFileName)
        {
            InitializeComponent();

            this.Width  = 630;
            this.Height = 550;
            init(mapOptions, mapFlags, coordinatesBuilder, configFileName);

            Title                           = Configuration_Loca.Title;
            m_tabMapOptions.Header          = Configuration_Loca.TabOptionsCaption;
            m_tabFlags.Header               = Configuration_Loca.TabFlagsCaption;
            m_tabCoordinatesBuilder.Header  = Configuration_Loca.TabCoordinatesBuilderCaption;
            m_btnOk.Content                 = Configuration_Loca.ButtonApply;
            m_btnClose.Content              = Configuration_Loca.ButtonCancel;
        }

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
        /// Flags and builder are copied into new objects, so the editors don't touch the caller's
        /// objects before OK.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (m_mapOptions != null)
            {
                m_mapOptionsControl.MapOptions.CopyFrom(m_mapOptions);
                m_mapOptionsControl.Init();
            }
            if (m_mapFlags != null)
            {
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

        /// <summary>
        /// Runs on every close, whether through OK, Cancel or the title bar, so Destroy is always
        /// reached. Activating Owner returns focus to the window that opened this one.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            m_mapOptionsControl.Destroy();
            if (Owner != null)
                Owner.Activate();
        }

        /// <summary>
        /// The write-backs come before Result is built because Result copies from the updated
        /// m_mapFlags and m_coordinatesBuilder.
        /// </summary>
        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (m_mapOptions != null)
                m_mapOptionsControl.GetControlsValues();
            if (m_mapFlags != null)
                m_mapFlags.CopyFrom(m_mapFlagsControl.MapFlagsValue);
            if (m_coordinatesBuilder != null)
                m_coordinatesBuilder.CopyFrom(m_coordinatesBuilderControl.CoordinatesBuilder);

            if (m_map != null && m_mapOptions != null)
                m_map.Environment.UpdateMapOptions(m_mapOptionsControl.MapOptions);

            m_result = new MapConfiguration();
            if (m_mapOptions != null)
                m_result.Options.CopyFrom(m_mapOptionsControl.MapOptions);
            if (m_mapFlags != null)
                m_result.Flags.CopyFrom(m_mapFlags);
            if (m_coordinatesBuilder != null)
                m_result.CoordinatesBuilder.CopyFrom(m_coordinatesBuilder);

            // A null, empty or whitespace name skips saving, while Result is still set.
            if (!string.IsNullOrWhiteSpace(m_configFileName))
                MapConfiguration.XmlSaveToFile(m_configFileName, m_result);

            Close();
        }

        private void m_btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
