/*
 * Routes named messages between monitoring objects in a tree. Each name is registered once as a
 * RoutedMessage, and handlers are indexed both by message and by their Target object. RaiseEvent
 * uses the three lookups given at construction to choose the target objects for the message's
 * RouteStrategy. A handler then runs only if it is still registered for that message and its
 * Target lies on the route.
 */
using GALVETIX.Watch.Objects.Rest.Data;
using System;
using System.Collections.Generic;
using System.Linq; 

namespace GALVETIX.Watch.UI.WPF.Network.Objects.Network
{
	public class MessageManager
	{
		private readonly Func<IData, IList<IMonitoringObject>> m_getParents;
		private readonly Func<IData, IList<IMonitoringObject>> m_getDirectChildren;
		private readonly Func<IData, IList<IMonitoringObject>> m_getAllChildren;

		private Dictionary<string, RoutedMessage> m_eventsDict = new Dictionary<string, RoutedMessage>();
		/// <summary>
		/// Every added handler sits in m_handlers under its message and in m_targetHandlers under
		/// its Target. RemoveHandler deletes a key once its set becomes empty, so a key that is
		/// present always maps to a non-empty set.
		/// </summary>
		private Dictionary<RoutedMessage, HashSet<RoutedMessageHandler>> m_handlers = new Dictionary<RoutedMessage, HashSet<RoutedMessageHandler>>();
		private Dictionary<object, HashSet<RoutedMessageHandler>> m_targetHandlers = new Dictionary<object, HashSet<RoutedMessageHandler>>();

		public MessageManager(Func<IData, IList<IMonitoringObject>> getParents, Func<IData, IList<IMonitoringObject>> getDirectChildren, Func<IData, IList<IMonitoringObject>> getAllChildren)
		{
			m_getParents = getParents;
			m_getDirectChildren = getDirectChildren;
			m_getAllChildren = getAllChildren;
		}
		
		/// <summary>
		/// Takes the tree manager's parent, direct-child and all-children lookups as the three
		/// route providers.
		/// </summary>
		public MessageManager(ITreeManager tm):this(tm.GetParents, tm.GetDirectChildren, tm.GetAllChildren)
		{
		}

		public void AddHandler(RoutedMessage source, RoutedMessageHandler handler)
		{
			if (!m_handlers.ContainsKey(source))
			{
				m_handlers.Add(source, new HashSet<RoutedMessageHandler>() { handler});
			}
			else
			{
				m_handlers[source].Add(handler);
			}

			if (!m_targetHandlers.ContainsKey(handler.Target))
			{
				m_targetHandlers.Add(handler.Target, new HashSet<RoutedMessageHandler>() { handler});
			}
			else
			{
				m_targetHandlers[handler.Target].Add(handler); 
			}
		}

		public void RemoveHandler(RoutedMessage source, RoutedMessageHandler handler)
		{
			if (m_targetHandlers.ContainsKey(handler.Target))
			{
				var hh = m_targetHandlers[handler.Target];
				hh.Remove(handler);
				if (!hh.Any())
				{
					m_targetHandlers.Remove(handler.Target);
				}
			}
			if (m_handlers.TryGetValue(source, out HashSet<RoutedMessageHandler> h))
			{
				h.Remove(handler);
				if (!h.Any())
				{
					m_handlers.Remove(source);
				}
			}
		}

		/// <summary>
		/// If the name is already registered, the existing message is returned and the new route
		/// and types are ignored. This gives one RoutedMessage instance per name, which matters
		/// because handlers are keyed by that instance.
		/// </summary>
		public RoutedMessage RegisterRoutedEvent(string name, RouteStrategy route, Type handlerType, Type ownerType)
		{
			if (m_eventsDict.ContainsKey(name))
			{
				return m_eventsDict[name];
			}
			var re = new RoutedMessage(name, route, handlerType, ownerType);
			m_eventsDict[re.Name] = re;
			return re;
		}


		/// <summary>
		/// Nothing happens unless at least one handler is registered for the message. For None or
		/// an unlisted strategy, every handler of the message is called directly with no target
		/// filtering. The list is copied first, so handlers may unregister during the loop.
		/// </summary>
		public void RaiseEvent(IMonitoringObject source, RoutedMessageArgs ea)
		{
			if (!m_handlers.ContainsKey(ea.Event)) return;

			IList<IMonitoringObject> targets = null;

			switch (ea.Event.Routing)
			{
				case RouteStrategy.Bubble:
					targets = m_getParents(source.Data);
					break;
				case RouteStrategy.DirectChildren:
					targets = m_getDirectChildren(source.Data);
					break;
				case RouteStrategy.AllChildren:
					targets = m_getAllChildren(source.Data);
					break;
				case RouteStrategy.None:
				default:
					foreach (var h in m_handlers[ea.Event].ToList())
					{
						h(source, ea);
					}
					break;
			}

			if (targets != null)
			{
				foreach (var target in targets)
				{
					if (m_targetHandlers.ContainsKey(target))
					{
						foreach (var h in m_targetHandlers[target].ToList())//to clone the list to avoid concurrencry collection modified exception
						{
							// A handler filed under a target must have that same Target; if the
							// two maps disagree, an exception is thrown.
							if (target != h.Target)
							{
								throw new InvalidOperationException();
							}

							// A handler may remove the last registration for the message, so the
							// handler set for this message is looked up again for each handler.
							if (m_handlers.TryGetValue(ea.Event, out HashSet<RoutedMessageHandler> eventHandlers) && eventHandlers.Contains(h))
							{
								h(source, ea);
							}
						}
					}
					// Handled is checked after each target's handlers have run. For example, if
					// the route yields [A, B, C] and a handler on B sets Handled, C is never
					// visited.
					if (ea.Handled)
						break;
				}
			}
		}
	}
}
