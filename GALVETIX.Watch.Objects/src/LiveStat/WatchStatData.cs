/*
 * Carries three StatDataItem summaries together with minor and major failure counts and a server
 * Guid. The parameterless constructor lets callers set the properties one by one.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using System;

namespace GALVETIX.Watch.Objects.LiveStat
{
	public class WatchStatData
	{
		public StatDataItem Data1H { get; set; }
		public StatDataItem Data8H { get; set; }
		public StatDataItem Data24H { get; set; }

		public int MajorFailures
		{
			get; set;
		}

		public int MinorFailures
		{
			get; set;
		}

		public Guid ServerUuid
		{
			get; set;
		}

		public WatchStatData()
		{
		}

		/// <summary>
		/// Takes minorFailures before majorFailures, the reverse of the assignment order below, so
		/// callers must pass arguments in this order.
		/// </summary>
		public WatchStatData(StatDataItem data1H, StatDataItem data8H, StatDataItem data24H, int minorFailures, int majorFailures, Guid serverId)
		{
			Data1H = data1H;
			Data8H = data8H;
			Data24H = data24H;
			MajorFailures = majorFailures;
			MinorFailures = minorFailures;
			ServerUuid = serverId;
		}
	}
}
