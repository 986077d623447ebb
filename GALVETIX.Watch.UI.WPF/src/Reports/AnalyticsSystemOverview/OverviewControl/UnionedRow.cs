/*
 * Brings three kinds of time spans into one row shape: WatchDown spans given as a start/stop
 * tuple, repeater disconnect sessions, and call sessions paired with a system name and a peer
 * name. Each constructor sets Type to tell the rows apart and copies only what its source offers,
 * so any field its source lacks keeps its default. Duration is computed on each read as Stop minus
 * Start.
 */
using System;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsSystemOverview.EngineeringView;
using GALVETIX.Watch.Objects.TrboSystem.Messages.Rcm.CallControlNotification;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.OverviewControl
{
    public class UnionedRow
    {
        public RowType Type { get; set; }

        public DateTimeEx Start { get; set; }
        public DateTimeEx Stop { get; set; }
        public TimeSpan Duration
        {
            get { return this.Stop - this.Start; }
        }

        public Guid ApplicationId { get; set; }
        public string SystemName { get; set; }
        public uint SiteId { get; set; }
        public uint PeerId { get; set; }
        public string PeerName { get; set; }

        /// <summary>
        /// Only the two times are set here; the id, site, peer, name and slot fields stay at their
        /// defaults.
        /// </summary>
        public UnionedRow(Tuple<DateTimeEx, DateTimeEx> watch)
        {
            Type = RowType.WatchDown;
            Start = watch.Item1;
            Stop = watch.Item2;
        }

        /// <summary>
        /// A repeater row runs from the disconnect to the reconnect, so Start takes Disconnect and
        /// Stop takes Connect.
        /// </summary>
        public UnionedRow(RepeaterDisconnectSession repSes)
        {
            Type = RowType.RepeatersConnection;
            Start = repSes.Disconnect;
            Stop = repSes.Connect;
            ApplicationId = repSes.ApplicationId;
            SystemName = repSes.SystemName;
            SiteId = repSes.SiteId;
            PeerId = repSes.PeerId;
            PeerName = repSes.PeerName;
        }

        /// <summary>
        /// Item1 becomes SystemName and Item2 becomes PeerName, while the session's channel key
        /// supplies the application id, site, peer and slot.
        /// </summary>
        public UnionedRow(Tuple<string, string, CcnRepeatSession> tuple)
        {
            var ses = tuple.Item3;
            Type = RowType.Session;
            Start = ses.Start;
            Stop = ses.Finish;
            ApplicationId = ses.Key.ChannelKey.Guid;
            SystemName = tuple.Item1;
            SiteId = ses.Key.ChannelKey.SiteId;
            PeerId = ses.Key.ChannelKey.PeerId;
            PeerName = tuple.Item2;
            SlotId = ses.Key.ChannelKey.Slot.Value;
        }

        /// <summary>
        /// Only the call-session constructor sets SlotId; the other rows keep 0.
        /// </summary>
        public uint SlotId { get; set; }
    }
}
