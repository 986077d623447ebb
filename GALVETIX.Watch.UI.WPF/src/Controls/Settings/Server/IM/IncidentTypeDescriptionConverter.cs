/*
 * Builds a localized incident description for a multi-binding whose values are, in order, the
 * incident type, a count, a downtime and a percentage. The type is cast to
 * IncidentTypeDescription, and that name selects a resource template. The template is then filled
 * with the count, the downtime in whole minutes and the percentage rounded to two places, as
 * format arguments 0, 1 and 2. ProvideValue returns one shared static instance for inline XAML
 * use.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.IM
{
    public class IncidentTypeDescriptionConverter : MarkupExtension, IMultiValueConverter
    {
        private static IncidentTypeDescriptionConverter converter = new IncidentTypeDescriptionConverter();

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return converter;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // When the input is unusable, the values array itself is returned rather than
            // Binding.DoNothing.
            if (values == null || values.Length < 2)
                return values;

            // 1 - type of incident
            IncidentType incidentType;
            var resultObj = values[0];
            if (resultObj is IncidentType)
                incidentType = (IncidentType)resultObj;
            else
                return values;

            if (values.Length < 4)
                return values;

            // 2 - count
            // 3 - downtime
            var count = 0;
            // Entries of the wrong type keep these defaults instead of stopping the conversion.
            var downtime = TimeSpan.MinValue;
            var percentage = 0.0;

            if(values[1] is int)
                count = (int)values[1];

            if (values[2] is TimeSpan)
                downtime = (TimeSpan)values[2];

            if (values[3] is double)
                percentage = (double)values[3];

            try
            {
                var descriptionType = (IncidentTypeDescription)incidentType;
                var template = Resources.ResourceManager.GetString(string.Format("Enum_IncidentTypeDescription_{0}", descriptionType));
                // Example: 90.5 minutes of downtime becomes "90", truncated and in invariant
                // culture, and 12.3456 becomes 12.35. The count and the percentage follow the
                // current culture used by string.Format. A missing template leaves the target
                // unchanged.
                if (template != null)
                    resultObj =
                        string.Format(
                            template,
                            count.ToString(),
                            ((int)downtime.TotalMinutes).ToString(CultureInfo.InvariantCulture),
                            Math.Round(percentage, 2));
                else
                    resultObj = Binding.DoNothing;
            }
            catch
            {
                // Any exception, such as one from the cast, falls back to returning the input
                // array.
                resultObj = values;
            }

            return resultObj;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { value };
        }
    }
}
