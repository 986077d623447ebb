/*
 * Pairs a pulse graph with the log-record feed, render size and time window that it is drawn with.
 */
using GALVETIX.Watch.Charts.PulseGraph2;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.UI.WPF.Network.Services.Messaging;
using System;
using System.Windows;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.Network.Pulse
{
	public class GraphInfo
	{
		public PulseGraph Graph;
		public IMessageFeed<LogRecord> Feed;
		public Size RenderSize;
		public TimeSpan Window;

		public GraphInfo(PulseGraph graph, IMessageFeed<LogRecord> feed, Size renderSize, TimeSpan window)
		{
			Graph = graph;
			Feed = feed;
			RenderSize = renderSize;
			Window = window;
		}

		public bool CanRender()
		{
			// Only the feed is checked; the size and window do not affect the result.
			return Feed != null;
		}
	}
}
