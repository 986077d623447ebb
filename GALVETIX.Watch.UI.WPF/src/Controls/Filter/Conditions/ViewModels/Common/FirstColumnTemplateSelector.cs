/*
 * Picks the cell template for the first column: it returns the assigned MyTemplate whenever one is
 * set, and otherwise falls back to the default DataTemplateSelector lookup.
 */
using System.Windows;
using System.Windows.Controls;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common
{
    public class FirstColumnTemplateSelector : DataTemplateSelector
    {
        public DataTemplate MyTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if(MyTemplate != null)
            {
                return MyTemplate;
            }
            return base.SelectTemplate(item, container);
        }
    }
}
