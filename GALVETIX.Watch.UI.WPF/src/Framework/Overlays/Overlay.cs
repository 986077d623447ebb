/*
 * Attached properties that show and hide an overlay on an element. AdornerProvider supplies the
 * adorner, and IsVisible switches it. A change to IsVisible calls UpdateAdorner, which needs a
 * provider already attached. When true, it adds the provider's adorner to the layer found from the
 * provider's related element. When false, it removes the adorner, disposes the provider and clears
 * the attached provider, so a new provider must be set before the overlay is shown again. With no
 * adorner layer yet, the update is retried on Loaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;

namespace GALVETIX.Watch.UI.WPF.Framework.Overlays {

    public class Overlay {
        public static readonly DependencyProperty AdornerProviderProperty =
            DependencyProperty.RegisterAttached("AdornerProvider", typeof(IAdornerProvider), typeof(Overlay), new PropertyMetadata(null, OnAdornerProviderChanged));
        public static void SetAdornerProvider(DependencyObject obj, IAdornerProvider value) {
            obj.SetValue(AdornerProviderProperty, value);
        }
        public static IAdornerProvider GetAdornerProvider(DependencyObject obj) {
            return (IAdornerProvider)obj.GetValue(AdornerProviderProperty);
        }
        /// <summary>
        /// The callback is empty, so attaching a provider alone shows nothing until IsVisible
        /// changes.
        /// </summary>
        private static void OnAdornerProviderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
        }

        public static readonly DependencyProperty IsVisibleProperty =
            DependencyProperty.RegisterAttached("IsVisible", typeof(bool), typeof(Overlay), new PropertyMetadata(false, OnIsVisibleChanged));
        public static void SetIsVisible(DependencyObject obj, bool value) {
            obj.SetValue(IsVisibleProperty, value);
        }
        public static bool GetIsVisible(DependencyObject obj) {
            return (bool)obj.GetValue(IsVisibleProperty);
        }
        private static void OnIsVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            UpdateAdorner(d as UIElement, (bool)e.NewValue, null);
        }
        private static void UpdateAdorner(UIElement adorned) {
            UpdateAdorner(adorned, GetIsVisible(adorned), null);
        }
        private static void UpdateAdorner(UIElement adorned, bool isVisible, ControlTemplate controlTemplate) {
            var provider = GetAdornerProvider(adorned);
            if (provider == null) {
                // Also thrown when IsVisible changes after a hide has cleared the provider.
                throw new System.InvalidOperationException("No adorner provider assotiated with " + adorned);
            }

            // There is no adorner layer before the element is loaded. The update is then retried
            // when the element is next loaded, with the IsVisible value current at that time.
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(provider.AdornerLayerRelatedElement);
            if (layer == null) {
                if (provider.AdornerLayerRelatedElement is FrameworkElement element) {
                    RoutedEventHandler onLoaded = null;
                    onLoaded = (s, a) => {
                        // The handler removes itself first, so it runs at most once. It skips the
                        // update if the provider was cleared while waiting.
                        element.Loaded -= onLoaded;
                        if (GetAdornerProvider(adorned) != null) {
                            UpdateAdorner(adorned);
                        }
                    };
                    element.Loaded += onLoaded;
                }
                return;
            }

            if (!isVisible) {
                // An adorner that was never created is not in the layer. In that case the provider
                // is detached without being disposed.
                if (provider.IsAdornerCreated) {
                    layer.Remove(provider.Adorner);
                    provider.Dispose();
                }

                SetAdornerProvider(adorned, null);
                return;
            }

            layer.Add(provider.Adorner);
            SetAdornerProvider(adorned, provider);
        }
    }
}
