/*
 * Gives tree nodes that carry tags the Default template and every other item the None template.
 */
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.UI.WPF.Network.Tags;
using System.Windows;
using System.Windows.Controls;

namespace GALVETIX.Watch.UI.WPF.Controls.Xtree.TagTree
{
    public class TagCellTemplateSelector : DataTemplateSelector
    {
        public DataTemplate None { get; set; }

        public DataTemplate Default { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate template = None;
            // Both checks must pass. A tag node with a container that is not a FrameworkElement
            // still gets None.
            if (item is INode<TagBase> && container is FrameworkElement element)
            {
                template = Default;
            }
            return template;
        }
    }
}
