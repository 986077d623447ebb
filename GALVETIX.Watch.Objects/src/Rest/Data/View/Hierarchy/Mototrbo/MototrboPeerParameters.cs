/*
 * Collects peer attributes in a mutable builder so that MototrboPeer and RepeaterVirtual can each
 * be constructed from one object. With(MonitoringPeer, ...) fills most fields from a monitored
 * peer, using the Helper extensions plus two caller-supplied delegates. The other With methods
 * overwrite a single field, and every method returns the same instance so calls chain. Convert
 * maps between ApplicationTypes and PeerType by numeric value.
 */
using System;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.TrboSystem;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.View.DiagMototrboPeers;
using GALVETIX.Shared.Status;

using GALVETIX.Watch.Objects.Rest.Data.View.Hierarchy.Mototrbo;
using GALVETIX.Watch.Objects.Commands.Health;

namespace GALVETIX.Watch.Objects.Rest.Data.View.Hierarchy.Mototrbo
{
  public class PeerParameters
  {
    /// <summary>
    /// Returns a new instance on every read, so PeerParameters.New starts a fresh chain with
    /// MnisStatus at UnsetValue and all other fields at their defaults.
    /// </summary>
    public static PeerParameters New => new PeerParameters();
    public PeerType Type { get; set; }
    public int SiteId { get; set; }
    public int PeerId { get; set; }
    public string Hostname { get; set; }
    public int Port { get; set; }
    public int Services { get; set; }
    public int Protocol { get; set; }
    public StateInfo State { get; set; }
    public byte Slot1Mode { get; set; }
    public byte Slot2Mode { get; set; }
    public bool IsMaster { get; set; }
    public MnisStatusTypes MnisStatus { get; set; } = MnisStatusTypes.UnsetValue;
    public RepeaterControlInfo ControlInfo { get; set; }
    public MonitoringLevel MonLevel { get; set; }
    public HealthPeerData Health { get; set; }

    /// <summary>
    /// Host and Port come from the peer's endpoint, falling back to the NA3 resource and 0 when
    /// EndPoint is null. getState and then getControlInfo are each invoked once with the peer.
    /// </summary>
    public PeerParameters With(MonitoringPeer peer,
      Func<MonitoringPeer, StateInfo> getState,
      Func<MonitoringPeer, RepeaterControlInfo> getControlInfo,
      MonitoringLevel ml)
    {
      // Convert.To throws InvalidOperationException for application types above 7 other than XRC;
      // because this is the first assignment, such a peer aborts the call before any field is set.
      Type = peer.PeerType.To();
      SiteId = peer.GetSiteId();
      PeerId = peer.GetPeerId();
      Hostname = peer.GetHost();
      Port = peer.GetPort();
      Services = (int)peer.Services;
      Protocol = peer.ProtocolVersion;
      State = getState(peer);
      MnisStatus = peer.MnisStatus;
      Slot1Mode = (byte)peer.Slot1Mode;
      Slot2Mode = (byte)peer.Slot2Mode;
      IsMaster = peer.IsMaster;
      ControlInfo = getControlInfo(peer);
      MonLevel = ml;
      Health = peer.Health;
      return this;
    }

    /// <summary>
    /// Each single-field method below overwrites one field on this same instance and returns it, so
    /// a later call in a chain wins over an earlier one, including over values set by
    /// With(MonitoringPeer, ...).
    /// </summary>
    public PeerParameters With(StateInfo state)
    {
      State = state;
      return this;
    }

    public PeerParameters With(MonitoringLevel level)
    {
      MonLevel = level;
      return this;
    }

    public PeerParameters WithIsMaster(bool isMaster)
    {
      IsMaster = isMaster;
      return this;
    }

    public PeerParameters WithSlot1Mode(byte slot1Mode)
    {
      Slot1Mode = slot1Mode;
      return this;
    }

    public PeerParameters WithSlot2Mode(byte slot2Mode)
    {
      Slot2Mode = slot2Mode;
      return this;
    }

    public PeerParameters With(PeerType type)
    {
      Type = type;
      return this;
    }

    public PeerParameters WithSite(int siteId)
    {
      SiteId = siteId;
      return this;
    }

    public PeerParameters WithPeer(int peerId)
    {
      PeerId = peerId;
      return this;
    }

    public PeerParameters With(string hostname)
    {
      Hostname = hostname;
      return this;
    }

    public PeerParameters WithPort(int port)
    {
      Port = port;
      return this;
    }

    public PeerParameters WithServices(int services)
    {
      Services = services;
      return this;
    }

    public PeerParameters WithProtocol(int protocol)
    {
      Protocol = protocol;
      return this;
    }

    public PeerParameters With(MnisStatusTypes mnis)
    {
      MnisStatus = mnis;
      return this;
    }

    public PeerParameters With(RepeaterControlInfo info)
    {
      ControlInfo = info;
      return this;
    }

    public PeerParameters With(HealthPeerData health)
    {
      Health = health;
      return this;
    }
  }
}

namespace GALVETIX.Watch.Objects.Rest.Data.View.Hierarchy.Mototrbo
{
  public static class Convert
  {
    public static PeerType To(this ApplicationTypes source)
    {
      // XRC is handled first, so it never reaches the range check or the numeric cast.
      if (source == ApplicationTypes.XRC)
        return PeerType.XRC;

      // Any other value up to 7 is cast by number, so ApplicationTypes value 3 becomes PeerType
      // value 3.
      if ((byte)source > 7)
        throw new InvalidOperationException();

      return (PeerType)source;
    }

    /// <summary>
    /// The reverse direction is a plain numeric cast, with neither the XRC special case nor the
    /// range check.
    /// </summary>
    public static ApplicationTypes To(this PeerType source)
    {
      return (ApplicationTypes)source;
    }
  }
}
