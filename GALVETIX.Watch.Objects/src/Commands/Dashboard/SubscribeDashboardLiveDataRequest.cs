/*
 * Asks to subscribe to live dashboard data for one system identified by a WatchKey, or to
 * unsubscribe when UnSubscribe is set. The key is written first through its own Serialize and read
 * back with WatchKey.FromBinary, then the flag follows.
 */
using GALVETIX.Shared.Network;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Dashboard
{
    public class SubscribeDashboardLiveDataRequest : RequestBase
	{
		public WatchKey System;
		public bool UnSubscribe;
		public override CommandEnum Command => CommandEnum.Dashboard_Live_Data;
		public SubscribeDashboardLiveDataRequest()
		{
		}
		public SubscribeDashboardLiveDataRequest(WatchKey system, bool unSubscribe)
		{
			System = system;
			UnSubscribe = unSubscribe;
		}
		public override void Serialize(BinaryWriter writer)
		{
			System.Serialize(writer);
			writer.Write(UnSubscribe);
		}
		public override void Deserialize(BinaryReader reader)
		{
			System = WatchKey.FromBinary(reader);
			UnSubscribe = reader.ReadBoolean();
		}
	}
}
