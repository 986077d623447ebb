/*
 * Shows a message feed under a sorting name built from where its owner sits in the tree. Convert
 * collects the Data of each node returned by EnumNodeAndParents for the owner's node and passes
 * them to MonitoringObject.GetSortingName. Any value that is not an IMessageFeed<LogRecord>,
 * including null, is returned unchanged.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;
using GALVETIX.Tree.Model;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.WidgetFactory.Properties;
using GALVETIX.Watch.UI.WPF.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Services.Messaging;

namespace GALVETIX.Watch.WidgetFactory.Controls.FeedListBox
{
    public class FullNameConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Returning the instance lets XAML use the converter directly as a markup extension.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var feed = value as IMessageFeed<LogRecord>;
            if (feed != null)
            {
                // The Select projection is deferred, so the Data values are read only when
                // GetSortingName enumerates them.
                var sortingNames = feed.Owner.GetNode().EnumNodeAndParents().Select(x => x.Data);
                return MonitoringObject.GetSortingName(sortingNames);
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
