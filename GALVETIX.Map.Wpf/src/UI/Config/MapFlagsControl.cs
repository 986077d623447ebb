/*
 * Edits a MapFlags object through seven check boxes and a measurement-system combo box, all bound
 * by property name. The constructor sets the captions and the combo list once. Bindings are made
 * each time MapFlagsValue is assigned, so nothing shows until a caller assigns a flags object.
 */
using GALVETIX.Map.Common.Localization;
using GALVETIX.Map.Common.Options;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace GALVETIX.Map.Wpf.UI.Config
{
    public partial class MapFlagsControl : UserControl
    {
        /// <summary>
        /// Built once from MeasurementSystemItem.GetValuesList and reused as ItemsSource on every
        /// rebind.
        /// </summary>
        private List<MeasurementSystemItem> m_measurementSystemList;
        private MapFlags m_mapFlagsValue;

        public MapFlagsControl()
        {
            InitializeComponent();
            m_measurementSystemList = MeasurementSystemItem.GetValuesList();

            m_chkShowDebug.Visibility           = Visibility.Collapsed;//Hide debug button
            m_chkShowRuler.Content              = Configuration_Loca.FlagsShowRuler;
            m_chkShowZoomLevel.Content          = Configuration_Loca.FlagsShowZoomLevel;
            m_chkShowDownloadCounter.Content    = Configuration_Loca.FlagsShowDownloadCounter;
            m_chkShowGlobeGrid.Content          = Configuration_Loca.FlagsShowGlobeGrid;
            m_chkShowBorders.Content            = Configuration_Loca.FlagsShowBorders;
            m_chkShowDebug.Content              = Configuration_Loca.FlagsShowDebug;
            m_chkReadFilesAsynch.Content        = Configuration_Loca.FlagsReadFilesAsynch;
            m_labMeasurementSystem.Content      = Configuration_Loca.FlagsMeasurementSystem;
        }

        private void bing()
        {
            bingCheckBox(m_chkShowRuler,"ShowRuler");
            bingCheckBox(m_chkShowZoomLevel,"ShowZoomLevel");
            bingCheckBox(m_chkShowDownloadCounter,"ShowDownloadCounter");
            bingCheckBox(m_chkShowGlobeGrid,"ShowGlobeGrid");
            bingCheckBox(m_chkShowBorders, "ShowBorders");
            // ShowDebug is still bound while its box is collapsed, so that flag's value passes
            // through edits unchanged.
            bingCheckBox(m_chkShowDebug, "ShowDebug");
            bingCheckBox(m_chkReadFilesAsynch, "ReadFilesAsynch");

            // Each item shows its Caption. The combo selects the item whose Value equals
            // MeasurementSystem, and when the user picks another item it writes that item's Value
            // back, since SelectedValue binds two-way by default.
            m_boxMeasurementSystem.ItemsSource              = m_measurementSystemList;
            m_boxMeasurementSystem.DisplayMemberPath        = "Caption";
            m_boxMeasurementSystem.SelectedValuePath        = "Value";
            Binding s       = new Binding();
            s.Source        = m_mapFlagsValue;
            s.Path          = new PropertyPath("MeasurementSystem");
            m_boxMeasurementSystem.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedValueProperty, s);
        }

        private void bingCheckBox(CheckBox control, string sourceProperty)
        {
            // Removes every binding on the check box, not only IsChecked, before binding it to the
            // current flags object.
            BindingOperations.ClearAllBindings(control);
            Binding s = new Binding();
            s.Source = m_mapFlagsValue;
            s.Path   = new PropertyPath(sourceProperty);
            control.SetBinding(CheckBox.IsCheckedProperty, s);
        }

        public MapFlags MapFlagsValue
        {
            get { return m_mapFlagsValue; }
            // Assigning a new object rebinds every control to it, after which the previous object
            // no longer receives edits.
            set 
            { 
                m_mapFlagsValue = value;
                bing();
            }
        }
    }
}
