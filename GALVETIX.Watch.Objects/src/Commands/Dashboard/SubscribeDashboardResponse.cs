/*
 * Delivers a DataSlice snapshot for one system, written as the WatchKey, a presence flag and then
 * the slice if there is one; on reading, a false flag leaves Data null on a fresh instance.
 */
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Dashboard
{
    public class SubscribeDashboardResponse : ResponseBase
	{
		public WatchKey System;
		public DataSlice Data;

		public SubscribeDashboardResponse()
		{
		}

		public SubscribeDashboardResponse(WatchKey system, DataSlice data)
		{
			System = system;
			Data = data;
		}

		public SubscribeDashboardResponse(BinaryReader reader)
		{
			Deserialize(reader);
		} 
		protected override void OnSerialize(BinaryWriter writer)
		{
			System.Serialize(writer);
			writer.Write(Data != null);
			Data?.Serialize(writer);
		}

		protected override void OnDeserialize(BinaryReader reader)
		{
			System = WatchKey.FromBinary(reader);
			if (reader.ReadBoolean())
				Data = new DataSlice(reader);
		}
	}
}
