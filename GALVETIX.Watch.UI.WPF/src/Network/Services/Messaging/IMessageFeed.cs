/*
 * Describes a feed of items of type T for one owning monitoring object. It has a state, a name and
 * a control-channel flag, returns its ongoing voice and data counts as a pair, and drops expired
 * items against a tick value the caller supplies.
 */
using System;
using System.Collections.Generic;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Network.Objects;

namespace GALVETIX.Watch.UI.WPF.Network.Services.Messaging
{
	public interface IMessageFeed<T> : IDisposable
	{
		IList<T> Items { get; }

		StateInfo State { get; }

		Tuple<int, int> OngoingVoiceOrDataCounts();

		IMonitoringObject Owner { get; }

		bool IsControlChannel { get; }

		string Name { get; }

		void TryRemoveExpired(long nowTicks);
	}
}
