/*
 * Routes mouse input from a map control to three kinds of pluggable handlers: ordinary mouse
 * actions, tooltip providers and context-menu providers, each kept in its own list and added or
 * removed at run time. After every registration change the manager re-hooks only the map events
 * that some handler wants. Each event goes first to ActiveAction, then to the other active,
 * interested actions from highest Priority down, until one marks it Handled. Button releases are
 * hooked per press and unhooked on release or lost focus. Mouse moves also drive a tooltip popup
 * with a one-second open delay, a zone that keeps it open and a short close delay.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Map.Wpf;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MouseActions
{
    /// <summary>
    /// Its timers are created on Dispatcher.CurrentDispatcher inside map event handlers, so they
    /// tick on the map control's thread.
    /// </summary>
    public class MouseActionsManager : INotifyPropertyChanged
    {
        /// <summary>
        /// Handlers for buttons, wheel, move and double-click; each declares the events it wants
        /// through InterestedIn flags and is offered them in Priority order.
        /// </summary>
        private readonly List<IMouseAction> m_actions = new List<IMouseAction>();

        /// <summary>
        /// Tooltip providers, asked in Priority order for content at the pointer.
        /// </summary>
        private readonly List<ITooltipMouseAction> m_tooltipActions =
            new List<ITooltipMouseAction>();

        /// <summary>
        /// Context-menu providers, tried after an unhandled right click; while any has IsOpen set,
        /// tooltips are suppressed.
        /// </summary>
        private readonly List<IContextMenuAction> m_contextMenuActions =
            new List<IContextMenuAction>();

        private readonly MapControl m_mapControl;

        /// <summary>
        /// The pointer must rest this long after its last move before tooltip content is looked up.
        /// </summary>
        private readonly TimeSpan m_tooltipOpenDelay = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Grace period after the pointer leaves the tooltip zone or the popup; a return to the
        /// popup within it keeps the tooltip.
        /// </summary>
        private readonly TimeSpan m_tooltipCloseDelay = TimeSpan.FromMilliseconds(200);

        /// <summary>
        /// Set on an unhandled right press and consumed on the release; a non-null value is what
        /// lets a context menu open.
        /// </summary>
        private Point? m_rightClickStartPoint = null;

        private DispatcherTimer m_tooltipOpenTimer = null;

        private DispatcherTimer m_tooltipCloseTimer = null;

        /// <summary>
        /// Provider whose tooltip is showing; HideTooltip does not clear it, so it is read only
        /// while m_lastToolTipCorrectZone has a value.
        /// </summary>
        private ITooltipMouseAction m_lastTooltipAction = null;

        /// <summary>
        /// Reused while a tooltip is showing; HideTooltip closes and drops it, so the next tooltip
        /// builds a new Popup.
        /// </summary>
        private Popup m_openedPopup = null;

        /// <summary>
        /// Map-relative area, supplied by the provider, inside which the shown tooltip stays up;
        /// null sends the next move down the open-delay path.
        /// </summary>
        private Rect? m_lastToolTipCorrectZone = null;

        private IMouseAction m_activeAction;
        /// <summary>
        /// Receives every event first, regardless of its own IsActive, InterestedIn or Priority;
        /// the press, wheel, move and double-click loops exclude it so it is not called twice for
        /// those.
        /// </summary>
        public IMouseAction ActiveAction
        {
            get => m_activeAction;
            set
            {
                if (value == m_activeAction)
                    return;

                // The handler unsubscribes itself from Finished and empties the slot, so an action
                // that finishes drops out of ActiveAction on its own.
                EventHandler onFinished = null;
                onFinished = (sender, args) =>
                {
                    value.Finished -= onFinished;
                    ActiveAction = null;
                };

                // The outgoing action is cancelled before the new one takes its place.
                if (m_activeAction != null)
                {
                    m_activeAction.Finished -= onFinished;
                    m_activeAction.Cancel();
                }

                if (value != null)
                {
                    value.Finished += onFinished;
                    // Setting an unregistered action registers it, which calls Init with the map
                    // control and may hook further map events.
                    if (!m_actions.Contains(value))
                        Register(value);
                }

                m_activeAction = value;
                // CallerMemberName supplies "ActiveAction" as the property name.
                OnPropertyChanged();
            }
        }

        public MouseActionsManager(MapControl mapControl)
        {
            m_mapControl = mapControl;

            // Any change of the map centre closes the tooltip and forgets its zone.
            m_mapControl.Map.Centre.PropertyChanged +=
                (sender, args) => HideTooltip();

            // The command can run only while ActiveAction is set.
            this.CancelCmd =
                CommandHelper.Instance.NewCmd(this.OnCancelCmd, this.CanCancelCmd);
        }

        /// <summary>
        /// Null is ignored. There is no duplicate check, so registering an action twice puts it in
        /// the list twice and it is offered each event twice.
        /// </summary>
        public void Register(IMouseAction action)
        {
            if (action == null)
                return;

            action.Init(this.m_mapControl);
            m_actions.Add(action);

            UpdateMouseSubscriptions();
        }

        public void Unregister(IMouseAction action)
        {
            if (action == null)
                return;

            // Cancel runs even for an action that was never registered; Remove then does nothing.
            action.Cancel();
            m_actions.Remove(action);

            UpdateMouseSubscriptions();
        }

        public void Register(ITooltipMouseAction action)
        {
            if (action == null)
                return;

            // Tooltip providers are initialised without the map control, unlike mouse actions.
            action.Init();
            m_tooltipActions.Add(action);

            UpdateMouseSubscriptions();
        }

        public void Unregister(ITooltipMouseAction action)
        {
            if (action == null)
                return;

            action.Cancel();
            m_tooltipActions.Remove(action);

            UpdateMouseSubscriptions();
        }

        public void Register(IContextMenuAction action)
        {
            if (action == null)
                return;

            action.Init();
            m_contextMenuActions.Add(action);

            UpdateMouseSubscriptions();
        }

        public void Unregister(IContextMenuAction action)
        {
            if (action == null)
                return;

            action.Cancel();
            m_contextMenuActions.Remove(action);

            UpdateMouseSubscriptions();
        }

        /// <summary>
        /// Cancels ActiveAction and empties the slot; with no active action it does nothing.
        /// </summary>
        public void CancelActive()
        {
            if (this.CanCancelCmd(null))
            {
                this.ActiveAction.Cancel();
                this.ActiveAction = null;
            }
        }

        /// <summary>
        /// Context-menu providers and ActiveAction are left as they are, so MouseDown stays hooked
        /// while any context-menu provider remains.
        /// </summary>
        public void UnregisterAll()
        {
            foreach (IMouseAction action in m_actions)
                action.Cancel();

            m_actions.Clear();

            foreach (ITooltipMouseAction action in m_tooltipActions)
                action.Cancel();

            m_tooltipActions.Clear();

            UpdateMouseSubscriptions();
        }

        /// <summary>
        /// Detaching all five handlers first and reattaching only the needed ones means none is
        /// attached twice and each is dropped once nothing wants it; removing a handler that is not
        /// attached has no effect.
        /// </summary>
        private void UpdateMouseSubscriptions()
        {
            m_mapControl.MouseDown -= OnMouseDown;
            m_mapControl.MouseWheel -= OnMouseWheel;
            m_mapControl.MouseMove -= OnMouseMove;
            m_mapControl.MouseDoubleClick -= OnMouseDoubleClick;
            m_mapControl.MouseLeave -= OnMouseLeave;

            // Context-menu providers keep MouseDown hooked even when no mouse action wants a
            // button.
            if (m_actions.Any(x => x.InterestedIn.HasFlag(MouseEvents.Left) ||
                                   x.InterestedIn.HasFlag(MouseEvents.Middle) ||
                                   x.InterestedIn.HasFlag(MouseEvents.Right) ||
                                   x.InterestedIn.HasFlag(MouseEvents.XButton1) ||
                                   x.InterestedIn.HasFlag(MouseEvents.XButton2)) ||
                m_contextMenuActions.Any())
                m_mapControl.MouseDown += OnMouseDown;

            if (m_actions.Any(x => x.InterestedIn.HasFlag(MouseEvents.Scroll)))
                m_mapControl.MouseWheel += OnMouseWheel;

            // Tooltips are driven from MouseMove, so any tooltip provider keeps it hooked.
            if (m_actions.Any(x => x.InterestedIn.HasFlag(MouseEvents.Move)) ||
                m_tooltipActions.Any())
                m_mapControl.MouseMove += OnMouseMove;

            // MouseLeave is used only to close an open tooltip.
            if (m_tooltipActions.Any())
                m_mapControl.MouseLeave += OnMouseLeave;

            if (m_actions.Any(x => x.InterestedIn.HasFlag(MouseEvents.DoubleClick)))
                m_mapControl.MouseDoubleClick += OnMouseDoubleClick;
        }

        /// <summary>
        /// Leaving the map onto the popup keeps the tooltip and waits for the pointer to leave the
        /// popup; leaving anywhere else closes it at once.
        /// </summary>
        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            if (m_openedPopup == null || !m_openedPopup.IsOpen)
                return;

            if (m_openedPopup.IsMouseOver)
            {
                // Detach then attach so repeated leaves never stack the handler.
                m_openedPopup.MouseLeave -= OpenedPopupOnMouseLeave;
                m_openedPopup.MouseLeave += OpenedPopupOnMouseLeave;
                return;
            }

            HideTooltip();
        }

        /// <summary>
        /// Starts the close delay, which OpenedPopupOnMouseEnter stops if the pointer comes back
        /// onto the popup.
        /// </summary>
        private void OpenedPopupOnMouseLeave(object sender, MouseEventArgs e)
        {
            StartCloseTimer();
        }

        private void OpenedPopupOnMouseEnter(object sender, MouseEventArgs e)
        {
            if (m_tooltipCloseTimer != null)
            {
                m_tooltipCloseTimer.Stop();
                m_tooltipCloseTimer = null;
            }
        }

        /// <summary>
        /// Only buttons some mouse action is interested in are dispatched, and an unknown
        /// ChangedButton value throws. Context menus open from the right-release path, so a right
        /// press reaches them only when some action is interested in Right.
        /// </summary>
        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            switch (e.ChangedButton)
            {
                case MouseButton.Left:
                    if (m_actions.Any(x => x.InterestedIn.HasFlag(MouseEvents.Left)))
                        OnMouseLeftButtonDown(sender, e);
                    break;
                case MouseButton.Middle:
                    if (m_actions.Any(x =>
                                      x.InterestedIn.HasFlag(MouseEvents.Middle)))
                        OnMouseMiddleButtonDown(sender, e);
                    break;
                case MouseButton.Right:
                    if (m_actions.Any(x => x.InterestedIn.HasFlag(MouseEvents.Right)))
                        OnMouseRightButtonDown(sender, e);
                    break;
                case MouseButton.XButton1:
                    if (m_actions.Any(x =>
                                      x.InterestedIn.HasFlag(MouseEvents.XButton1)))
                        OnMouseXButton1Down(sender, e);
                    break;
                case MouseButton.XButton2:
                    if (m_actions.Any(x =>
                                      x.InterestedIn.HasFlag(MouseEvents.XButton2)))
                        OnMouseXButton2Down(sender, e);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Pattern shared by the press, wheel, move and double-click handlers: ActiveAction first,
        /// then a ToList snapshot of the other active, interested actions, so handlers may register
        /// or unregister during the loop. OrderByDescending is stable: with priorities 5, 1, 5 the
        /// two 5s run in registration order, then the 1.
        /// </summary>
        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ActiveAction?.MouseLeftButtonDown(this, e);
            foreach (IMouseAction action in m_actions
                                           .Where(x => x.InterestedIn.HasFlag(
                                                      MouseEvents.Left) &&
                                                       x.IsActive &&
                                                       x != ActiveAction).ToList()
                                           .OrderByDescending(x => x.Priority))
            {
                // Once any action sets Handled, lower-priority actions are skipped.
                if (e.Handled)
                    break;

                action.MouseLeftButtonDown(this, e);
            }

            // The release is hooked only while some action is active; the up handler detaches
            // itself when it runs, and if focus is lost first the LostFocus handler detaches it.
            // Each press adds its own LostFocus handler, which stays until focus is lost.
            if (m_actions.Any(x => x.IsActive))
            {
                RoutedEventHandler handler = null;
                handler = (o, args) =>
                {
                    m_mapControl.LostFocus -= handler;
                    m_mapControl.MouseLeftButtonUp -= OnMouseLeftButtonUp;
                };

                m_mapControl.LostFocus += handler;
                m_mapControl.MouseLeftButtonUp += OnMouseLeftButtonUp;
            }
        }

        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Detached before dispatch so one release produces one round of calls.
            m_mapControl.MouseLeftButtonUp -= OnMouseLeftButtonUp;
            ActiveAction?.MouseLeftButtonUp(this, e);

            foreach (IMouseAction action in m_actions
                                           .Where(x => x.InterestedIn.HasFlag(
                                                      MouseEvents.Left) &&
                                                       x.IsActive &&
                                                       x != ActiveAction).ToList()
                                           .OrderByDescending(x => x.Priority))
            {
                if (e.Handled)
                    break;

                action.MouseLeftButtonUp(this, e);
            }
        }

        private void OnMouseMiddleButtonDown(object sender, MouseButtonEventArgs e)
        {
            ActiveAction?.MouseMiddleButtonDown(this, e);
            foreach (IMouseAction action in m_actions
                                           .Where(x => x.InterestedIn.HasFlag(
                                                      MouseEvents.Middle) &&
                                                       x.IsActive &&
                                                       x != ActiveAction).ToList()
                                           .OrderByDescending(x => x.Priority))
            {
                if (e.Handled)
                    break;

                action.MouseMiddleButtonDown(this, e);
            }

            if (m_actions.Any(x => x.IsActive))
            {
                RoutedEventHandler handler = null;
                handler = (o, args) =>
                {
                    m_mapControl.LostFocus -= handler;
                    m_mapControl.MouseUp -= OnMouseMiddleButtonUp;
                };

                m_mapControl.LostFocus += handler;
                // The control has no middle-button-up event, so the generic MouseUp is used and
                // filtered by ChangedButton.
                m_mapControl.MouseUp += OnMouseMiddleButtonUp;
            }
        }

        private void OnMouseMiddleButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Releases of other buttons leave this handler attached, still waiting for the middle
            // one.
            if (e.ChangedButton != MouseButton.Middle)
                return;

            m_mapControl.MouseUp -= OnMouseMiddleButtonUp;
            ActiveAction?.MouseMiddleButtonUp(this, e);
            // Unlike the press, this filter has no IsActive test and does not exclude
            // ActiveAction, so inactive interested actions, and ActiveAction if interested, are
            // offered the release as well; the right and X-button releases filter the same way.
            foreach (IMouseAction action in m_actions
                                           .Where(x => x.InterestedIn.HasFlag(
                                                      MouseEvents.Middle)).ToList()
                                           .OrderByDescending(x => x.Priority))
            {
                if (e.Handled)
                    break;

                action.MouseMiddleButtonUp(this, e);
            }
        }

        private void OnMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            ActiveAction?.MouseRightButtonDown(this, e);
            foreach (IMouseAction action in m_actions
                                           .Where(x => x.InterestedIn.HasFlag(
                                                      MouseEvents.Right) &&
                                                       x.IsActive &&
                                                       x != ActiveAction).ToList()
                                           .OrderByDescending(x => x.Priority))
            {
                if (e.Handled)
                    break;

                action.MouseRightButtonDown(this, e);
            }

            if (m_actions.Any(x => x.IsActive))
            {
                RoutedEventHandler handler = null;
                handler = (o, args) =>
                {
                    m_mapControl.LostFocus -= handler;
                    m_mapControl.MouseRightButtonUp -= OnMouseRightButtonUp;
                };

                m_mapControl.LostFocus += handler;
                m_mapControl.MouseRightButtonUp += OnMouseRightButtonUp;
            }

            // Recorded only if no action handled the press; the release reads it as the sign that
            // a context menu may open.
            if (!e.Handled)
                m_rightClickStartPoint = e.GetPosition(m_mapControl);
        }

        private void OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            m_mapControl.MouseRightButtonUp -= OnMouseRightButtonUp;
            // While the map's m_moveMode is not None the release is swallowed: no action sees it,
            // no menu opens and m_rightClickStartPoint stays set.
            if (m_mapControl.m_moveMode != MapControl.MouseMoveMode.None)
                return;

            ActiveAction?.MouseRightButtonUp(this, e);
            foreach (IMouseAction action in m_actions
                                           .Where(x => x.InterestedIn.HasFlag(
                                                      MouseEvents.Right)).ToList()
                                           .OrderByDescending(x => x.Priority))
            {
                if (e.Handled)
                    break;

                action.MouseRightButtonUp(this, e);
            }

            // Menus are offered only when every action left the release unhandled and the press
            // was recorded; providers go from highest Priority, and the first that shows a menu
            // ends the search.
            if (!e.Handled && m_rightClickStartPoint != null)
            {
                foreach (IContextMenuAction action in m_contextMenuActions
                                                  .OrderByDescending(x => x.Priority))
                {
                    // The release position, not the recorded press point, is passed to the
                    // provider.
                    if (action.TryShowContextMenu(e.GetPosition(m_mapControl)))
                        break;
                }

                // Cleared whether or not a menu opened, so each recorded press opens at most one
                // menu.
                m_rightClickStartPoint = null;
            }
        }

        private void OnMouseXButton1Down(object sender, MouseButtonEventArgs e)
        {
            ActiveAction?.MouseXButton1Down(this, e);
            foreach (IMouseAction action in m_actions
                                           .Where(x => x.InterestedIn.HasFlag(
                                                      MouseEvents.XButton1) &&
                                                       x.IsActive &&
                                                       x != ActiveAction).ToList()
                                           .OrderByDescending(x => x.Priority))
            {
                if (e.Handled)
                    break;

                action.MouseXButton1Down(this, e);
            }

            if (m_actions.Any(x => x.IsActive))
            {
                RoutedEventHandler handler = null;
                handler = (o, args) =>
                {
                    m_mapControl.LostFocus -= handler;
                    m_mapControl.MouseUp -= OnMouseXButton1Up;
                };

                m_mapControl.LostFocus += handler;
                // X-button releases, like the middle one, arrive through MouseUp and are filtered
                // by ChangedButton.
                m_mapControl.MouseUp += OnMouseXButton1Up;
            }
        }

        private void OnMouseXButton1Up(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButton.XButton1)
                return;

            m_mapControl.MouseUp -= OnMouseXButton1Up;
            ActiveAction?.MouseXButton1Up(this, e);
            foreach (IMouseAction action in m_actions
                                           .Where(x => x.InterestedIn.HasFlag(
                                                      MouseEvents.XButton1)).ToList()
                                           .OrderByDescending(x => x.Priority))
            {
                if (e.Handled)
                    break;

                action.MouseXButton1Up(this, e);
            }
        }

        private void OnMouseXButton2Down(object sender, MouseButtonEventArgs e)
        {
            ActiveAction?.MouseXButton2Down(this, e);
            foreach (IMouseAction action in m_actions
                                           .Where(x => x.InterestedIn.HasFlag(
                                                      MouseEvents.XButton2) &&
                                                       x.IsActive &&
                                                       x != ActiveAction).ToList()
                                           .OrderByDescending(x => x.Priority))
            {
                if (e.Handled)
                    break;

                action.MouseXButton2Down(this, e);
            }

            if (m_actions.Any(x => x.IsActive))
            {
                RoutedEventHandler handler = null;
                handler = (o, args) =>
                {
                    m_mapControl.LostFocus -= handler;
                    m_mapControl.MouseUp -= OnMouseXButton2Up;
                };

                m_mapControl.LostFocus += handler;
                m_mapControl.MouseUp += OnMouseXButton2Up;
            }
        }

        private void OnMouseXButton2Up(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButton.XButton2)
                return;

            m_mapControl.MouseUp -= OnMouseXButton2Up;
            ActiveAction?.MouseXButton2Up(this, e);
            foreach (IMouseAction action in m_actions
                                           .Where(x => x.InterestedIn.HasFlag(
                                                      MouseEvents.XButton2)).ToList()
                                           .OrderByDescending(x => x.Priority))
            {
                if (e.Handled)
                    break;

                action.MouseXButton2Up(this, e);
            }
        }

        /// <summary>
        /// Wheel events have no release to hook; dispatch is otherwise the same.
        /// </summary>
        private void OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            ActiveAction?.MouseWheel(this, e);
            foreach (IMouseAction action in m_actions
                                           .Where(x => x.InterestedIn.HasFlag(
                                                      MouseEvents.Scroll) &&
                                                       x.IsActive &&
                                                       x != ActiveAction).ToList()
                                           .OrderByDescending(x => x.Priority))
            {
                if (e.Handled)
                    break;

                action.MouseWheel(this, e);
            }
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // Moves are ignored entirely, tooltips included, while the map's m_moveMode is not
            // None.
            if (m_mapControl.m_moveMode != MapControl.MouseMoveMode.None)
                return;

            ActiveAction?.MouseMove(this, e);

            foreach (IMouseAction action in m_actions
                                           .Where(x => x.InterestedIn.HasFlag(
                                                      MouseEvents.Move) && x.IsActive &&
                                                       x != ActiveAction).ToList()
                                           .OrderByDescending(x => x.Priority))
            {
                if (e.Handled)
                    break;

                action.MouseMove(this, e);
            }

            // Map-relative position, the same space as tooltip zones and popup offsets.
            var p = e.GetPosition(m_mapControl);

            // Every move cancels the pending lookup, so content is looked up only after the
            // pointer rests for m_tooltipOpenDelay.
            if (m_tooltipOpenTimer != null)
            {
                m_tooltipOpenTimer.Stop();
                m_tooltipOpenTimer = null;
            }

            // A tooltip is being tracked, so this move decides at once whether to keep, replace or
            // close it rather than waiting for the delay.
            if (m_lastToolTipCorrectZone.HasValue && m_lastTooltipAction != null)
            {
                // An open context menu takes precedence over tooltips.
                if (m_contextMenuActions.Any(x => x.IsOpen))
                {
                    HideTooltip();
                    return;
                }

                var toolTipCorrectZone = m_lastToolTipCorrectZone.Value;
                // With a zone of Rect(10, 10, 100, 50), covering x 10 to 110 and y 10 to 60, a
                // pointer at (50, 30) is inside and keeps the tooltip, while (150, 30) is outside
                // and takes the else branch.
                if (toolTipCorrectZone.Contains(p))
                {
                    if (m_tooltipCloseTimer != null)
                    {
                        m_tooltipCloseTimer.Stop();
                        m_tooltipCloseTimer = null;
                    }

                    // Higher-priority providers get a chance to take over; reaching the current
                    // provider ends the search and leaves its tooltip as it is.
                    var actionsToCheck =
                        m_tooltipActions.Where(x => x.IsActive)
                                        .OrderByDescending(x => x.Priority);
                    foreach (ITooltipMouseAction action in actionsToCheck)
                    {
                        if (action == m_lastTooltipAction)
                            return;

                        if (action.TryGetTooltipContent(p, out Rect? newToolTipCorrectZone,
                            out UIElement tooltip,
                            out double horizontalOffset, out double verticalOffset))
                        {
                            CreateAndShowTooltip(tooltip, newToolTipCorrectZone,
                                horizontalOffset, verticalOffset);

                            m_lastTooltipAction = action;
                            return;
                        }
                    }
                }
                else
                {
                    // Outside the zone the current provider is asked again at the new point; if it
                    // has content, the tooltip is re-shown with the new zone.
                    if (m_lastTooltipAction.TryGetTooltipContent(p,
                        out Rect? newToolTipCorrectZone, out UIElement tooltip,
                        out double horizontalOffset, out double verticalOffset))
                    {
                        CreateAndShowTooltip(tooltip, newToolTipCorrectZone,
                            horizontalOffset, verticalOffset);
                        return;
                    }

                    // Otherwise the tooltip closes after m_tooltipCloseDelay unless the pointer
                    // re-enters the zone or the popup; a close already pending is not restarted.
                    if (m_tooltipCloseTimer == null)
                        StartCloseTimer();
                }
            }
            else
            {
                if (m_tooltipOpenTimer != null)
                {
                    m_tooltipOpenTimer.Stop();
                    m_tooltipOpenTimer = null;
                }

                // One-shot lookup: the position at the moment of the move travels in Tag, and the
                // tick stops and clears the timer itself.
                m_tooltipOpenTimer = new DispatcherTimer(m_tooltipOpenDelay,
                    DispatcherPriority.Normal, (o, args) =>
                    {
                        // By tick time the pointer may have left the map, a menu may have opened
                        // or a move mode may have started; any of these cancels the lookup.
                        if (!m_mapControl.IsMouseOver ||
                            m_contextMenuActions.Any(x => x.IsOpen) ||
                            m_mapControl.m_moveMode != MapControl.MouseMoveMode.None)
                        {
                            m_tooltipOpenTimer?.Stop();
                            m_tooltipOpenTimer = null;
                            return;
                        }

                        var mousePosition = (Point)((DispatcherTimer)o).Tag;

                        bool found = false;
                        // The first provider with content wins; if none has any, a tooltip still
                        // showing is hidden.
                        var actionsToCheck = m_tooltipActions.Where(x => x.IsActive)
                                                             .OrderByDescending(
                                                                 x => x.Priority);
                        foreach (ITooltipMouseAction action in actionsToCheck)
                        {
                            found = action.TryGetTooltipContent(mousePosition,
                                out Rect? newToolTipCorrectZone, out UIElement tooltip,
                                out double horizontalOffset, out double verticalOffset);

                            if (found)
                            {
                                CreateAndShowTooltip(tooltip, newToolTipCorrectZone,
                                    horizontalOffset, verticalOffset);
                                m_lastTooltipAction = action;
                                break;
                            }
                        }

                        if (!found)
                            HideTooltip();

                        m_tooltipOpenTimer?.Stop();
                        m_tooltipOpenTimer = null;
                    }, Dispatcher.CurrentDispatcher) { Tag = p };
                m_tooltipOpenTimer.Start();
            }
        }

        /// <summary>
        /// Double-clicks use the same priority dispatch as the other button events.
        /// </summary>
        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ActiveAction?.MouseDoubleClick(this, e);
            foreach (IMouseAction action in m_actions
                                           .Where(x => x.InterestedIn.HasFlag(
                                                      MouseEvents.DoubleClick) &&
                                                       x.IsActive &&
                                                       x != ActiveAction).ToList()
                                           .OrderByDescending(x => x.Priority))
            {
                if (e.Handled)
                    break;

                action.MouseDoubleClick(this, e);
            }
        }

        private void StartCloseTimer()
        {
            // A DispatcherTimer ticks repeatedly; this one acts once because HideTooltip stops and
            // clears it on the first tick.
            m_tooltipCloseTimer = new DispatcherTimer(m_tooltipCloseDelay,
                DispatcherPriority.Normal, (o, args) =>
                {
                    HideTooltip();
                }, Dispatcher.CurrentDispatcher);
            m_tooltipCloseTimer.Start();
        }

        /// <summary>
        /// Stops a pending close, detaches the popup handlers, closes the popup and forgets it and
        /// its zone. With nothing open it only clears the zone.
        /// </summary>
        private void HideTooltip()
        {
            if (m_tooltipCloseTimer != null)
            {
                m_tooltipCloseTimer.Stop();
                m_tooltipCloseTimer = null;
            }

            if (m_openedPopup != null)
            {
                m_openedPopup.MouseLeave -= OpenedPopupOnMouseLeave;
                m_openedPopup.MouseEnter -= OpenedPopupOnMouseEnter;
                m_openedPopup.IsOpen = false;
                m_openedPopup = null;
            }

            m_lastToolTipCorrectZone = null;
        }

        /// <summary>
        /// An open popup is reused with its content replaced, so a tooltip can change without
        /// closing and reopening. A pending close is cancelled because the tooltip is being shown
        /// again.
        /// </summary>
        private void CreateAndShowTooltip(UIElement tooltip, Rect? lastToolTipCorrectZone,
                                          double horizontalOffset, double verticalOffset)
        {
            if (m_tooltipCloseTimer != null)
            {
                m_tooltipCloseTimer.Stop();
                m_tooltipCloseTimer = null;
            }

            if (m_openedPopup == null)
            {
                // FindResource throws if the key is missing from the application resources; a
                // resource that is not a Style leaves Style null.
                m_openedPopup = new Popup { Style = Application.Current.FindResource(
                    "MonitoringObjectPopupStyle") as Style, };
            }

            // Direction 270 casts the shadow straight down.
            tooltip.Effect = new DropShadowEffect
            {
                Opacity = 0.2,
                BlurRadius = 2,
                ShadowDepth = 2,
                Direction = 270,
                RenderingBias = RenderingBias.Performance
            };
            // Lets the transparent border and the shadow render over the map instead of on an
            // opaque popup background.
            m_openedPopup.AllowsTransparency = true;
            // The 2-unit padding leaves room inside the popup for the 2-unit shadow.
            m_openedPopup.Child = new Border
            {
                Child = tooltip,
                Padding = new Thickness(2),
                Background = new SolidColorBrush(Colors.Transparent)
            };
            m_openedPopup.HorizontalOffset = horizontalOffset;
            m_openedPopup.VerticalOffset = verticalOffset;
            m_openedPopup.PlacementTarget = m_mapControl;
            // Relative placement puts the popup's top-left at the map control's top-left plus the
            // offsets, so the offsets are in map-control coordinates.
            m_openedPopup.Placement = PlacementMode.Relative;
            // Detach before attach so reusing the popup never stacks the handler.
            m_openedPopup.MouseEnter -= OpenedPopupOnMouseEnter;
            m_openedPopup.MouseEnter += OpenedPopupOnMouseEnter;
            m_openedPopup.IsOpen = true;

            // A null zone sends the next move to the open-delay path even though this popup stays
            // open.
            m_lastToolTipCorrectZone = lastToolTipCorrectZone;
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region cmd_for_popup CancelCmd
        /// <summary>
        /// Exposes CancelActive as a command; it is assigned in the constructor.
        /// </summary>
        public System.Windows.Input.ICommand CancelCmd
        {
            get;
            set;
        }

        /// <summary>
        /// Enabled exactly when there is an active action to cancel.
        /// </summary>
        private bool CanCancelCmd(object obj)
        {
            return this.ActiveAction != null;
        }

        private void OnCancelCmd(object obj)
        {
            this.CancelActive();
        }
        #endregion
    }
}
