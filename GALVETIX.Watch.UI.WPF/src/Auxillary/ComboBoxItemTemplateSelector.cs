/*
 * Chooses between two templates for combo box content: a container whose templated parent is a
 * ComboBox shows the selected item in the closed box and gets SelectedItemTemplate; drop-down
 * items and other containers get ItemTemplate.
 */
using System.Windows;
using System.Windows.Controls;

namespace GALVETIX.Watch.UI.WPF.Auxillary
{
    public class ComboBoxItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate SelectedItemTemplate { get; set; }
        public DataTemplate ItemTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var isVisibleInComboBox = false;
            var frameworkElement = container as FrameworkElement;
            if (frameworkElement != null)
            {
                var parent = frameworkElement.TemplatedParent;
                if (parent != null && parent is ComboBox) isVisibleInComboBox = true;
            }
            return isVisibleInComboBox ? SelectedItemTemplate : ItemTemplate;
        }
    }
}
