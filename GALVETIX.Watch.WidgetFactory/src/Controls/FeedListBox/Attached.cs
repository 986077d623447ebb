/*
 * Defines an attached ViewType property that any element can carry to hold a PulseGraph.View
 * value, defaulting to XSMessages.
 */
using System.Windows;
using GALVETIX.Watch.Charts.PulseGraph2;

namespace GALVETIX.Watch.WidgetFactory.Controls.FeedListBox {
	public static class Attached {
		/// <summary>
		/// The default in the metadata applies wherever the property is unset, so GetViewType never
		/// needs a null check.
		/// </summary>
		public static readonly DependencyProperty ViewTypeProperty = DependencyProperty.RegisterAttached(
			"ViewType", typeof(PulseGraph.View), typeof(Attached), new PropertyMetadata(PulseGraph.View.XSMessages));
		public static PulseGraph.View GetViewType(DependencyObject obj) {
			return (PulseGraph.View)obj.GetValue(ViewTypeProperty);
		}
		public static void SetViewType(DependencyObject obj, PulseGraph.View value) {
			obj.SetValue(ViewTypeProperty, value);
		}
	}
}
