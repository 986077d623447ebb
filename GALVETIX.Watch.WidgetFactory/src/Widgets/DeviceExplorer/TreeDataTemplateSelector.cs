/*
 * Picks cell templates for a two-column tree: the second column shows the None template for a null
 * item and Default for anything else, while the first column always uses Default.
 */
using System.Windows;
using System.Windows.Controls;

namespace GALVETIX.Watch.WidgetFactory.Widgets.DeviceExplorer
{
    public class SecondColumnTemplateSelector : DataTemplateSelector
    {
        public DataTemplate None
        {
            get;
            set;
        }

        public DataTemplate Default
        {
            get;
            set;
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item == null)
            {
                // A null item selects None, which stays null until it is set.
                return None;
            }
            return Default;
        }
    }

    public class FirstColumnTemplateSelector : DataTemplateSelector
    {
        public DataTemplate Default
        {
            get;
            set;
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            return Default;
        }
    }
}
