// Stand-in for the monitoring server: reports and analytics, counted and grouped from the data file's records.
using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Time;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.Objects.Commands.Ranges;
using GALVETIX.Watch.Objects.Commands.Reports;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByGroup;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByRadio;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsAllChannelsBusy;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsChannelsUsage;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsConcurrencyReport;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsDataOverview;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsFrequencyUsage;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsRSSILevelsGPSOnly;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsRssiLevelsAllData;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsSystemOverview;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsSystemOverview.EngineeringView;
using GALVETIX.Watch.Objects.Commands.Reports.ReportActivitiesByGroup;
using GALVETIX.Watch.Objects.Commands.Reports.ReportActivitiesByRadio;
using GALVETIX.Watch.Objects.Commands.Reports.ReportAllChannelsBusy;
using GALVETIX.Watch.Objects.Commands.Reports.ReportDegradationRssi;
using GALVETIX.Watch.Objects.Commands.Reports.ReportFrequencyUsage;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using GALVETIX.Watch.Objects.NotifyMessages;
using GALVETIX.Watch.Objects.TrboSystem.Usage;

namespace WatchServer
{
    public sealed partial class Server
    {
        private void routeReports()
        {
            route<ReportActivitiesByGroupRequest, ReportActivitiesByGroupResponse>(c => new ReportActivitiesByGroupResponse { Items = groups(calls(c)) });
            route<AnalyticsActivitiesByGroupRequest, AnalyticsActivitiesByGroupResponse>(c =>
            {
                var result = new GroupTrafficResult { Range = range(c) };
                result.SourceRecords.AddRange(groups(calls(c)));
                result.Sources.AddRange(calls(c).Where(x => x.IsGroup && x.Protocol == NotifyClass.Voice).GroupBy(x => x.SourceId)
                    .Select(g => new SourcePieResult { SourceID = (int)g.Key, SourceAlias = g.First().SourceAlias, Value = g.Sum(x => length(x).TotalSeconds) }));
                return new AnalyticsActivitiesByGroupResponse { SystemResult = result };
            });
            route<ReportActivitiesByRadioRequest, ReportActivitiesByRadioResponse>(c => new ReportActivitiesByRadioResponse { SystemResult = radios(c) });
            route<AnalyticsActivitiesByRadioDurationRequest, AnalyticsActivitiesByRadioDurationResponse>(c =>
                new AnalyticsActivitiesByRadioDurationResponse { ResultValue = radioTraffic(c, ((AnalyticsActivitiesByRadioDurationRequest)c.Request).SlotId) });
            route<AnalyticsActivitiesByRadioQuantityRequest, AnalyticsActivitiesByRadioQuantityResponse>(c =>
                new AnalyticsActivitiesByRadioQuantityResponse { ResultValue = radioTraffic(c, ((AnalyticsActivitiesByRadioQuantityRequest)c.Request).SlotId) });
            route<AnalyticsActivitiesByRadioTimeRequest, AnalyticsActivitiesByRadioTimeResponse>(c =>
            {
                // Queries are calls, responses data messages; out by the source radio, in by the target.
                var voice = calls(c).Where(x => x.Protocol == NotifyClass.Voice).ToList();
                var data = calls(c).Where(x => x.Protocol != NotifyClass.Voice).ToList();
                return new AnalyticsActivitiesByRadioTimeResponse
                {
                    ResultValue = new RadioTimeResult
                    {
                        Range = range(c),
                        RadioOutQuery = pie(voice, x => x.SourceId, x => x.SourceAlias),
                        RadioInQuery = pie(voice.Where(x => !x.IsGroup), x => x.TargetId, x => x.TargetAlias),
                        RadioOutResponses = pie(data, x => x.SourceId, x => x.SourceAlias),
                        RadioInResponses = pie(data.Where(x => !x.IsGroup), x => x.TargetId, x => x.TargetAlias),
                    },
                };
            });
            route<AnalyticsAllChannelsBusyRequest, AnalyticsAllChannelsBusyResponse>(c =>
            {
                // Per time frame of the request: the most calls and the most disconnected channels
                // at once, and the calls begun.
                var calls = this.calls(c);
                var busy = steps(calls.Select(span));
                var down = steps(disconnects(c));
                var levels = frames(c).Select(f => (Key: f, Max: most(busy, f, frame(c)), Down: most(down, f, frame(c)),
                    Count: calls.Count(x => x.Start >= f && x.Start < f + frame(c)))).ToList();
                return new AnalyticsAllChannelsBusyResponse
                {
                    ChannelCount = channels(c),
                    Points = levels.Select(h => new ValueArgument2Point { Argument = h.Key, Value = h.Max, Value2 = h.Count }).ToList(),
                    MaxLevels = levels.Select(h => new MultiValueArgumentPoint(new double[] { h.Down }) { Argument = h.Key, Value = h.Max }).ToList(),
                };
            });
            route<AnalyticsConcurrencyReportRequest, AnalyticsConcurrencyReportResponse>(c =>
            {
                var response = new AnalyticsConcurrencyReportResponse();
                response.BusyChannels.AddRange(points(steps(calls(c).Select(span))));
                response.UnavailableChannels.AddRange(points(steps(disconnects(c))));
                response.BusyAndUnavChannels.AddRange(points(steps(calls(c).Select(span).Concat(disconnects(c)))));
                response.BusyChannelsMaxValue = (int)response.BusyChannels.Select(p => p.Value).DefaultIfEmpty().Max();
                response.UnavailableChannelsMaxValue = (int)response.UnavailableChannels.Select(p => p.Value).DefaultIfEmpty().Max();
                response.BusyAndUnavChannelsMaxValue = (int)response.BusyAndUnavChannels.Select(p => p.Value).DefaultIfEmpty().Max();
                return response;
            });
            route<AnalyticsChannelsUsageRequest, AnalyticsChannelsUsageResponse>(c =>
            {
                // Per channel and time frame of the request: the share of the frame in which it had a
                // call, a fraction as the client's axis shows (1 is 100 %).
                var response = new AnalyticsChannelsUsageResponse();
                foreach (var channel in calls(c).GroupBy(x => (x.RepeaterId, x.SiteId, x.PeerId, x.SlotId)))
                {
                    var busy = steps(channel.Select(span));
                    var spans = busy.Zip(busy.Skip(1), (s, next) => (s, next)).Where(x => x.s.Item2 > 0).Select(x => (x.s.Item1, x.next.Item1)).ToList();
                    response.UsageByChannelMap[new RetrCallKey(channel.Key.RepeaterId, channel.Key.SiteId, channel.Key.PeerId, channel.Key.SlotId)] = frames(c)
                        .Select(f => new ValueArgumentPoint(share(spans, f, frame(c)), f, channel.First().PeerAlias)).ToList();
                    response.SystemNames[channel.Key.RepeaterId] = channel.First().SystemAlias;
                }
                response.AvgUsage = response.UsageByChannelMap.Values.SelectMany(p => p).GroupBy(p => p.Argument)
                    .Select(g => new ValueArgumentPoint(g.Sum(p => p.Value) / response.UsageByChannelMap.Count, g.Key, null)).OrderBy(p => p.Argument).ToList();
                return response;
            });
            route<AnalyticsDataOverviewRequest, AnalyticsDataOverviewResponse>(c =>
            {
                // Per time frame of the request: the share of the channels' time the data messages
                // took, a fraction as the client's axis shows.
                var data = calls(c).Where(x => x.Protocol != NotifyClass.Voice).ToList();
                return new AnalyticsDataOverviewResponse
                {
                    SystemResult = new ChanelLoadingResult
                    {
                        Range = range(c),
                        Points = (data.Any() ? frames(c) : new List<DateTimeEx>()).Select(f => new ValueArgumentPoint(share(data.Select(span), f, frame(c)) / channels(c), f, null)).ToList(),
                        Protocols = data.GroupBy(x => x.Protocol).ToDictionary(g => g.Key, g => 100.0 * g.Count() / data.Count),
                    },
                };
            });
            route<AnalyticsFrequencyUsageRequest, AnalyticsFrequencyUsageResponse>(c => new AnalyticsFrequencyUsageResponse { FrequencyData = frequencies(c) });
            route<ReportFrequencyUsageRequest, ReportFrequencyUsageResponse>(c => new ReportFrequencyUsageResponse { FrequencyData = frequencies(c) });
            route<AnalyticsSystemOverviewRequest, AnalyticsSystemOverviewResponse>(c =>
            {
                var usage = steps(calls(c).Select(span));
                disconnects(c, out var sessions);
                return new AnalyticsSystemOverviewResponse
                {
                    ChannelsCount = channels(c),
                    Start = range(c).Begin,
                    Stop = range(c).End,
                    HorizontalResolution = ((AnalyticsSystemOverviewRequest)c.Request).HorizontalResolution,
                    IsNatural = true,
                    Usages = calls(c).GroupBy(x => (x.RepeaterId, x.SiteId, x.PeerId, x.SlotId)).Select(g => dataPoints(steps(g.Select(span)))).ToList(),
                    Disconnected = sessions.GroupBy(s => (s.ApplicationId, s.SiteId, s.PeerId)).Select(g => dataPoints(steps(g.Select(s => (s.Disconnect, s.Connect))))).ToList(),
                    NaturalUsages = usage,
                    NaturalDisconnected = steps(disconnects(c)),
                    OverviewOnOverview = usage,
                    WatchDown = new List<Tuple<DateTimeEx, DateTimeEx>>(),
                    ListOfInterest = calls(c).Select(x => Tuple.Create(x.Start, end(x))).ToList(),
                };
            });
            route<AnalyticsSystemOverviewEngineeringRequest, AnalyticsSystemOverviewEngineeringResponse>(c =>
            {
                disconnects(c, out var sessions);
                return new AnalyticsSystemOverviewEngineeringResponse
                {
                    Start = range(c).Begin,
                    Stop = range(c).End,
                    ChannelsCount = channels(c),
                    WatchDown = new List<Tuple<DateTimeEx, DateTimeEx>>(),
                    RepeatersSessions = sessions,
                    DisconnectedSerie = steps(disconnects(c)),
                    Sessions = new List<Tuple<string, string, GALVETIX.Watch.Objects.TrboSystem.Messages.Rcm.CallControlNotification.CcnRepeatSession>>(),
                    Calls = calls(c).Select(x => new CallRecord
                    {
                        ApplicationId = x.RepeaterId, SystemName = x.SystemAlias, SiteId = x.SiteId, PeerId = x.PeerId, PeerName = x.PeerAlias, SlotId = x.SlotId,
                        Start = x.Start, Stop = end(x), SourceId = (int)x.SourceId, SourceName = x.SourceAlias, TargetId = (int)x.TargetId, TargetName = x.TargetAlias,
                        IsGroup = x.IsGroup, SourceType = x.RcmSource, Protocol = x.Protocol, ProtocolSubtype = x.ProtocolSubType,
                    }).ToList(),
                    UsageSerie = steps(calls(c).Select(span)),
                };
            });
            route<ReportDegradationRssiRequest, ReportDegradationRssiResponse>(c =>
            {
                // Per repeater and radio: the mean RSSI of the range's first and second half, and
                // the readings below the filter's level.
                var middle = range(c).Begin + TimeSpan.FromTicks((range(c).End - range(c).Begin).Ticks / 2);
                var level = ((ReportParamsRequest)c.Request).Params?.RssiLevelModel?.Value ?? -110;
                return new ReportDegradationRssiResponse
                {
                    Records = calls(c).Where(x => x.AvgRssi != null).GroupBy(x => (x.Wid, x.SourceId)).Select(g => new DegradationRssiResultRecord
                    {
                        PeerWid = g.Key.Wid, PeerId = (int)g.First().PeerId, SystemAlias = g.First().SystemAlias, PeerAlias = g.First().PeerAlias,
                        RadioId = (int)g.Key.SourceId, RadioAlias = g.First().SourceAlias,
                        RssiAvgStart = g.Where(x => x.Start < middle).Select(x => x.AvgRssi).Average(),
                        RssiAvgEnd = g.Where(x => x.Start >= middle).Select(x => x.AvgRssi).Average(),
                        CountBadRects = g.Count(x => x.AvgRssi < level), CountGoodRects = g.Count(x => x.AvgRssi >= level), CountAllRects = g.Count(),
                    }).ToList(),
                };
            });
            route<AnalyticsRssiLevelsAllDataRequest, AnalyticsRssiLevelsAllDataResponse>(c =>
                new AnalyticsRssiLevelsAllDataResponse { Source = rssi(c, ((AnalyticsRssiLevelsAllDataRequest)c.Request).OnlyRssiWithGps), RangeSet = rssiRanges });
            route<AnalyticsRssiLevelsGpsOnlyRequest, AnalyticsRssiLevelsGpsOnlyResponse>(c =>
                new AnalyticsRssiLevelsGpsOnlyResponse { Source = rssi(c, true), RangeSet = rssiRanges });
            // The RSSI map is a licensed option, and the stand-in has no licence.
            route<MonitoringMapElementRequest, MonitoringMapElementResponse>(c => new MonitoringMapElementResponse
            {
                NotLicensed = true,
                RectsRx = new Dictionary<WatchKey, List<RssiRect>>(),
                RectsTx = new Dictionary<WatchKey, List<RssiRect>>(),
            });
            route<ReportAllChannelsBusyRequest, ReportAllChannelsBusyResponse>(c =>
                new ReportAllChannelsBusyResponse { ChannelCount = channels(c), Items = allBusy(c).Select(x => new UnipolarSignalFragment(x.Item1, x.Item2)).ToList() });
            route<ReportAllChannelsBusyPartyRequest, ReportAllChannelsBusyPartyResponse>(c =>
            {
                // Every call that overlaps the busy period, those begun before it too: the rest of
                // the filter as for any report, the period by overlap.
                var period = range(c);
                var anyTime = new Call { Request = new ReportAllChannelsBusyPartyRequest { Params = new FilterModel(((ReportParamsRequest)c.Request).Params) { TimeParams = new TimeParams() } } };
                return new ReportAllChannelsBusyPartyResponse { Items = calls(anyTime).Where(x => x.Start < period.End && end(x) > period.Begin).ToList() };
            });
        }

        private List<LogRecord> calls(Call c) => records<LogRecord>().Where(x => passes(x, c.Request)).OrderBy(x => x.Start.Ticks).ToList();

        private Period range(Call c)
        {
            var calls = this.calls(c);
            return ((ReportParamsRequest)c.Request).Params?.TimeParams?.GetRange()
                ?? (calls.Any() ? new Period(calls.First().Start, calls.Max(end)) : new Period(DateTimeEx.Today));
        }

        private int channels(Call c) => calls(c).Select(x => (x.RepeaterId, x.SiteId, x.PeerId, x.SlotId)).Distinct().Count();

        private GALVETIX.Watch.Objects.Config.Ranges.RangeSet rssiRanges => ((LoadRssiRangeSetResponse)stored(typeof(LoadRssiRangeSetResponse))).RangeSet;

        private List<(DateTimeEx, DateTimeEx)> disconnects(Call c) => disconnects(c, out _).ToList();

        private IEnumerable<(DateTimeEx, DateTimeEx)> disconnects(Call c, out List<RepeaterDisconnectSession> sessions)
        {
            sessions = records<RepeaterDisconnectSession>().Where(x => passes(x, c.Request)).ToList();
            return sessions.Select(s => (s.Disconnect, s.Connect));
        }

        private static DateTimeEx end(LogRecord call) => call.Finish ?? call.Start + (call.Duration ?? TimeSpan.Zero);

        private static TimeSpan length(LogRecord call) => end(call) - call.Start;

        private static (DateTimeEx, DateTimeEx) span(LogRecord call) => (call.Start, end(call));

        private static TimeSpan frame(Call c) => ((ReportParamsRequest)c.Request).Params.TimeParams.GetTimeframe().GetSpan();

        /// <summary>
        /// The starts of the request's time frames over its range.
        /// </summary>
        private List<DateTimeEx> frames(Call c) =>
            TimeSeriesBase.GenerateSpans(range(c).Begin, range(c).End, ((ReportParamsRequest)c.Request).Params.TimeParams.GetTimeframe()).ToList();

        /// <summary>
        /// The spans' time within the frame from the start on, as a share of the frame.
        /// </summary>
        private static double share(IEnumerable<(DateTimeEx Start, DateTimeEx End)> spans, DateTimeEx start, TimeSpan frame) => spans
            .Sum(s => Math.Max(0, ((s.End < start + frame ? s.End : start + frame) - (s.Start > start ? s.Start : start)).Ticks)) / (double)frame.Ticks;

        private static DateTimeEx hour(DateTimeEx time) => new DateTimeEx(time.LocalDateTime.Date.AddHours(time.LocalDateTime.Hour));

        /// <summary>
        /// How many of the spans are going on from each start or end on, in time order.
        /// </summary>
        private static List<Tuple<DateTimeEx, int>> steps(IEnumerable<(DateTimeEx Start, DateTimeEx End)> spans)
        {
            var count = 0;
            return spans.SelectMany(s => new[] { (Time: s.Start, Change: 1), (Time: s.End, Change: -1) }).OrderBy(e => e.Time.Ticks).ThenBy(e => e.Change)
                .Select(e => Tuple.Create(e.Time, count += e.Change)).ToList();
        }

        /// <summary>
        /// The most spans going on at once within the frame from the start on, those going on at
        /// its start too.
        /// </summary>
        private static int most(List<Tuple<DateTimeEx, int>> steps, DateTimeEx start, TimeSpan frame) => steps
            .Where(s => s.Item1 > start && s.Item1 < start + frame).Select(s => s.Item2).Append(steps.LastOrDefault(s => s.Item1 <= start)?.Item2 ?? 0).Max();

        private static IEnumerable<ValueArgumentPoint> points(List<Tuple<DateTimeEx, int>> steps) => steps.Select(s => new ValueArgumentPoint(s.Item2, s.Item1, null));

        private static DateTimeDataPoint[] dataPoints(List<Tuple<DateTimeEx, int>> steps) => steps.Select(s => new DateTimeDataPoint(s.Item1, s.Item2)).ToArray();

        /// <summary>
        /// The spans in which every channel of the report has a call.
        /// </summary>
        private List<Tuple<DateTimeEx, DateTimeEx>> allBusy(Call c)
        {
            var steps = Server.steps(calls(c).Select(span));
            return steps.Select((s, i) => (s, i)).Where(x => x.s.Item2 >= channels(c) && x.s.Item2 > 0 && x.i + 1 < steps.Count)
                .Select(x => Tuple.Create(x.s.Item1, steps[x.i + 1].Item1)).ToList();
        }

        private static List<GroupTrafficResultRecord> groups(List<LogRecord> calls)
        {
            var voice = calls.Where(x => x.IsGroup && x.Protocol == NotifyClass.Voice).ToList();
            var total = voice.Sum(x => length(x).Ticks);
            return voice.GroupBy(x => x.TargetId).Select(g => new GroupTrafficResultRecord
            {
                GroupId = (int)g.Key,
                GroupAlias = g.First().TargetAlias,
                TotalVoiceCalls = g.Count(),
                TotalVoiceUsage = TimeSpan.FromTicks(g.Sum(x => length(x).Ticks)),
                AverageVoiceDuration = TimeSpan.FromTicks(g.Sum(x => length(x).Ticks) / g.Count()),
                TotalPerc = total > 0 ? 100.0 * g.Sum(x => length(x).Ticks) / total : 0,
            }).ToList();
        }

        private static List<SourcePieResult2> pie(IEnumerable<LogRecord> calls, Func<LogRecord, uint> radio, Func<LogRecord, string> alias)
        {
            return calls.GroupBy(radio).Select(g => new SourcePieResult2 { SourceId = (int)g.Key, SourceAlias = alias(g.First()), Value = g.Count() }).ToList();
        }

        /// <summary>
        /// Per source radio: voice calls, location (GPS), registration (ARS) and other messages,
        /// counted and timed, with each one's five busiest radios.
        /// </summary>
        private TrafficSourceResult radios(Call c)
        {
            var calls = this.calls(c);
            var result = new TrafficSourceResult { Range = range(c) };
            result.SourceRecords = calls.GroupBy(x => x.SourceId).Select(g =>
            {
                List<LogRecord> of(params NotifyClass[] classes) => g.Where(x => classes.Contains(x.Protocol)).ToList();
                var voice = of(NotifyClass.Voice);
                var gps = of(NotifyClass.Location);
                var ars = of(NotifyClass.Registration);
                var other = g.Except(voice).Except(gps).Except(ars).ToList();
                return new TrafficSourcesResultRecord
                {
                    RadioId = (int)g.Key, RadioAlias = g.First().SourceAlias,
                    TotalVoiceCalls = voice.Count, TotalVoiceUsage = total(voice), AverageVoiceDuration = voice.Any() ? TimeSpan.FromTicks(total(voice).Ticks / voice.Count) : TimeSpan.Zero,
                    TotalGpsPackages = gps.Count, TotalGpsDuration = total(gps), TotalArsPackages = ars.Count, TotalArsDuration = total(ars),
                    TotalOtherPackages = other.Count, TotalOtherDuration = total(other), TotalQty = g.Count(), TotalDuration = total(g),
                    TotalPerc = 100.0 * g.Count() / calls.Count, TotalDurationPerc = total(calls).Ticks > 0 ? 100.0 * total(g).Ticks / total(calls).Ticks : 0,
                };
            }).ToList();
            foreach (var (top, value) in new (SubscribersTop5Result, Func<TrafficSourcesResultRecord, long>)[]
            {
                (result.VoiceQty, r => r.TotalVoiceCalls), (result.VoiceDuration, r => (long)r.TotalVoiceUsage.TotalSeconds),
                (result.GpsQty, r => r.TotalGpsPackages), (result.GpsDuration, r => (long)r.TotalGpsDuration.TotalSeconds),
                (result.ArsQty, r => r.TotalArsPackages), (result.ArsDuration, r => (long)r.TotalArsDuration.TotalSeconds),
                (result.OtherQty, r => r.TotalOtherPackages), (result.OtherDuration, r => (long)r.TotalOtherDuration.TotalSeconds),
                (result.TotalQty, r => r.TotalQty), (result.TotalDuration, r => (long)r.TotalDuration.TotalSeconds),
            })
            {
                top.Top5.AddRange(result.SourceRecords.Where(r => value(r) > 0).OrderByDescending(value).Take(5)
                    .Select(r => new SourcePieResult2 { SourceId = r.RadioId, SourceAlias = r.RadioAlias, Value = value(r) }));
            }
            return result;
        }

        private static TimeSpan total(IEnumerable<LogRecord> calls) => TimeSpan.FromTicks(calls.Sum(x => length(x).Ticks));

        /// <summary>
        /// Per time frame of the request (each record's Day its start): the calls (group and
        /// private) and the data messages by kind, of the slot's radios (any slot for 0).
        /// </summary>
        private RadioTrafficResult radioTraffic(Call c, byte slot)
        {
            var calls = this.calls(c).Where(x => slot == 0 || x.SlotId == slot).ToList();
            var frames = this.frames(c);
            long ticks(IEnumerable<LogRecord> x) => total(x).Ticks;
            return new RadioTrafficResult
            {
                Range = range(c),
                SlotId = slot,
                RepeaterId = calls.Select(x => x.RepeaterId).FirstOrDefault(),
                RadioId = calls.Select(x => x.SourceId).Distinct().Count() == 1 ? (int)calls[0].SourceId : 0,
                RadioAlias = calls.Select(x => x.SourceId).Distinct().Count() == 1 ? calls[0].SourceAlias : null,
                RadioCalls = calls.Where(x => x.Protocol == NotifyClass.Voice).GroupBy(x => frames.Last(f => f <= x.Start)).Select(g => new RadioTrafficResultCallRecord
                {
                    Day = g.Key, CommonCalls = g.Count(), GroupCalls = g.Count(x => x.IsGroup), PrivateCalls = g.Count(x => !x.IsGroup),
                    CommonDur = ticks(g), GroupDur = ticks(g.Where(x => x.IsGroup)), PrivateDur = ticks(g.Where(x => !x.IsGroup)),
                }).ToList(),
                RadioData = calls.Where(x => x.Protocol != NotifyClass.Voice).GroupBy(x => frames.Last(f => f <= x.Start)).Select(g =>
                {
                    IEnumerable<LogRecord> of(NotifyClass kind) => g.Where(x => x.Protocol == kind);
                    return new RadioTrafficResultDataRecord
                    {
                        Day = g.Key,
                        RegistrationPackages = of(NotifyClass.Registration).Count(), RegistrationDur = ticks(of(NotifyClass.Registration)),
                        TelemetryPackages = of(NotifyClass.Telemetry).Count(), TelemetryDur = ticks(of(NotifyClass.Telemetry)),
                        TextMessagesPackages = of(NotifyClass.TextMessages).Count(), TextMessagesDur = ticks(of(NotifyClass.TextMessages)),
                        LocationPackages = of(NotifyClass.Location).Count(), LocationDur = ticks(of(NotifyClass.Location)),
                        SystemPackages = of(NotifyClass.System).Count(), SystemDur = ticks(of(NotifyClass.System)),
                        UserPackages = of(NotifyClass.OptionBoard).Count(), UserDur = ticks(of(NotifyClass.OptionBoard)),
                    };
                }).ToList(),
            };
        }

        /// <summary>
        /// A column a repeater, a row an hour from the range's start: the time its calls took and
        /// the time it was connected.
        /// </summary>
        private FrequencyUsageDataTable frequencies(Call c)
        {
            var table = new FrequencyUsageDataTable { DatePart = DatePart.Hour, FirstRecordTime = hour(range(c).Begin) };
            disconnects(c, out var sessions);
            foreach (var peer in calls(c).GroupBy(x => (x.RepeaterId, x.SiteId, x.PeerId)))
            {
                table.AddColumn(peer.Key.RepeaterId, peer.Key.SiteId, peer.Key.PeerId, peer.First().PeerAlias);
                foreach (var row in peer.GroupBy(x => (int)(hour(x.Start) - table.FirstRecordTime).TotalHours))
                {
                    var start = table.FirstRecordTime + TimeSpan.FromHours(row.Key);
                    var down = sessions.Where(s => s.ApplicationId == peer.Key.RepeaterId && s.PeerId == peer.Key.PeerId)
                        .Sum(s => Math.Max(0, ((s.Connect < start + TimeSpan.FromHours(1) ? s.Connect : start + TimeSpan.FromHours(1)) - (s.Disconnect > start ? s.Disconnect : start)).Ticks));
                    table.AddItem(peer.Key.RepeaterId, peer.Key.SiteId, peer.Key.PeerId, row.Key,
                        new FrequencySingleData { UsageDuration = total(row), ConnectDuration = TimeSpan.FromHours(1) - TimeSpan.FromTicks(down) });
                }
            }
            return table;
        }

        /// <summary>
        /// The calls' mean RSSI readings where they were heard, those with a position only when
        /// asked.
        /// </summary>
        private List<RSSILogRecord> rssi(Call c, bool withGps)
        {
            return calls(c).Where(x => x.AvgRssi != null && (!withGps || (x.GpsLatitude != null && x.GpsLongitude != null))).Select(x => new RSSILogRecord
            {
                SlotId = x.SlotId, AvgRSSI = x.AvgRssi.Value, Latitude = x.GpsLatitude ?? 0, Longitude = x.GpsLongitude ?? 0, Radius = x.GpsRadius ?? 0,
            }).ToList();
        }
    }
}
