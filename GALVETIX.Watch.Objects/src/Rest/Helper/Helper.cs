/*
 * Display and addressing helpers for MonitoringPeer: a localised device name, host and port with a
 * fallback, and a StateInfo built from the peer's connection flag. The KeyFactory region packs a
 * site ID and a peer ID into one 32-bit ID, with the site in the top 8 bits and the peer in the
 * low 24, and splits them apart again for the system types it supports.
 */
using System;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Properties;
using GALVETIX.Watch.Objects.TrboSystem;

namespace GALVETIX.Watch.Objects.Rest.Helper
{
    public static class Helper
    {
        public static string GetDeviceName(this MonitoringPeer peer)
        {
            // A positive SiteId gives "site.peer", for example SiteId 2 and PeerId 15 give "2.15";
            // otherwise only the peer ID is used.
            string id = peer.SiteId > 0
                            ? string.Format("{0}.{1}", peer.SiteId, peer.PeerId)
                            : $"{peer.PeerId}";
            string info;
            switch (peer.PeerType)
            {
                case ApplicationTypes.Watch:
                    info = Resources.txtWatchPeer;
                    break;
                case ApplicationTypes.Mnis:
                    info = Resources.txtMnis;
                    break;
                // Repeaters use a separate text when they are the master; the inner break still
                // leaves the whole switch.
                case ApplicationTypes.Repeater:
                    {
                        if (peer.IsMaster)
                        {
                            info = Resources.txtMaster;
                            break;
                        }
                        info = Resources.txtPeer;
                        break;
                    }
                default:
                    info = Resources.txtPeer;
                    break;
            }
            // The chosen resource string is used as a format pattern with the ID as {0}.
            return string.Format(info, id);
        }

        public static Tuple<string, int> GetHostAndPort(this MonitoringPeer item)
        {
            // With no endpoint, the host is the NA3 resource text and the port is 0; GetHost and
            // GetPort each call this again.
            if (item.EndPoint == null)
            {
                return Tuple.Create(Resources.NA3, 0);
            }
            return Tuple.Create(item.EndPoint.Address.ToString(), item.EndPoint.Port);
        }

        public static string GetHost(this MonitoringPeer item)
        {
            return item.GetHostAndPort().Item1;
        }

        public static int GetPort(this MonitoringPeer item)
        {
            return item.GetHostAndPort().Item2;
        }

        public static int GetMototrboId(int siteId, int peerId)
        {
            // The site is cut to a byte and the packed uint is cast to int, so sites of 128 and
            // above give a negative result: site 200 packs to 0xC8000000.
            return (int)GetMototrboId((byte)siteId, peerId);
        }

        public static int GetSiteId(this MonitoringPeer item)
        {
            return (int)item.SiteId;
        }

        public static int GetPeerId(this MonitoringPeer item)
        {
            return (int)item.PeerId;
        }

        public static StateInfo CreateState(
            this MonitoringPeer peer, 
            string name, 
            double? latitude, 
            double? longitude,
            string color, 
            bool isLicensed, 
            string message, 
            DateTimeEx? maintenanceModeEndTime)
        {
            return new StateInfo
            {
                Name = name,
                ClientStatus = peer.Connected ? ConnectionStatus.Connected : ConnectionStatus.Disconnected,
                IsLicensed = isLicensed,
                Message = message,
                Latitude = latitude,
                Longitude = longitude,
                Color = color,
                MaintenanceModeEndTime = maintenanceModeEndTime,
            };
        }

        #region from KeyFactory
        public static uint GetPeerIdFrom(uint peerIdFull)
        {
            // Keeps the low 24 bits: 0x03001234 gives 0x1234.
            return peerIdFull & 0x00FFFFFF;
        }

        public static byte GetSiteIdFrom(uint peerIdFull)
        {
            // Keeps the top 8 bits: 0x03001234 gives 3.
            return (byte)(peerIdFull >> 24);
        }

        public static uint GetMototrboId(byte siteId, uint peerId)
        {
            // Peer bits above 24 are dropped, so site 3 and peer 0x1234 give 0x03001234.
            return (uint)siteId << 24 | (peerId & 0x00FFFFFF);
        }

        public static uint GetMototrboId(byte siteId, int peerId)
        {
            return GetMototrboId(siteId, (uint)peerId);
        }

        public static short ResolveSiteId(WatchSystemType type, uint deviceId)
        {
            // All listed system types split the ID in the same way; any other type throws
            // NotImplementedException.
            switch (type)
            {
                case WatchSystemType.IPSite:
                case WatchSystemType.ConnectPlus:
                case WatchSystemType.CapacityPlus:
                case WatchSystemType.SingleSite:
                case WatchSystemType.ERDM:
                    return GetSiteIdFrom(deviceId);
                default:
                    throw new NotImplementedException();
            }
        }

        public static uint ResolvePeerId(WatchSystemType type, uint deviceId)
        {
            // Same set of supported types as ResolveSiteId, with the same exception for any other
            // type.
            switch (type)
            {
                case WatchSystemType.IPSite:
                case WatchSystemType.ConnectPlus:
                case WatchSystemType.CapacityPlus:
                case WatchSystemType.SingleSite:
                case WatchSystemType.ERDM:
                    return GetPeerIdFrom(deviceId);
                default:
                    throw new NotImplementedException();
            }
        }
        #endregion
    }
}
