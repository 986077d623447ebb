/*
 * Combines statistics from several sources into one StatData. Each source is a function called
 * with the shared window, and the counts and durations it returns are summed. Every IStatData
 * member then delegates to that summed StatData, so percentages are computed over the combined
 * channel time. The total is computed once in the constructor; serialization writes it, and
 * Deserialize swaps in a fresh StatData read from the stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GALVETIX.Shared.Common;
using GALVETIX.Time;

namespace GALVETIX.Watch.Objects.LiveStat
{
	public class StatDataComposite : IStatData, ISerializableObject
	{
		class TotalStat
		{
			public IStatData Calc(TimeSpan span, IEnumerable<Func<TimeSpan, IStatData>> items)
			{
				// Starts at now minus the window and moves to the latest CalculationTime that any
				// source reports. With no sources, the result has zero counts, this start time and
				// the NoChannels state.
				var calcTime = DateTimeEx.Now - span;
				var totalCallCount = 0;
				long totalDuration = 0;
				var totalChannelsCount = 0;
				var discTime = TimeSpan.Zero;
				var discCount = 0;

				foreach (var item in items)
				{
					// Each source function is called once per Calc, always with the same span.
					var stat = item(span);

					totalCallCount += stat.CallsCount;
					// Sum of milliseconds kept as long; for example, 30 channels busy for 24 hours
					// gives 2,592,000,000, which exceeds int.MaxValue, so it is capped when passed on.
					totalDuration += stat.ChannelsUsageDuration;
					totalChannelsCount += stat.ChannelsCount;
					discTime += stat.ChannelsOfflineDuration;
					discCount += stat.ChannelsDisconnectCount;

					if (stat.CalculationTime > calcTime)
						calcTime = stat.CalculationTime;
				}

				// Percentages come from the summed totals, so larger sources weigh more. One
				// channel at 50% usage plus three idle channels, with no offline time, gives
				// 1,800,000 / 14,400,000 = 12.5%, not 25%.
				return new StatData(
					span,
					calcTime,
					totalChannelsCount, discTime, discCount, totalCallCount, (int)Math.Min(totalDuration, int.MaxValue));
			}
		}


		IStatData m_stat;

		public StatDataComposite(TimeSpan span, IEnumerable<Func<TimeSpan, IStatData>> items)
		{
			// Sources are read only here, so later changes in them are not reflected.
			m_stat = new TotalStat().Calc(span, items);
		}

		#region Implementation of IStatData

		public int ChannelsCount
		{
			get { return m_stat.ChannelsCount; }
		}

		public int ChannelsUsageDuration
		{
			get { return m_stat.ChannelsUsageDuration; }
		}

		public int CallsCount
		{
			get { return m_stat.CallsCount; }
		}

		public DateTimeEx CalculationTime
		{
			get { return m_stat.CalculationTime; }
		}

		public TimeSpan ChannelsOfflineDuration
		{
			get { return m_stat.ChannelsOfflineDuration; }
		}

		public int ChannelsDisconnectCount
		{
			get { return m_stat.ChannelsDisconnectCount; }
		}

		public double GetChannelsUsageInPercents()
		{
			return m_stat.GetChannelsUsageInPercents();
		}

		public double GetChannelsOfflineInPercents()
		{
			return m_stat.GetChannelsOfflineInPercents();
		}

		public StatState GetState()
		{
			return m_stat.GetState();
		}

		public string Dump()
		{
			// Dump and ToString both return the text of the summed statistics.
			return m_stat.ToString();
		}

		public override string ToString()
		{
			return m_stat.ToString();
		}

		#endregion

		#region Implementation of ISerializableObject

		public void Serialize(BinaryWriter writer)
		{
			m_stat.Serialize(writer);
		}

		public void Deserialize(BinaryReader reader)
		{
			// Replaces the computed total with an empty StatData, built through its internal
			// constructor, before reading.
			m_stat = new StatData();
			m_stat.Deserialize(reader);
		}

		#endregion
	}
}
