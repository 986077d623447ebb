/*
 * Picks the diagram template for each item: site nodes get SiteTemplate, and any other item,
 * including non-node objects, gets ItemTemplate.
 */
using System.Windows;
using System.Windows.Controls;

namespace GALVETIX.Watch.WidgetFactory.Widgets.TopologyView
{
	public class TopologyNodeTemplateSelector : DataTemplateSelector
	{
		public DataTemplate SiteTemplate { get; set; }
		public DataTemplate ItemTemplate { get; set; }

		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			if (item is TopologyNode node && node.IsSite)
			{
				return SiteTemplate;
			}

			return  ItemTemplate;
		}
	}
}
