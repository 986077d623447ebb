/*
 * Lets a button inside a context menu run its command and then close that menu when the left mouse
 * button is released. Attaching subscribes to the button's PreviewMouseLeftButtonUp, and detaching
 * unsubscribes. The handler executes the command with its parameter, then walks up the visual tree
 * to the enclosing ContextMenu, caches it and sets IsOpen to false.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Interactivity;

namespace GALVETIX.Map.Wpf.ExtensionMethods
{
    /// <summary>
    /// Helper-class to provide functionality for buttons within context menus
    /// </summary>
    internal class ButtonInContextMenuBehavior : Behavior<Button>
    {
        #region Fields

        /// <summary>
        /// The enclosing menu, looked up on the first release and reused afterwards; it stays null
        /// while none is found.
        /// </summary>
        private ContextMenu contextMenu;

        #endregion

        #region Overrides of Behavior<Button>

        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.PreviewMouseLeftButtonUp += AssociatedObject_PreviewMouseLeftButtonUp;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            AssociatedObject.PreviewMouseLeftButtonUp -= AssociatedObject_PreviewMouseLeftButtonUp;
        }

        #endregion

        #region Methods

        private void AssociatedObject_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Button b = sender as Button;
            if (b != null)
            {
                // The command runs first, so the menu closes only after it has executed.
                b.Command?.Execute(b.CommandParameter);

                if (contextMenu == null)
                    contextMenu = FindParent<ContextMenu>(AssociatedObject);

                // A button that is not inside a context menu just runs its command.
                if (contextMenu == null)
                    return;
                contextMenu.IsOpen = false;
            }
        }

        /// <summary>
        /// Searches upward recursively and returns the nearest ancestor of type T, or null at the
        /// root; the child itself is not tested.
        /// </summary>
        private T FindParent<T>(DependencyObject child)
            where T : DependencyObject
        {
            //get parent item
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);

            //we've reached the end of the tree
            if (parentObject == null)
                return null;

            //check if the parent matches the type we're looking for
            T parent = parentObject as T;
            if (parent != null)
                return parent;

            return FindParent<T>(parentObject);
        }

        #endregion
    }
}
