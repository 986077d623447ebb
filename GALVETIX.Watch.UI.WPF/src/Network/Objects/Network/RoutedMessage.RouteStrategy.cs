/*
 * Names the ways a routed message can travel through the tree: not at all, up to parents, to
 * direct children or to all children. ITreeManager has lookups for each of the last three.
 */
using GALVETIX.Watch.UI.WPF.Network.Tags;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.Network
{
	public enum RouteStrategy
	{
		None,
		Bubble,
		DirectChildren,
		AllChildren
	}

	public delegate void RoutedMessageHandler(object sender, RoutedMessageArgs e);
}
