using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using GALVETIX.Watch.UI.WPF.Auxillary;

namespace GALVETIX.Watch.WidgetFactory.Controls.FeedListBox.SelectionAnimation
{
    /// <summary>
    /// Provides the animation for the selection of ListBox items.
    /// </summary>
    public class SelectionAnimator
    {
        /// <summary>
        /// Identifies the SelectionAnimator.SelectionCursor attached DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty SelectionCursorProperty =
            DependencyProperty.RegisterAttached("SelectionCursor", typeof(FrameworkElement), typeof(SelectionAnimator));
        /// <summary>
        /// Get the <see cref="FrameworkElement"/> that represents the selection cursor.
        /// </summary>
        public static FrameworkElement GetSelectionCursor(DependencyObject obj)
        {
            return (FrameworkElement)obj.GetValue(SelectionCursorProperty);
        }
        /// <summary>
        /// Sets the <see cref="FrameworkElement"/> that represents the selection cursor.
        /// </summary>
        public static void SetSelectionCursor(DependencyObject obj, FrameworkElement value)
        {
            obj.SetValue(SelectionCursorProperty, value);
        }

        /// <summary>
        /// Identifies the SelectionAnimator.Template attached DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty TemplateProperty =
            DependencyProperty.RegisterAttached("Template", typeof(ControlTemplate), typeof(SelectionAnimator), new PropertyMetadata(TemplateChanged));
        /// <summary>
        /// Gets the template for the selection.
        /// </summary>
        public static ControlTemplate GetTemplate(UIElement target)
        {
            return (ControlTemplate)target.GetValue(TemplateProperty);
        }
        /// <summary>
        /// Sets the template for the selection.
        /// </summary>
        public static void SetTemplate(UIElement target, ControlTemplate value)
        {
            target.SetValue(TemplateProperty, value);
        }
        /// <summary>
        /// Delegates to the UpdateAdorner static method.
        /// </summary>
        private static void TemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Attach to all the event typically used to trigger the adorner creation
            // and also trigger the initial UpdateAdorner.
            Selector selector = d as Selector;
            // The template is attached to the selector itself; on any other element the property
            // is stored but has no effect.
            if (selector == null) return;

            // There is 3 events typically fired that can cause us to needed to update the
            // adorner. Unfortunately, none of them are clear enough to think that it will always
            // be fired. So, multiple access seems like the safest way.
            // Specifically, we are using:
            //  - up on the visual tree until loaded (UpdateAdorner).
            //  - SelectionChanged to update based on new selection.
            //  - ItemsSourceListenenerChanged to update based on new set of items.
            selector.SelectionChanged -= control_SelectionChanged;
            // Removing the handler before adding it keeps a single subscription when the template
            // is set more than once.
            selector.SelectionChanged += control_SelectionChanged;

            // Binding the selector's own ItemsSource into a private attached property is the way
            // to get notified when ItemsSource is replaced, since ItemsSource has no change event
            // of its own.
            var binding = new Binding();
            binding.Source = d;
            binding.Path = new PropertyPath(ItemsControl.ItemsSourceProperty);
            BindingOperations.ClearBinding(selector, ItemsSourceListenerProperty);
            selector.SetBinding(ItemsSourceListenerProperty, binding);

            // Deferred to Loaded priority so the items panel and scroll viewer exist in the visual
            // tree before they are searched for.
            System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                {
                    var panel = findChildPanel(selector);
                    if (panel != null)
                    {
                        // A null template means nothing is wired up here, so panel and scroll
                        // handlers stay attached from any earlier non-null template.
                        var template = (ControlTemplate)e.NewValue;
                        if (template != null)
                        {
                            SelectionAnimator.UpdateAdorner((FrameworkElement)selector, template);

                            // Detach then attach so repeated template changes do not stack size
                            // handlers on the same panel.
                            panel.SizeChanged -= itemsPanel_SizeChanged;
                            panel.SizeChanged += itemsPanel_SizeChanged;

                            // If there is a scroller attached to the list box,
                            // we need to updated the cursor position when scrolling.
                            var scroller = Common.WPF.Helpers.VisualHelper.FindAncestor<ScrollViewer>(panel);
                            if (scroller != null)
                            {
                                scroller.ScrollChanged -= scroller_ScrollChanged;
                                scroller.ScrollChanged += scroller_ScrollChanged;
                            }
                        }
                    }
                }), System.Windows.Threading.DispatcherPriority.Loaded);
        }

        /// <summary>
        /// Identifies the SelectionAnimator.InternalAdorner attached DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty InternalAdornerProperty =
            DependencyProperty.RegisterAttached("InternalAdorner", typeof(ControlAdorner), typeof(SelectionAnimator));
        /// <summary>
        /// Gets the <see cref="ControlAdorner"/> used for the selection.
        /// </summary>
        public static ControlAdorner GetInternalAdorner(DependencyObject target)
        {
            return (ControlAdorner)target.GetValue(InternalAdornerProperty);
        }
        /// <summary>
        /// Sets the <see cref="ControlAdorner"/> used for the selection.
        /// </summary>
        public static void SetInternalAdorner(DependencyObject target, ControlAdorner value)
        {
            target.SetValue(InternalAdornerProperty, value);
        }
        /// <summary>
        /// Creates, updates or removes the <see cref="ControlAdorner"/> that hosts
        /// the selection template of the adorned element.
        /// </summary>
        private static void UpdateAdorner(FrameworkElement adorned)
        {
            UpdateAdorner(adorned, GetTemplate(adorned));
        }
        private static void UpdateAdorner(FrameworkElement adorned, ControlTemplate controlTemplate)
        {
            // The adorner layer is null until the element is in a visual tree under an
            // AdornerDecorator.
            AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(adorned);

            if (adornerLayer == null)
            {
                // The adorned element is not yet realized or in the visual tree.
                if (!adorned.IsLoaded)
                {
                    // Add a Loaded event hook and re-create the adorner then.
                    RoutedEventHandler loaded = null;
                    // The handler removes itself after the first Loaded so a reload does not
                    // create the adorner twice.
                    loaded = (s, args) =>
                    {
                        var element = (FrameworkElement)s;
                        UpdateAdorner(adorned);
                        element.Loaded -= loaded;
                    };

                    adorned.Loaded += loaded;
                }
                // If the element is already loaded but has no adorner layer, nothing is retried.
                return;
            }

            ControlAdorner controlAdorner = GetInternalAdorner(adorned);

            if (controlAdorner == null)
            {
                if (controlTemplate != null)
                {
                    // No adorner, need to create.
                    controlAdorner = new ControlAdorner(adorned)
                    {
                        Child = new Control() { Template = controlTemplate, Focusable = false }
                    };

                    // The template must be applied before FindName can locate PART_Cursor below.
                    controlAdorner.Child.ApplyTemplate();

                    adornerLayer.Add(controlAdorner);
                    SetInternalAdorner(adorned, controlAdorner);

                    // Note that GetTemplatedChild only works once the template has been applied for our brittle WPF friend.
                    var cursor = controlAdorner.Child.Template.FindName("PART_Cursor", controlAdorner.Child) as FrameworkElement;
                    SetSelectionCursor(adorned, cursor);

                    var selector = adorned as Selector;
                    if (selector != null)
                    {
                        // Places the cursor on the current selection right after creation instead
                        // of waiting for the next selection change.
                        InvalidateSelection(selector);
                    }
                }
            }
            else
            {
                if (controlTemplate != null)
                {
                    // Swapping the template keeps the existing adorner but the stored cursor still
                    // points at the element from the old template.
                    controlAdorner.Child.Template = controlTemplate;
                }
                else
                {
                    // Clearing the child before removing the adorner drops the template's visuals
                    // together with the adorner.
                    controlAdorner.Child = null;
                    adornerLayer.Remove(controlAdorner);
                    SetInternalAdorner(adorned, null);
                }

            }

        }

        /// <summary>
        /// Clears the focus when the selection is empty
        /// and sets the position when the selection is initialized.
        /// Otherwise, animates the position of the selection cursor.
        /// </summary>
        private static void control_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var control = sender as Selector;
            var selectionCursor = GetSelectionCursor(control);

            if (selectionCursor == null)
                return;

            // One added and none removed means a selection appeared from nothing, so the cursor is
            // snapped without animation.
            if (e.AddedItems.Count == 1 && e.RemovedItems.Count == 0)
            {
                // The FIRST selection.
                InvalidateSelection(control);
            }

            // if the selection is now empty, clear the focus.
            if (e.AddedItems.Count == 0 && e.RemovedItems.Count == 1)
            {
                selectionCursor.Visibility = Visibility.Hidden;
                return;
            }

            selectionCursor.Visibility = Visibility.Visible;

            // NaN marks "no previous position"; it stays NaN when nothing was removed or the
            // removed item has no realised container.
            Point? fromPosition = new Nullable<Point>(new Point(Double.NaN, Double.NaN));

            if (e.RemovedItems.Count > 0)
            {
                var removedContainer = FindItemContainer(control, e.RemovedItems[0]);
                if (removedContainer != null)
                    fromPosition = removedContainer.TranslatePoint(new Point(0, 0), control);
            }

            // With virtualization the selected item may have no container yet; the cursor is then
            // left where it is.
            var container = FindItemContainer(control, control.SelectedItem);
            if (container == null)
                return;

            Point toPosition = container.TranslatePoint(new Point(0, 0), control);

            // Animate only when moving from a previous selection.
            if (!Double.IsNaN(fromPosition.Value.X) && !Double.IsNaN(fromPosition.Value.Y))
            {
                // Size is only copied when animating from a previous selection; the first
                // selection gets its size from InvalidateSelection.
                selectionCursor.Width = container.RenderSize.Width;
                selectionCursor.Height = container.RenderSize.Height;

                // Skips the animation when the cursor would not move, for example when the item is
                // re-selected in place.
                if (fromPosition != toPosition)
                    AnimationFactory.Build(fromPosition.Value, toPosition, TimeSpan.FromMilliseconds(200), selectionCursor).Begin();
            }
        }

        /// <summary>
        /// Invokes the cursor position updates.
        /// </summary>
        private static void scroller_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            Selector control = null;
            try
            {
                // The sender is expected to be a ScrollViewer whose content's templated parent is
                // the selector; any other shape fails the cast and is silently ignored.
                control = ((FrameworkElement)((ContentControl)sender).Content).TemplatedParent as Selector;
            }
            catch (Exception)
            { }


            if (control != null)
            {
                var selectionCursor = GetSelectionCursor(control);
                if (selectionCursor == null) return;

                var container = FindItemContainer(control, control.SelectedItem);
                if (container == null) return;

                Point position = container.TranslatePoint(new Point(0, 0), control);
                // TimeSpan.Zero makes the cursor jump so it tracks scrolling without lag.
                var animation = AnimationFactory.RelativeAnimation(position, TimeSpan.Zero, selectionCursor);
                animation.Begin();
            }
        }
        /// <summary>
        /// Invokes the update of the selection position and size.
        /// </summary>
        private static void itemsPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var panel = sender as Panel;

            if (panel == null)
                return;

            // Only the panel generating the item containers is handled; other panels of these
            // types are ignored.
            if (panel.IsItemsHost)
            {
                var selector = Common.WPF.Helpers.VisualHelper.FindAncestor<Selector>(panel);
                if (selector != null)
                {
                    var container = FindItemContainer(selector, selector.SelectedItem);
                    if (container == null) return;

                    var selectionCursor = GetSelectionCursor(selector);
                    if (selectionCursor == null) return;

                    // Resized panels reflow their items, so both size and position are taken again
                    // from the selected container.
                    selectionCursor.Width = container.RenderSize.Width;
                    selectionCursor.Height = container.RenderSize.Height;

                    var animation = AnimationFactory.RelativeAnimation(container.TranslatePoint(new Point(0, 0), selector), TimeSpan.Zero, selectionCursor);
                    animation.Begin();
                }
            }
        }

        /// <summary>
        /// Follows the ItemsSource of the selector.
        /// </summary>
        private static readonly DependencyProperty ItemsSourceListenerProperty =
            DependencyProperty.RegisterAttached("ItemsSourceListener", typeof(object), typeof(SelectionAnimator), new FrameworkPropertyMetadata(null, onItemsSourceListenerChanged));
        /// <summary>
        /// Re-evaluates the cursor position if the items collection changes.
        /// </summary>
        private static void onItemsSourceListenerChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var selector = obj as Selector;

            if (selector == null)
                return;

            var notif = e.NewValue as INotifyCollectionChanged;
            if (notif != null)
            {
                // A new lambda is subscribed on each ItemsSource change and never removed, so
                // earlier collections keep invalidating this selector.
                notif.CollectionChanged += (a, b) => InvalidateSelection(selector);
            }
        }

        /// <summary>
        /// Finds the UIElement that represents the specified item.
        /// </summary>
        private static UIElement FindItemContainer(Selector selector, object item)
        {
            // When items are themselves UI elements they act as their own containers, so the
            // generator lookup would not find them.
            var element = item as DependencyObject;

            if (element != null)
                return (UIElement)selector.ContainerFromElement(element);
            else
                return (UIElement)selector.ItemContainerGenerator.ContainerFromItem(item);
        }
        private static UIElement GetSelectedItemContainer(Selector selector)
        {
            return (UIElement)selector.ItemContainerGenerator.ContainerFromIndex(((ListBox)selector).SelectedIndex);
        }
        private static UIElement GetItemContainer(Selector selector, object item)
        {
            return (UIElement)selector.ItemContainerGenerator.ContainerFromIndex(((ListBox)selector).Items.IndexOf(item));
        }

        /// <summary>
        /// Invalidate the cursor position based on the SelectedItem.
        /// </summary>
        public static void InvalidateSelection(Selector selector)
        {
            // Start the animation once the container is rendered.
            selector.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new Action(() =>
             {
                 var container = FindItemContainer(selector, selector.SelectedItem);
                 if (container == null)
                     return;

                 var selectionCursor = GetSelectionCursor(selector);

                 if (selectionCursor != null)
                 {
                     var position = container.TranslatePoint(new Point(0, 0), selector);
                     // From and to are equal, so this just places the cursor at the container with
                     // no visible motion.
                     var animation = AnimationFactory.GetAnimation(position, position, TimeSpan.Zero, selectionCursor);
                     animation.Begin();

                     selectionCursor.Width = container.RenderSize.Width;
                     selectionCursor.Height = container.RenderSize.Height;

                     AnimationFactory.SizeAnimation(container.RenderSize, TimeSpan.Zero, selectionCursor);
                 }
             }));
        }


        /// <summary>
        /// Find the panel of the ListBox.
        /// </summary>
        /// <param name="parent">Parent visual.</param>
        /// <returns>The first AspectUniformPanel, VirtualizingStackPanel, WrapPanel, UniformGrid or StackPanel found. Null if no one is found.</returns>
        private static Panel findChildPanel(Visual parent)
        {
            Panel panel = null;
            // The order decides which panel wins when several kinds are nested; the first type
            // found is taken as the items host.
            panel = Common.WPF.Helpers.VisualHelper.FindChild<AspectUniformPanel>(parent);
            if (panel == null)
                panel = Common.WPF.Helpers.VisualHelper.FindChild<VirtualizingStackPanel>(parent);
            if (panel == null)
                panel = Common.WPF.Helpers.VisualHelper.FindChild<WrapPanel>(parent);
            if (panel == null)
                panel = Common.WPF.Helpers.VisualHelper.FindChild<UniformGrid>(parent);
            if (panel == null)
                panel = Common.WPF.Helpers.VisualHelper.FindChild<StackPanel>(parent);
            return panel;
        }
    }
}
