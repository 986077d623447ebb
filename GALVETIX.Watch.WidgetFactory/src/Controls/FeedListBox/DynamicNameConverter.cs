/*
 * Converts a PulseGraph into a display name taken from the owner of its message feed. ProvideValue
 * returns the converter itself, so it can be used inline in XAML.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

using GALVETIX.Watch.Charts.PulseGraph2;
using GALVETIX.Shared;
using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
using System.Windows;
using System.Windows.Controls;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Services.Messaging;
using GALVETIX.Watch.Objects;



namespace GALVETIX.Watch.WidgetFactory.Controls.FeedListBox {
	public class DynamicNameConverter: MarkupExtension, IValueConverter {
		public override Object ProvideValue(IServiceProvider serviceProvider) {
			return this;
		}
		public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture) {
			if (value is PulseGraph graph) {
				if (graph.DataContext is IMessageFeed<LogRecord> feed) {
					if (feed.Owner is RepeaterSlotObj slot) {
						// This relies on enum order: every view at or above XLMessages prefixes
						// the peer name, giving "PeerName\StateName".
						if (graph.ViewType >= PulseGraph.View.XLMessages) {
							return slot.PeerName + "\\" + slot.State.Name;
						}
						return slot.State.Name;
					}
					return feed.Owner.State.Name;
				}
			}
			// Returned when the value is not a PulseGraph or its DataContext is not an
			// IMessageFeed<LogRecord>.
			return "Invalid value";
		}
		public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture) {
			// No reverse mapping exists, so the value is passed back unchanged.
			return value;
		}
	}
}
