using System.Windows;
using System.Windows.Controls;

namespace GALVETIX.Watch.WidgetFactory.Controls
{
    /// <summary>
    /// A control with a menu popup. Opening and closing the popup (IsOpen) raise the bubbling
    /// PopupOpen and PopupClose events, so a widget up the tree can fill PopupContent and empty
    /// it again.
    /// </summary>
    public class AdornedMenuControl : ContentControl
    {
        public static readonly RoutedEvent PopupOpenEvent = EventManager.RegisterRoutedEvent("PopupOpen", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AdornedMenuControl));
        public static readonly RoutedEvent PopupCloseEvent = EventManager.RegisterRoutedEvent("PopupClose", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AdornedMenuControl));
        public static readonly DependencyProperty PopupContentProperty = DependencyProperty.Register("PopupContent", typeof(object), typeof(AdornedMenuControl), new PropertyMetadata(null));
        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register("IsOpen", typeof(bool), typeof(AdornedMenuControl), new PropertyMetadata(false, OnIsOpenChanged));

        public object PopupContent
        {
            get { return GetValue(PopupContentProperty); }
            set { SetValue(PopupContentProperty, value); }
        }

        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        private static void OnIsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((AdornedMenuControl)d).RaiseEvent(new RoutedEventArgs((bool)e.NewValue ? PopupOpenEvent : PopupCloseEvent));
        }
    }
}
