/*
 * Turns a feed's state into a short annotation string for a multi-binding. Convert reads a
 * StateInfo from values[0] and an optional PulseGraph.View from values[2]; values[1] is not read.
 * Views ordered below Consolidated show resource texts for offline and unlicensed feeds. Other
 * views show the state's own Message for an unlicensed feed. A missing or mistyped state gives an
 * empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using GALVETIX.Watch.Charts.PulseGraph2;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Network.Services.Messaging;
using GALVETIX.Watch.WidgetFactory.Properties;

namespace GALVETIX.Watch.WidgetFactory.Controls.FeedListBox
{
    public class FeedState2AnnotationConverter : MarkupExtension, IMultiValueConverter
    {
        /// <summary>
        /// Returning the instance lets XAML use the converter inline as a markup extension, without
        /// declaring it as a resource.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            string result = "";
            // Stays at default(PulseGraph.View) when values has fewer than three items or
            // values[2] is not a View, and the comparison below then uses that default.
            var scope = default(PulseGraph.View);

            if (values.Length > 0)
            {
                var state = values[0] as StateInfo;
                if (state != null)
                {
                    if (values.Length > 2 && values[2] is PulseGraph.View)
                    {
                        scope = (PulseGraph.View)values[2];
                    }

                    // информации о привязке состояния устройства к виджету показывать не будем
                    if(scope < PulseGraph.View.Consolidated)
                    {
                        if (!state.IsActive)
                            result = Resources.FeedListBox_Offline;

                        // This is checked after the offline test, so a feed that is both inactive
                        // and unlicensed shows the licence text rather than the offline text.
                        if (!state.IsLicensed)
                            result = Resources.FeedListBox_License;
                    }
                    else
                    {
                        if (!state.IsActive)
                            result = Resources.FeedListBox_Offline;

                        // Here too the licence check runs last, so an inactive unlicensed feed
                        // shows state.Message instead of the offline text.
                        if (!state.IsLicensed)
                            result = state.Message;
                    }
                }
            }

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
