/*
 * Removes a visual child from its parent, and links a TimeBarControl to a DevExpress chart through
 * attached properties. RemoveChild checks which kind of container the parent is and clears the
 * child from the matching slot. TimeBar registers two attached properties. Setting Control on a
 * ChartControl triggers ControlChanged, which gives the TimeBarControl that chart. The remaining
 * static helpers find the item container a Selector or ListBox generated for an item, by element,
 * by item or by selected index.
 */
using DevExpress.Xpf.Charts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.TimeBar
{
    public static class RemoveChildHelper
    {
        /// <summary>
        /// Removes the child visual element from whatever panel element it belongs,
        /// regardless of the panel type. If successfull, this element will no longer
        /// have a visual parent. Has no effect otherwise.
        /// </summary>
        /// <param name="parent">The parent visual element</param>
        /// <param name="child">The child visual element which will be removed</param>
        public static void RemoveChild(
            this DependencyObject parent, UIElement child)
        {
            // Parent kinds are tried in order: Panel, Decorator, ContentPresenter, ContentControl.
            // The first match returns even if the child was not found there, and any other kind of
            // parent is left unchanged.
            var panel = parent as Panel;
            if (panel != null)
            {
                panel.Children.Remove(child);
                return;
            }

            var decorator = parent as Decorator;
            if (decorator != null)
            {
                // The single child slot is cleared only when it holds this exact element, so
                // another element in that slot is never removed.
                if (decorator.Child == child)
                {
                    decorator.Child = null;
                }
                return;
            }

            var contentPresenter = parent as ContentPresenter;
            if (contentPresenter != null)
            {
                if (contentPresenter.Content == child)
                {
                    contentPresenter.Content = null;
                }
                return;
            }

            var contentControl = parent as ContentControl;
            if (contentControl != null)
            {
                if (contentControl.Content == child)
                {
                    contentControl.Content = null;
                }
                return;
            }
        }
    }

    public class TimeBar
    {
        /// <summary>
        /// Plain storage for a FrameworkElement on any object; it has no change callback.
        /// </summary>
        public static readonly DependencyProperty TimeBarProperty =
            DependencyProperty.RegisterAttached("TimeBar", typeof(FrameworkElement), typeof(TimeBar));

        public static FrameworkElement GetTimeBar(DependencyObject obj)
        {
            return (FrameworkElement)obj.GetValue(TimeBarProperty);
        }

        public static void SetTimeBar(DependencyObject obj, FrameworkElement value)
        {
            obj.SetValue(TimeBarProperty, value);
        }

        /// <summary>
        /// The change callback is what connects the control to the element it is set on.
        /// </summary>
        public static readonly DependencyProperty ControlProperty =
            DependencyProperty.RegisterAttached("Control", typeof(TimeBarControl), typeof(TimeBar), 
            new PropertyMetadata(ControlChanged));

        private static void ControlChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Targets that are not ChartControl are ignored; the value is still stored on them,
            // but no link is made.
            ChartControl chart = d as ChartControl;
            if (chart == null)
                return;
            // The new TimeBarControl gets the chart it was attached to.
            TimeBarControl control = (TimeBarControl)e.NewValue;
            control.Chart = chart;
        }

        public static TimeBarControl GetControl(UIElement target)
        {
            return (TimeBarControl)target.GetValue(ControlProperty);
        }

        public static void SetControl(UIElement target, ControlTemplate value)
        {
            target.SetValue(ControlProperty, value);
        }
        static void control_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        static void itemsPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

        static UIElement FindItemContainer(Selector selector, object item)
        {
            // Items that are themselves elements are resolved by ContainerFromElement, which walks
            // up from the element to its container; plain data items go through the generator's
            // item-to-container map.
            DependencyObject d1 = item as DependencyObject;
            if (d1 != null)
                return (UIElement)selector.ContainerFromElement(d1);
            return (UIElement)selector.ItemContainerGenerator.ContainerFromItem(item);
        }

        static UIElement GetSelectedItemContainer(Selector selector)
        {
            // The selector must be a ListBox or the cast throws; the container is looked up by the
            // selected index.
            return (UIElement)selector.ItemContainerGenerator.ContainerFromIndex(((ListBox)selector).SelectedIndex);
        }

        static UIElement GetItemContainer(Selector selector, object item)
        {
            // The item's position in Items picks the container; the result is null when no
            // container has been generated for that index.
            int index = ((ListBox)selector).Items.IndexOf(item);
            return (UIElement)selector.ItemContainerGenerator.ContainerFromIndex(index);
        }

        public static void InvalidateSelection(XYDiagram2D diagram)
        {
            // Posts an action at Input priority to the diagram's dispatcher and returns without
            // waiting, so the action runs after pending work of higher priority such as layout and
            // rendering.
            diagram.Dispatcher.BeginInvoke(DispatcherPriority.Input, (Action)(() => { }));
        }
    }
}
