/*
 * Attached Template property that overlays a non-focusable Control built from a ControlTemplate in
 * the element's adorner layer. A change to Template is queued on the dispatcher at Loaded
 * priority. UpdateAdorner then creates, retemplates or removes a ControlAdorner, and remembers it
 * per element in the InternalAdorner attached property. If no adorner layer exists yet, it waits
 * for the element's next Loaded event and applies whatever Template holds at that time.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;

namespace GALVETIX.Watch.UI.WPF.Auxillary
{
    public class TemplatedAdorner
    {
        public static readonly DependencyProperty TemplateProperty =
            DependencyProperty.RegisterAttached(
                "Template", typeof(ControlTemplate),
                typeof(TemplatedAdorner),
                new PropertyMetadata(TemplateChanged));

        public static ControlTemplate GetTemplate(UIElement target)
        {
            return (ControlTemplate)target.GetValue(TemplateProperty);
        }

        public static void SetTemplate(UIElement target, ControlTemplate value)
        {
            target.SetValue(TemplateProperty, value);
        }

        static void TemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UIElement element = d as UIElement;
            if (element == null) return;

            // The update runs later at Loaded priority, after pending layout, when an adorner
            // layer is more likely to be found.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
            {
                UpdateAdorner(element, e.NewValue as ControlTemplate);
            }), DispatcherPriority.Loaded);
        }

        /// <summary>
        /// Holds the adorner created for an element, so later Template changes reuse or remove it
        /// instead of stacking new ones.
        /// </summary>
        public static readonly DependencyProperty InternalAdornerProperty =
            DependencyProperty.RegisterAttached(
                "InternalAdorner", typeof(ControlAdorner),
                typeof(TemplatedAdorner));

        public static ControlAdorner GetInternalAdorner(DependencyObject target)
        {
            return (ControlAdorner)target.GetValue(InternalAdornerProperty);
        }

        public static void SetInternalAdorner(DependencyObject target, ControlAdorner value)
        {
            target.SetValue(InternalAdornerProperty, value);
        }

        static void UpdateAdorner(UIElement adorned)
        {
            UpdateAdorner(adorned, GetTemplate(adorned));
        }

        static void UpdateAdorner(UIElement adorned, ControlTemplate controlTemplate)
        {
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(adorned);

            // No adorner layer yet: retry when the element is next loaded, using the current
            // Template value, which may have changed meanwhile.
            if (layer == null)
            {
                FrameworkElement frameworkElement = adorned as FrameworkElement;
                if (frameworkElement != null)
                {
                    RoutedEventHandler onLoaded = null;
                    // The handler removes itself first, so it runs once for each failed lookup.
                    onLoaded = (s, a) =>
                    {
                        frameworkElement.Loaded -= onLoaded;
                        UpdateAdorner(adorned);
                    };
                    frameworkElement.Loaded += onLoaded;
                }

                return;
            }

            ControlAdorner adorner = GetInternalAdorner(adorned);

            if (adorner == null)
            {
                // With no existing adorner, a null template has nothing to show, so nothing is
                // created.
                if (controlTemplate != null)
                {
                    adorner = new ControlAdorner(adorned)
                    {
                        Child = new Control { Template = controlTemplate, Focusable = false }
                    };
                    // The adorner sits in the adorner layer, not under the element, so the
                    // element's DataContext is copied onto the child here.
                    adorner.Child.DataContext = adorned.GetValue(FrameworkElement.DataContextProperty);
                    adorner.Child.ApplyTemplate();
                    layer.Add(adorner);
                    SetInternalAdorner(adorned, adorner);
                }
                return;
            }

            // An existing adorner is retemplated in place. A null template detaches its child,
            // removes it from the layer and clears the stored reference, so a later template
            // starts fresh.
            if (controlTemplate != null)
            {
                adorner.Child.Template = controlTemplate;
             }
            else
            {
                adorner.Child = null;
                layer.Remove(adorner);
                SetInternalAdorner(adorned, null);
            }

        }
    }
}
