/*
 * Maps a message feed to the PulseGraph.State its graph shows. Only values[0] is read, and the
 * checks run in a fixed priority. An inactive feed is Error whatever its licence, an active
 * unlicensed feed is AcceptLicense, and a licensed control channel is Flap. Every other feed is
 * Normal, and without a feed the result is default(PulseGraph.State).
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using GALVETIX.Watch.Charts.PulseGraph2;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.UI.WPF.Network.Services.Messaging;

namespace GALVETIX.Watch.WidgetFactory.Controls.FeedListBox
{
    public class MessageFeed2GraphStateConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Returned unchanged when values is empty or values[0] is not an
            // IMessageFeed<LogRecord>.
            PulseGraph.State state = default(PulseGraph.State);

            if (values.Length > 0)
            {
                var feed = values[0] as IMessageFeed<LogRecord>;
                if (feed != null)
                {
                    if (!feed.State.IsActive)
                        state = PulseGraph.State.Error;
                    else if (!feed.State.IsLicensed)
                        state = PulseGraph.State.AcceptLicense;
                    else if (feed.IsControlChannel)
                        state = PulseGraph.State.Flap;
                    else
                        state = PulseGraph.State.Normal;
                }
            }

            return state;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
