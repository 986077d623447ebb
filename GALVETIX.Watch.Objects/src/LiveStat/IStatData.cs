/*
 * Read-only contract for a serializable snapshot of channel statistics: counts, durations, its
 * calculation time, derived percentages and a StatState.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using System;

namespace GALVETIX.Watch.Objects.LiveStat
{
    public interface IStatData : ISerializableObject
    {
        int ChannelsUsageDuration { get; }
        TimeSpan ChannelsOfflineDuration { get; }
        int ChannelsCount { get; }
        int CallsCount { get; }
        DateTimeEx CalculationTime { get; }
        int ChannelsDisconnectCount { get; }
        double GetChannelsUsageInPercents();
        double GetChannelsOfflineInPercents();
        StatState GetState();
    }

    /// <summary>
    /// Normal is 0, so a StatState field that is never set reads as Normal.
    /// </summary>
    public enum StatState
    {
        Normal,
        NoChannels
    }
}
