/*
 * Makes a toggle button open its own ContextMenu as a drop-down below it when checked, and uncheck
 * itself when the menu closes. Handlers are registered with handledEventsToo set to true, so they
 * run even when other code has marked the events handled. The m_isContextMenuOpen flag stops the
 * menu from reopening while it is open. A Closed handler added on each opening clears that flag,
 * resets IsChecked and removes itself. ContextMenuOpening is marked handled, so the menu appears
 * only through checking.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;

namespace GALVETIX.Map.Wpf.ExtensionMethods
{
    /// <summary>
    /// Drop Down Buttion Behaviour.
    /// </summary>
    public class DropDownButtonBehavior : Behavior<ToggleButton>
    {
        /// <summary>
        /// True from the moment AssociatedObject_Checked opens the menu until its Closed event
        /// fires.
        /// </summary>
        private bool m_isContextMenuOpen = false;
        #region Overrides of Behavior<ToggleButton>

        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.AddHandler(ToggleButton.CheckedEvent, new RoutedEventHandler(AssociatedObject_Checked), true);
            AssociatedObject.AddHandler(ContextMenu.ContextMenuOpeningEvent, new RoutedEventHandler(AssociatedObject_ContextMenuOpening), true);
        }

        private void AssociatedObject_Checked(object sender, RoutedEventArgs e)
        {
            ToggleButton tb = sender as ToggleButton;
            if (tb != null)
            {
                if (tb.ContextMenu != null && !m_isContextMenuOpen)
                {
                    // Added on each opening and removed in ContextMenu_Closed, so only one handler
                    // is attached at a time.
                    tb.ContextMenu.AddHandler(ContextMenu.ClosedEvent, new RoutedEventHandler(ContextMenu_Closed), true);

                    tb.ContextMenu.PlacementTarget = tb;
                    tb.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                    tb.ContextMenu.IsOpen = true;
                    m_isContextMenuOpen = true;
                }
            }
        }

        private void AssociatedObject_ContextMenuOpening(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            AssociatedObject.RemoveHandler(ToggleButton.CheckedEvent, new RoutedEventHandler(AssociatedObject_Checked));
        }

        private void ContextMenu_Closed(object sender, RoutedEventArgs e)
        {
            m_isContextMenuOpen = false;
            ContextMenu cm = sender as ContextMenu;
            if (cm != null)
            {
                ToggleButton tb = cm.PlacementTarget as ToggleButton;
                if (tb != null)
                {
                    // Unchecking lets the next click check the button again and reopen the menu.
                    tb.IsChecked = false;
                }
                cm.RemoveHandler(ContextMenu.ClosedEvent, new RoutedEventHandler(ContextMenu_Closed));
            }
                
        }
        #endregion
    }
}
