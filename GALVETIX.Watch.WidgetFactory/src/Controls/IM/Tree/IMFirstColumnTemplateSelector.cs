/*
 * Returns MyTemplate for every item once it is set; otherwise it falls back to the base selector,
 * which returns null.
 */
using System.Windows;
using System.Windows.Controls;

namespace GALVETIX.Watch.WidgetFactory.Controls.IM.Tree
{
    public class IMFirstColumnTemplateSelector : DataTemplateSelector
    {
        public DataTemplate MyTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (MyTemplate != null)
            {
                return MyTemplate;
            }

            return base.SelectTemplate(item, container);
        }
    }
}
