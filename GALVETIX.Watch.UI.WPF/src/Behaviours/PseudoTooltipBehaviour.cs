/*
 * Shows a Popup as a delayed tooltip for a FrameworkElement. Entering or moving over the element
 * restarts a one-shot open timer. When the timer fires, the popup opens bound to the element's
 * DataContext, provided the pointer has not moved, some application window is active, and no
 * descendant under the pointer has its own ToolTip. Leaving the element starts a close timer,
 * which closes the popup only if the pointer is not over it.
 */
using GALVETIX.Common.WPF.Helpers;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Threading;

namespace GALVETIX.Watch.UI.WPF.Behaviours
{
    public class PseudoTooltipBehaviour : Behavior<FrameworkElement>
    {
        /// <summary>
        /// Setting true adds a behavior only if the element has none, and setting false removes the
        /// first one found, so toggling never stacks duplicates. The callback acts only on
        /// UIElement targets, so assigning IsEnabled on a behavior instance just stores the value.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty
            = DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(PseudoTooltipBehaviour),
                new PropertyMetadata(false, (o, args) =>
                {
                    if (o is UIElement uiElement)
                    {
                        var behaviors = Interaction.GetBehaviors(uiElement);
                        var existingBehavior =
                            behaviors
                                .OfType<PseudoTooltipBehaviour>().FirstOrDefault();

                        if (!(bool)args.NewValue && existingBehavior != null)
                        {
                            behaviors.Remove(existingBehavior);
                        }
                        else
                        {
                            if ((bool)args.NewValue && existingBehavior == null)
                            {
                                behaviors.Add(new PseudoTooltipBehaviour());
                            }
                        }
                    }
                }));

        /// <summary>
        /// This is registered as an ordinary property, but ElementOnMouseMove also reads it from
        /// the hovered element, so the popup can be set either on the behavior or on the element.
        /// </summary>
        public static readonly DependencyProperty PopupContentProperty
            = DependencyProperty.Register("PopupContent", typeof(Popup), typeof(PseudoTooltipBehaviour),
                new PropertyMetadata());

        /// <summary>
        /// Defaults to 1000 ms: the pointer must rest this long before the popup opens. The value
        /// is read each time the open timer restarts.
        /// </summary>
        public static readonly DependencyProperty OpenDelayMsProperty
            = DependencyProperty.Register("OpenDelayMs", typeof(int), typeof(PseudoTooltipBehaviour),
                new PropertyMetadata(1000));

        /// <summary>
        /// Defaults to 100 ms. It is read only when the close timer is first created, so later
        /// changes do not reach an existing timer.
        /// </summary>
        public static readonly DependencyProperty CloseDelayMsProperty
            = DependencyProperty.Register("CloseDelayMs", typeof(int), typeof(PseudoTooltipBehaviour),
                new PropertyMetadata(100));

        private DispatcherTimer m_toolTipOpenTimer;

        private DispatcherTimer m_toolTipCloseTimer;

        /// <summary>
        /// Last pointer position in screen coordinates. It is used to ignore move events with no
        /// real motion and to check at tick time that the pointer stayed still.
        /// </summary>
        private Point? m_lastMousePoint = null;

        public bool IsEnabled
        {
            get => (bool)GetValue(IsEnabledProperty);
            set => SetValue(IsEnabledProperty,value);
        }

        public Popup PopupContent
        {
            get => (Popup)GetValue(PopupContentProperty);
            set => SetValue(PopupContentProperty, value);
        }

        public int OpenDelayMs
        {
            get => (int)GetValue(OpenDelayMsProperty);
            set => SetValue(OpenDelayMsProperty, value);
        }

        public int CloseDelayMs
        {
            get => (int)GetValue(CloseDelayMsProperty);
            set => SetValue(CloseDelayMsProperty, value);
        }


        protected override void OnAttached()
        {
            // Removing before adding keeps a single subscription if the behavior is attached
            // again. MouseEnter shares the move handler, so a pointer that enters and then stays
            // still still starts the timer.
            AssociatedObject.MouseEnter -= ElementOnMouseMove;
            AssociatedObject.MouseEnter += ElementOnMouseMove;
            AssociatedObject.MouseMove -= ElementOnMouseMove;
            AssociatedObject.MouseMove += ElementOnMouseMove;
            AssociatedObject.MouseLeave -= ElementOnMouseLeave;
            AssociatedObject.MouseLeave += ElementOnMouseLeave;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.MouseEnter -= ElementOnMouseMove;
            AssociatedObject.MouseMove -= ElementOnMouseMove;
            AssociatedObject.MouseLeave -= ElementOnMouseLeave;
            m_toolTipOpenTimer?.Stop();
            if (PopupContent != null)
            {
                PopupContent.MouseLeave -= ElementOnMouseLeave;
            }
        }

        private void ElementOnMouseMove(object sender, MouseEventArgs e)
        {
            if (PopupContent == null)
            {
                var element = sender as FrameworkElement;
                PopupContent = (Popup) element?.GetValue(PopupContentProperty);
            }

            // While the popup is open, moving over the element cancels a pending close, so going
            // from the popup back to the element keeps it open.
            if (PopupContent == null || PopupContent.IsOpen)
            {
                m_toolTipCloseTimer?.Stop();
                return;
            }

            Point screenpoint = AssociatedObject.PointToScreen(Mouse.GetPosition(AssociatedObject));

            if (screenpoint == m_lastMousePoint)
            {
                return;
            }

            m_lastMousePoint = screenpoint;

            if (m_toolTipOpenTimer == null)
            {
                m_toolTipOpenTimer = new DispatcherTimer();
                m_toolTipOpenTimer.Tick += ToolTipOpenTimerOnTick;
            }

            // Restarting on every move means the popup opens OpenDelayMs after the last movement,
            // not after the first.
            m_toolTipOpenTimer.Stop();
            m_toolTipOpenTimer.Interval = TimeSpan.FromMilliseconds(OpenDelayMs);
            m_toolTipOpenTimer.Start();
        }
        
        private void ToolTipOpenTimerOnTick(object sender, EventArgs e)
        {
            m_toolTipOpenTimer.Stop();

            var currentPointOfMouse = AssociatedObject.PointToScreen(Mouse.GetPosition(AssociatedObject));
            // Any movement since the last recorded point cancels this opening; the next move event
            // arms the timer again.
            if (currentPointOfMouse != m_lastMousePoint)
            {
                return;
            }

            bool appActive = false;
            foreach (Window window in Application.Current.Windows)
            {
                if (window.IsActive)
                {
                    appActive = true;
                }
            }

            if (!appActive)
            {
                return;
            }

            // A descendant under the pointer that has its own ToolTip takes precedence, so the
            // popup stays closed.
            if (FindChildUnderMouseWithTooltip(AssociatedObject) != null)
            {
                return;
            }

            PopupContent.DataContext = AssociatedObject.DataContext;
            PopupContent.PlacementTarget = AssociatedObject;
            PopupContent.IsOpen = true;
        }

        private void ElementOnMouseLeave(object sender, MouseEventArgs e)
        {
            m_toolTipOpenTimer?.Stop();
            m_toolTipCloseTimer?.Stop();
            // Both timers are stopped first, so leaving cancels any pending open and restarts the
            // close delay. The close timer is created only once.
            if (m_toolTipCloseTimer == null)
            {
                m_toolTipCloseTimer = new DispatcherTimer();
                m_toolTipCloseTimer.Interval = TimeSpan.FromMilliseconds(CloseDelayMs);
                m_toolTipCloseTimer.Tick += (o, args) =>
                {
                    m_toolTipCloseTimer.Stop();
                    if (PopupContent != null)
                    {
                        // If the pointer is over the popup, it stays open, and its MouseLeave is
                        // routed here so that leaving the popup starts the same close delay.
                        if (!PopupContent.IsMouseOver)
                        {
                            PopupContent.IsOpen = false;
                            PopupContent.MouseLeave -= ElementOnMouseLeave;
                        }
                        PopupContent.MouseLeave += ElementOnMouseLeave;
                    }
                };
            }

            m_toolTipCloseTimer.Start();
        }

        /// <summary>
        /// Walks the visual descendants of obj depth-first in pre-order, without testing obj
        /// itself. It returns the first FrameworkElement with a non-null ToolTip and IsMouseOver
        /// true, or null when none matches.
        /// </summary>
        private DependencyObject FindChildUnderMouseWithTooltip(DependencyObject obj)
        {
            int childrenCount = System.Windows.Media.VisualTreeHelper.GetChildrenCount(obj);
            for (int i = 0; i < childrenCount; i++)
            {
                var child = System.Windows.Media.VisualTreeHelper.GetChild(obj, i);
                if (child is FrameworkElement frameworkElement)
                {
                    if (frameworkElement.ToolTip != null && frameworkElement.IsMouseOver)
                    {
                        return child;
                    }
                }

                var next = FindChildUnderMouseWithTooltip(child);
                if (next != null)
                {
                    return next;
                }
            }

            return null;
        }
    }
}
