/*
 * Edits a CoordinatesStringBuilder through four check boxes and six text boxes, each bound by name
 * to one of the builder's properties. The constructor sets the captions once. Bindings are made
 * only when the CoordinatesBuilder property is assigned, so the fields show no values until a
 * caller hands the control a builder.
 */
using GALVETIX.Map.Common.Localization;
using GALVETIX.Map.Common.Options;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace GALVETIX.Map.Wpf.UI.Config
{
    public partial class CoordinatesBuilderControl : UserControl
    {
        /// <summary>
        /// Binding source for every field; it stays null until CoordinatesBuilder is set.
        /// </summary>
        private CoordinatesStringBuilder m_coordinatesBuilder;

        public CoordinatesBuilderControl()
        {
            InitializeComponent();
            m_chkNSEW.Content             = Configuration_Loca.CoordinatesNSEW;
            m_chkNSEWFirst.Content        = Configuration_Loca.CoordinatesNSEWFirst;
            m_chkMinutes.Content          = Configuration_Loca.CoordinatesMinutes;
            m_chkSeconds.Content          = Configuration_Loca.CoordinatesSeconds;
            m_labDelimiter.Content        = Configuration_Loca.CoordinatesDelimiter;
            m_labNSEWDelimiter.Content    = Configuration_Loca.CoordinatesNSEWDelimiter;
            m_labDegreesSign.Content      = Configuration_Loca.CoordinatesDegreesSign;
            m_labMinutesSign.Content      = Configuration_Loca.CoordinatesMinutesSign;
            m_labSecondsSign.Content      = Configuration_Loca.CoordinatesSecondsSign;
            m_labSecondsDecimals.Content  = Configuration_Loca.CoordinatesSecondsDecimals;
        }

        /// <summary>
        /// Each path string must match a builder property name exactly. A misspelt name breaks only
        /// that one field, and it does so quietly, because WPF reports binding errors to trace
        /// output instead of throwing.
        /// </summary>
        private void bing()
        {
            bingCheckBox(m_chkNSEW        , "NSEW");
            bingCheckBox(m_chkNSEWFirst   , "NSEWFirst");
            bingCheckBox(m_chkMinutes     , "Minutes");
            bingCheckBox(m_chkSeconds     , "Seconds");
            bingTextBox (m_boxDelimiter   , "Delimiter");
            bingTextBox (m_boxNSEWDelimiter,"NSEWDelimiter");
            bingTextBox (m_boxDegreesSign , "DegreesSign");
            bingTextBox (m_boxMinutesSign , "MinutesSign");
            bingTextBox (m_boxSecondsSign , "SecondsSign");
            bingTextBox (m_boxSecondsDecimals, "SecondsDecimals");
        }

        /// <summary>
        /// IsChecked binds two-way by default, so ticking the box writes straight into whichever
        /// builder is current.
        /// </summary>
        private void bingCheckBox(CheckBox control, string sourceProperty)
        {
            Binding s = new Binding();
            s.Source = m_coordinatesBuilder;
            s.Path   = new PropertyPath(sourceProperty);
            control.SetBinding(CheckBox.IsCheckedProperty, s);
        }

        /// <summary>
        /// Text binds two-way by default but updates the source only when the box loses focus, so a
        /// value still being typed is not yet in the builder.
        /// </summary>
        private void bingTextBox(TextBox control, string sourceProperty)
        {
            Binding s = new Binding();
            s.Source = m_coordinatesBuilder;
            s.Path   = new PropertyPath(sourceProperty);
            control.SetBinding(TextBox.TextProperty, s);
        }

        public CoordinatesStringBuilder CoordinatesBuilder
        {
            get => m_coordinatesBuilder;
            // Each assignment rebinds all ten controls to the new object; SetBinding replaces any
            // earlier binding on the same property.
            set
            {
                m_coordinatesBuilder = value;
                bing();
            }
        }
    }
}
