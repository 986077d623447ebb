/*
 * Uses the same layout as the live-data subscription request (WatchKey, then the UnSubscribe flag)
 * but under the Dashboard command; the convenience constructor defaults UnSubscribe to false.
 */
using System.IO;
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Dashboard
{
    public class SubscribeDashboardRequest : RequestBase
	{
		public WatchKey System;
		public bool UnSubscribe;

		public override CommandEnum Command => CommandEnum.Dashboard;

		public SubscribeDashboardRequest()
		{
		}

		public SubscribeDashboardRequest(WatchKey system, bool unSubscribe = false)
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
