using System;
using GALVETIX.Watch.Objects.TrboSystem;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Shared.Status;
using Newtonsoft.Json;
using GALVETIX.Watch.Objects.Commands.Health;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;
using System.IO;
using GALVETIX.Watch.Objects.Rest.Data.View.DiagMototrboPeers;
using GALVETIX.Watch.Objects.Properties;
using GALVETIX.Watch.Objects.TrboSystem.Diagnostics;
using GALVETIX.Watch.Objects.EngineMirroredObjects.XNL.Messages.XCMP.Repeater;

namespace GALVETIX.Watch.Objects.Rest.Data.View.Hierarchy.Mototrbo
{
  public static class Helper
  {
    public static string GetDeviceName(this MonitoringPeer peer)
    {
      var id = peer.SiteId > 0 ?
        string.Format("{0}.{1}", peer.SiteId, peer.PeerId) :
        string.Format("{0}", peer.PeerId);

      var peerType = string.Format(
        peer.PeerType == ApplicationTypes.Watch
          ? Resources.txtWatchPeer
          : (peer.PeerType == ApplicationTypes.Mnis
            ? Resources.txtMnis
            : (peer.PeerType == ApplicationTypes.Repeater && peer.IsMaster ? Resources.txtMaster : Resources.txtPeer)),
        id);

      return peerType;
    }

    public static Tuple<string, int> GetHostAndPort(this MonitoringPeer item) => item.EndPoint == null
       ? Tuple.Create(Resources.NA3, 0)
       : Tuple.Create(item.EndPoint.Address.ToString(), item.EndPoint.Port);

    public static string GetHost(this MonitoringPeer item) => item.GetHostAndPort().Item1;

    public static int GetPort(this MonitoringPeer item) => item.GetHostAndPort().Item2;

    public static int GetMototrboId(int siteId, int peerId) => (int)GetMototrboId((byte)siteId, peerId);

    public static int GetSiteId(this MonitoringPeer item) => (int)item.SiteId;

    public static int GetPeerId(this MonitoringPeer item) => (int)item.PeerId;

    public static StateInfo CreateState(this MonitoringPeer peer, string name, double? latitude, double? longitude,
      string color, bool isLicensed, string message) =>
      new StateInfo
      {
        Name = name,
        ClientStatus = peer.Connected ? ConnectionStatus.Unknown : ConnectionStatus.Disconnected,
        IsLicensed = isLicensed,
        Message = message,
        Latitude = latitude,
        Longitude = longitude,
        Color = color
      };

    public static uint GetPeerIdFrom(uint peerIdFull) => peerIdFull & 0x00FFFFFF;

    public static byte GetSiteIdFrom(uint peerIdFull) => (byte)(peerIdFull >> 24);

    public static uint GetMototrboId(byte siteId, uint peerId) => ((uint)(siteId) << 24) | (peerId & (uint)0x00FFFFFF);

    public static uint GetMototrboId(byte siteId, int peerId) => GetMototrboId(siteId, (uint)peerId);

#if !TT
    public static short ResolveSiteId(WatchSystemType type, uint deviceId)
    {
      if (type == WatchSystemType.IPSite ||
        type == WatchSystemType.MNIS ||
        type == WatchSystemType.XRC ||
        type == WatchSystemType.XRT ||
        type == WatchSystemType.ERDM)
      {
        return GetSiteIdFrom(deviceId);
      }

      throw new NotImplementedException();
    }

    public static uint ResolvePeerId(WatchSystemType type, uint deviceId)
    {
      if (type == WatchSystemType.IPSite ||
        type == WatchSystemType.MNIS ||
        type == WatchSystemType.XRC ||
        type == WatchSystemType.XRT ||
        type == WatchSystemType.ERDM)
      {
        return GetPeerIdFrom(deviceId);
      }

      throw new NotImplementedException();
    }


#endif
  }
}
