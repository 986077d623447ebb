using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;





namespace GALVETIX.Watch.WidgetFactory.Controls
{
    /// <summary>
    /// ItemsControl where item is selected by hovering
    /// </summary>
    public class MouseOverSelectsItemsControl : ItemsControl
    {
        /// <summary>
        /// SelectedItem Dependency Property
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof(object), typeof(MouseOverSelectsItemsControl),
                new PropertyMetadata());

        /// <summary>
        /// Selected Item
        /// </summary>
        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public MouseOverSelectsItemsControl()
        {
            MouseMove += new MouseEventHandler(mouseMove);
            MouseLeave += new MouseEventHandler(mouseLeave);
        }

        /// <summary>
        /// Mouse Leave event handler
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        void mouseLeave(object sender, MouseEventArgs e)
        {
            SelectedItem = null;
        }

        /// <summary>
        /// Mouse Move event handler
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        void mouseMove(object sender, MouseEventArgs e)
        {
            // Items are wrapped in ContentControl containers (see GetContainerForItemOverride), so
            // the ContentPresenter cast usually fails and the second lookup supplies the data.
            var hoverItem = ContainerFromElement(e.OriginalSource as Visual) as ContentPresenter;
            var hoverItemContentControl = ContainerFromElement(e.OriginalSource as Visual) as ContentControl;
            // Stays null when the pointer is over the panel background rather than an item.
            object data = null;
            if (hoverItem != null)
            {
                data = hoverItem.Content;
            }
            else if (hoverItemContentControl != null)
            {
                data = hoverItemContentControl.Content;
            }

            // Moving over gaps between items keeps the last hovered item selected; only leaving
            // the control clears it.
            if (data != null)
            {
                SelectedItem = data;
            }
        }

        /// <summary>
        /// GetContainerForItemOverride
        /// </summary>
        /// <returns>Container object</returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Every item gets its own ContentControl wrapper, which is what mouseMove reads the
            // Content from.
            var contentControl = new ContentControl();
            return contentControl;
        }

        /// <summary>
        /// IsItemItsOwnContainerOverride
        /// </summary>
        /// <param name="item">Item</param>
        /// <returns>Whether item is its own container</returns>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // Always wrap, even if an item is already a UI element, so hover lookup finds a
            // ContentControl.
            return false;
        }


        /// <summary>
        /// OnItemsSourceChanged
        /// </summary>
        /// <param name="oldValue">Old value</param>
        /// <param name="newValue">New value</param>
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
        }

    }  //  End class MouseOverSelectsItemsControl
}  //  End namespace GALVETIX.Watch.WidgetFactory.Controls
