/*
 * Carries one location-plus-signal-strength sample for a watch key and application, built either
 * from GPS and RSSI event objects or from plain numbers, and renders it as a single log line
 * through Dump.
 */
using System;

using GALVETIX.Time;
using GALVETIX.Shared.Swift.Data;
using GALVETIX.Shared.Swift.Event;

namespace GALVETIX.Watch.Objects.SwiftAgent
{
    public class OutboundLocationRssi
    {
        public WatchKey Wid;
        public Guid ApplicationId;
        public short? SiteId;
        public int? PeerId;
        public DateTimeEx Time;
        public double Latitude;
        public double Longitude;
        public double Rssi;
        public uint Src;

        /// <summary>
        /// Takes latitude and longitude from the GPS point and the level from the RSSI event. Both
        /// objects are dereferenced here, so neither may be null.
        /// </summary>
        public OutboundLocationRssi(WatchKey wid, Guid appId, short? siteId, int? peerId, DateTimeEx dataDatetimeInfo,
            GPSData dataGpsPoint, SwiftRssiDataEvent rssiEvent, uint src)
        {
            Wid = wid;
            ApplicationId = appId;
            SiteId = siteId;
            PeerId = peerId;
            Time = dataDatetimeInfo;
            Latitude = dataGpsPoint.Latitude;
            Longitude = dataGpsPoint.Longitude;
            Rssi = rssiEvent.Rssi;
            Src = src;
        }

        /// <summary>
        /// Sets the same fields as the other constructor, but from plain values, for callers that
        /// already hold the numbers.
        /// </summary>
        public OutboundLocationRssi(WatchKey wid, Guid appId, short? siteId, int? peerId, double latitude, double longitude,
            double rssi, DateTimeEx timestamp, uint src)
        {
                Wid = wid;
                ApplicationId = appId;
                SiteId = siteId;
                PeerId = peerId;
                Latitude = latitude;
                Longitude = longitude;
                Rssi = rssi;
                Time = timestamp;
                Src = src;
        }

        public string Dump()
            {
                // A null SiteId or PeerId formats as empty text, so a sample with no site and peer
                // 5 shows "(app::5)" between the colons.
                return string.Format("{0}: {1:G} ({2})({3}:{4}:{5}) RSSI {6}dB La {7} Lo {8} Src {9}",
                                     nameof(OutboundLocationRssi), Time, Wid, ApplicationId, SiteId, PeerId, Rssi, Latitude, Longitude, Src);
            }
    }
}
