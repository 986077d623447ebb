/*
 * Describes a routed message (its name, route strategy, handler type and owner type) and the
 * arguments passed when it is raised. Handlers can set Handled to stop routing to further targets.
 */
using System;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.Network
{ 
	public class RoutedMessage
	{
		public string Name;
		public RouteStrategy Routing;
		public Type Handler;
		public Type Owner;

		public RoutedMessage(string name, RouteStrategy routing, Type handler, Type owner)
		{
			Name = name;
			Routing = routing;
			Handler = handler;
			Owner = owner;
		} 
	}


	public class RoutedMessageArgs : EventArgs
	{
		public readonly RoutedMessage Event;
		public readonly object[] Param;
		public bool Handled;
		
		public RoutedMessageArgs(RoutedMessage @event, params object[] param)
		{
			Event = @event;
			Param = param;
		}
	}
}
