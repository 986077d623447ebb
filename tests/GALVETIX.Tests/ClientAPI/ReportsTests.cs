using System;
using System.Linq;
using GALVETIX.Shared.Network;
using GALVETIX.Shared.Network.Client;
using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Auth;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByRadio;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsAllChannelsBusy;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsChannelsUsage;
using GALVETIX.Watch.Objects.Commands.Reports.ReportAllChannelsBusy;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.DateRange;
using Xunit;

namespace GALVETIX.Tests.ClientAPI
{
    /// <summary>
    /// Reports of the stand-in, asked as the report controls ask them.
    /// </summary>
    public class ReportsTests : IDisposable
    {
        readonly WatchServerProcess m_server = new WatchServerProcess();
        readonly Client m_client = new Client(new TcpNetworkClient(new NetworkCrypter()), null);

        public ReportsTests()
        {
            m_client.Connect(new NetworkConnectionParam("127.0.0.1", m_server.Port), "operator", "operator", new Device(Guid.NewGuid(), DeviceType.PC, "test console"));
        }

        public void Dispose()
        {
            try { m_client.Disconnect(); } catch { }
            m_server.Dispose();
        }

        /// <summary>
        /// A filter of the range between the two times (set as the controls set them) in the time frame.
        /// </summary>
        static FilterModel filter(DateTimeEx from, DateTimeEx to, TimeFrame frame) =>
            new FilterModel("test", Guid.NewGuid()) { TimeParams = new TimeParams(new DateRangeParams(from, to) { Begin = from, End = to, Timeframe = frame }) };

        /// <summary>
        /// The busy periods' grid opens a period and asks for its calls: the file's first call
        /// (08:00:00, 12 s) made the channels busy with the second (08:00:05) and belongs to it.
        /// </summary>
        [Fact]
        public void BusyPeriodsCalls_TakeTheCallBegunBeforeIt()
        {
            var day = filter(new DateTimeEx(2026, 1, 20, DateTimeExKind.Utc), new DateTimeEx(2026, 1, 21, DateTimeExKind.Utc), TimeFrame.Hour);
            var period = m_client.ExecuteSyncCommand<ReportAllChannelsBusyRequest, ReportAllChannelsBusyResponse>(new ReportAllChannelsBusyRequest { Params = day }).Items.First();
            Assert.Equal(new DateTimeEx(2026, 1, 20, 8, 0, 5, DateTimeExKind.Utc), period.Start);

            var calls = m_client.ExecuteSyncCommand<ReportAllChannelsBusyPartyRequest, ReportAllChannelsBusyPartyResponse>(
                new ReportAllChannelsBusyPartyRequest { Params = filter(period.Start, period.Finish, TimeFrame.Minimum) }).Items;
            Assert.Equal(new ulong[] { 1, 2 }, calls.Select(x => x.Key.SequenceNumber));
        }

        /// <summary>
        /// Channel usage by hour: a point an hour of the range for the channel, the share of the
        /// hour it had a call as a fraction (the chart's axis runs to 1): Repeater 101's slot 1
        /// 25 s at 08:00 (two calls overlapping, 08:00:00-08:00:25) and 45 s at 10:00.
        /// </summary>
        [Fact]
        public void ChannelsUsage_ByHour_ComesHourly_AsAFraction()
        {
            var from = new DateTimeEx(2026, 1, 20, 8, 0, 0, DateTimeExKind.Utc);
            var usage = m_client.ExecuteSyncCommand<AnalyticsChannelsUsageRequest, AnalyticsChannelsUsageResponse>(
                new AnalyticsChannelsUsageRequest { Params = filter(from, from.AddHours(4), TimeFrame.Hour) });

            var points = usage.UsageByChannelMap.Single(x => x.Key.ChannelKey.PeerId == 101).Value;
            Assert.Equal(Enumerable.Range(0, 4).Select(h => from.AddHours(h)), points.Select(p => p.Argument));
            Assert.Equal(new[] { 25d, 0, 45, 0 }, points.Select(p => Math.Round(p.Value * 3600, 6)));
        }

        /// <summary>
        /// All channels busy by hour: a point an hour of the range, the most calls at once and the
        /// disconnected channels (Repeater 102 09:31-09:51) as the disconnected series reads them.
        /// </summary>
        [Fact]
        public void AllChannelsBusy_ByHour_ComesHourly_WithTheDisconnectedChannels()
        {
            var from = new DateTimeEx(2026, 1, 20, 8, 0, 0, DateTimeExKind.Utc);
            var levels = m_client.ExecuteSyncCommand<AnalyticsAllChannelsBusyRequest, AnalyticsAllChannelsBusyResponse>(
                new AnalyticsAllChannelsBusyRequest { Params = filter(from, from.AddHours(4), TimeFrame.Hour) }).MaxLevels;

            Assert.Equal(Enumerable.Range(0, 4).Select(h => from.AddHours(h)), levels.Select(p => p.Argument));
            Assert.Equal(new[] { (2d, 0d), (1, 1), (1, 0), (0, 0) }, levels.Select(p => (p.Value, p.SecondaryValues[0])));
        }

        /// <summary>
        /// A radio's calls by hour come a record per hour they were made in, its Day the hour's
        /// start, as the radio's chart draws them.
        /// </summary>
        [Fact]
        public void RadioActivity_ByHour_ComesByTheHour()
        {
            var from = new DateTimeEx(2026, 1, 20, DateTimeExKind.Utc);
            var calls = m_client.ExecuteSyncCommand<AnalyticsActivitiesByRadioQuantityRequest, AnalyticsActivitiesByRadioQuantityResponse>(
                new AnalyticsActivitiesByRadioQuantityRequest { Params = filter(from, from.AddDays(1), TimeFrame.Hour) }).ResultValue.RadioCalls;

            Assert.Equal(new[] { 8, 9, 10 }.Select(h => from.AddHours(h)), calls.Select(x => x.Day));
        }
    }
}
