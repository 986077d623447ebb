/*
 * Holds channel statistics for one time window and derives usage and offline percentages from
 * them. Both percentages are measured against total channel time, which is the window length
 * multiplied by ChannelsCount. Durations are milliseconds: ChannelsUsageDuration is a plain int,
 * while offline time is a TimeSpan. Serialize first runs CheckOfLies, which can rewrite offline
 * and usage time, then writes the fields in the exact order Deserialize reads them back. The
 * internal parameterless constructor leaves the fields unset for Deserialize to fill.
 */
using System;
using System.IO;
using GALVETIX.Shared.Common;
using GALVETIX.Time;

namespace GALVETIX.Watch.Objects.LiveStat
{
	public class StatData : IStatData, ISerializableObject
	{
		/// <summary>
		/// Length of the window the totals cover. It has no property of its own but is written and
		/// read by serialization.
		/// </summary>
		TimeSpan m_timeSpan;

		public StatData(
			TimeSpan timeSpan,
			DateTimeEx calculationDateTime,
			int channelsCount,
			TimeSpan discTime,
			int discCount,
			int callsCount,
			int totalDuration)
		{
			m_timeSpan = timeSpan;

			CalculationTime = calculationDateTime;

			ChannelsCount = channelsCount;

			ChannelsOfflineDuration = discTime;
			ChannelsDisconnectCount = discCount;

			CallsCount = callsCount;
			ChannelsUsageDuration = totalDuration;
		}

		internal StatData()
		{
		}

		#region Implementation of IStatData

		public int ChannelsCount
		{
			get; private set;
		}

		public int ChannelsUsageDuration
		{
			get; private set;
		}

		public int CallsCount
		{
			get; private set;
		}

		public DateTimeEx CalculationTime
		{
			get; private set;
		}

		public TimeSpan ChannelsOfflineDuration
		{
			get; private set;
		}

		public int ChannelsDisconnectCount
		{
			get; private set;
		}

		/// <summary>
		/// Example: a 1 h window (3,600,000 ms) with 2 channels gives 7,200,000 ms of channel time.
		/// Taking away 1,200,000 ms offline leaves 6,000,000 ms online, so 1,500,000 ms of usage
		/// yields 25%.
		/// </summary>
		public double GetChannelsUsageInPercents()
		{
			// A zero span, no channels or no online channel time returns 0, so neither formula ever divides by zero.
			double onlineDuration = m_timeSpan.TotalMilliseconds * ChannelsCount - ChannelsOfflineDuration.TotalMilliseconds;
			if (Math.Abs(m_timeSpan.TotalMilliseconds) < 1 || ChannelsCount == 0 || Math.Abs(onlineDuration) < 1)
				return 0;
			else
				return 100d * ChannelsUsageDuration / onlineDuration;
		}

		/// <summary>
		/// Offline time over total channel time: with the numbers above, 1,200,000 / 7,200,000 is
		/// about 16.7%. Nothing here caps the result, so it can exceed 100 until CheckOfLies runs.
		/// </summary>
		public double GetChannelsOfflineInPercents()
		{
			if (Math.Abs(m_timeSpan.TotalMilliseconds) < 1 || ChannelsCount == 0)
				return 0;
			else
				return 100d * ChannelsOfflineDuration.TotalMilliseconds / (m_timeSpan.TotalMilliseconds * ChannelsCount);
		}

		/// <summary>
		/// Only ChannelsCount decides the state; a count of zero or below gives NoChannels.
		/// </summary>
		public StatState GetState()
		{
			if (ChannelsCount <= 0)
				return StatState.NoChannels;

			return StatState.Normal;
		}

		#endregion

		public string Dump()
		{
			return
				"TimeSpanStat: calculated at " + CalculationTime +
					", TimeSpan " + m_timeSpan +
					", TotalDuration " + TimeSpan.FromMilliseconds(ChannelsUsageDuration) +
					", CallsCount " + CallsCount +
					", ChannelsCount " + ChannelsCount +
					", Disconnected time " + ChannelsOfflineDuration +
					", Disconnections count " + ChannelsDisconnectCount + string.Format(" Usage:{0}% Offline:{1}% State:{2}", GetChannelsUsageInPercents(), GetChannelsOfflineInPercents(), GetState());
		}

		public override string ToString()
		{
			return Dump();
		}

		#region Implementation of ISerializableObject

		/// <summary>
		/// Serializing can change this object, because CheckOfLies rewrites fields before any are
		/// written.
		/// </summary>
		public void Serialize(BinaryWriter writer)
		{

			CheckOfLies();

			CalculationTime.Serialize(writer);
			// The window and the offline time are written as double milliseconds, and the other
			// four fields as Int32. Deserialize must read them in this same order.
			writer.Write(m_timeSpan.TotalMilliseconds);
			writer.Write(ChannelsUsageDuration);
			writer.Write(CallsCount);
			writer.Write(ChannelsCount);
			writer.Write(ChannelsOfflineDuration.TotalMilliseconds);
			writer.Write(ChannelsDisconnectCount);
		}

		public void Deserialize(BinaryReader reader)
		{
			CalculationTime = DateTimeEx.Deserialize(reader, false);

			m_timeSpan = TimeSpan.FromMilliseconds(reader.ReadDouble());

			ChannelsUsageDuration = reader.ReadInt32();
			CallsCount = reader.ReadInt32();
			ChannelsCount = reader.ReadInt32();

			ChannelsOfflineDuration = TimeSpan.FromMilliseconds(reader.ReadDouble());
			ChannelsDisconnectCount = reader.ReadInt32();
		}

		/// <summary>
		/// The offline correction runs first, so the usage check sees the corrected value. Example:
		/// a 1 h window with 1 channel, 600,000 ms usage and 4,000,000 ms offline gives about 111%
		/// offline. Offline then becomes 3,600,000 - 600,000 = 3,000,000 ms, usage comes to exactly
		/// 100%, and usage is left as is.
		/// </summary>
		private void CheckOfLies()
		{
			if (GetChannelsOfflineInPercents() > 100)
			{
				ChannelsOfflineDuration = TimeSpan.FromMilliseconds(m_timeSpan.TotalMilliseconds * ChannelsCount - ChannelsUsageDuration);
			}

			if (GetChannelsUsageInPercents() > 100)
			{
				// Usage is reduced to the channel time left after offline time.
				ChannelsUsageDuration = (int)(m_timeSpan.TotalMilliseconds * ChannelsCount - ChannelsOfflineDuration.TotalMilliseconds);
			}
		}

		#endregion
	}
}
