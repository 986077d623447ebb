/*
 * Chooses a menu item's data template by finding the resource keyed to the item's runtime type,
 * searching outward from the item's container.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    public class BookmarkMenuItemContainerTemplateSelector2 : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item,
            DependencyObject container)
        {
            FrameworkElement root = container as FrameworkElement;
            VisualTreeHelper.GetParent(container);
            DataTemplateKey dataTemplateKey = new DataTemplateKey(item.GetType());
            // FindResource searches up the element tree to application resources and throws if
            // nothing matches, so each item type needs its own keyed template.
            return (DataTemplate)root.FindResource(dataTemplateKey);
        }
    }
}
