/*
 * A compact summary of an IStatData: a no-channels flag, the call count, and both percentages
 * narrowed to bytes.
 */
using System;

namespace GALVETIX.Watch.Objects.LiveStat
{
	public class StatDataItem
	{
		public bool NoChannelsInConfigToCalculate { get; set; }
		public int CallsCount { get; set; }
		public Byte ChannelsUsageInPercents { get; set; }
		public Byte ChannelsOfflineInPercents { get; set; }

		public StatDataItem(bool noChannelsInConfigToCalculate,
			double channelsUsageInPercents,
			double channelsOfflineInPercents,
			int callsCount)
		{
			NoChannelsInConfigToCalculate = noChannelsInConfigToCalculate;
			// The cast drops the fraction, so 99.9% is stored as 99.
			ChannelsUsageInPercents = (byte)channelsUsageInPercents;
			ChannelsOfflineInPercents = (byte)channelsOfflineInPercents;
			CallsCount = callsCount;
		}

		/// <summary>
		/// NoChannelsInConfigToCalculate is true when the source's state is NoChannels.
		/// </summary>
		public StatDataItem(IStatData stat)
			: this(
			stat.GetState() == StatState.NoChannels,
			stat.GetChannelsUsageInPercents(),
			stat.GetChannelsOfflineInPercents(),
			stat.CallsCount)
		{
		}

		public StatDataItem()
		{
		}
	}
}
