/*
 * Delivers LiveData for one system: the WatchKey first, then a presence flag, then the LiveData
 * body only when the flag is true, so a null Data round-trips as null. The reader constructor
 * fills the object through the base Deserialize.
 */
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Dashboard {
	public class SubscribeDashboardLiveDataResponse : ResponseBase
	{
		public WatchKey System;
		public LiveData Data;

		public SubscribeDashboardLiveDataResponse()
		{
		}

		public SubscribeDashboardLiveDataResponse(WatchKey system, LiveData data)
		{
			System = system;
			Data = data;
		}

		public SubscribeDashboardLiveDataResponse(BinaryReader reader)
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
				Data = new LiveData(reader);
		}
	}
} 
