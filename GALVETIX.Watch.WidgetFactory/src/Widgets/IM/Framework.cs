/*
 * Declares an empty internal class with no members.
 */
namespace GALVETIX.Watch.WidgetFactory.Widgets.IM
{
	class Framework
	{
	}
}
