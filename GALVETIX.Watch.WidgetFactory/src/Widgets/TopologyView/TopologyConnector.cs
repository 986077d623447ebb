/*
 * Links a parent topology node to a child, with a deletion flag.
 */
namespace GALVETIX.Watch.WidgetFactory.Widgets.TopologyView
{
    public class TopologyConnector
    {
        public TopologyNode Parent { get; set; }

        public TopologyNode Child { get; set; }

        public bool IsDeleted { get; set; }
    }
}
