/*
 * Turns a tree map item into localized header text for its details grid, choosing site or group
 * wording and a separate text when the Id is 0.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using GALVETIX.Watch.UI.WPF.Controls.TreeMap;
using GALVETIX.Watch.WidgetFactory.Properties;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Dashboard
{
    public class MyTreeMapItemToGridHeaderConverter : System.Windows.Markup.MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Returns itself so the converter can be written inline in XAML markup without a resource
        /// entry.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is MyTreeMapItem item)
            {
                if (item.IsSite)
                {
                    if (item.Id == 0)
                        return Resources.Dashboard_otherSites;
                    return string.Format(Resources.Dashboard_siteDetails, item.Label);
                }

                if (item.Id == 0)
                    return Resources.Dashboard_otherGroups;
                return string.Format(Resources.Dashboard_groupDetails, item.Label);
            }

            // Any value that is not a MyTreeMapItem, including null, yields a null header.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
