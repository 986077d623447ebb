/*
 * Holds the observable view of one network peer, keyed by PeerId: its subtype, site and peer ids,
 * endpoint, services, protocol, state, MNIS status and health. Each setter compares against the
 * stored value and raises a property-changed notification only on a real change. The Health setter
 * also raises HealthPeerDataChangedEvent with the old and new values. Instances come from
 * PeerParameters or JSON and are then refreshed in place by Update from a newer copy.
 */
using System;
using GALVETIX.Watch.Objects.TrboSystem;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Commands.Health;
using Newtonsoft.Json;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;
using GALVETIX.Watch.Objects.Rest.Data.View.DiagMototrboPeers;
using GALVETIX.Shared.Status;
using GALVETIX.Watch.Objects.TrboSystem.Diagnostics;
using GALVETIX.Watch.Objects.EngineMirroredObjects.XNL.Messages.XCMP.Repeater;

namespace GALVETIX.Watch.Objects.Rest.Data.View.Hierarchy.Mototrbo
{
  public class MototrboPeer : Data<MototrboPeer>, IDataWithState
  {
    /// <summary>
    /// Handlers receive the replaced and the new HealthPeerData; it is not raised when Update
    /// merges health in place, because that path bypasses the setter.
    /// </summary>
    [JsonIgnore]
    public EventHandler<(HealthPeerData oldValue, HealthPeerData newValue)> HealthPeerDataChangedEvent;

    private PeerType m_subtype;
    public PeerType Subtype
    {
      get => m_subtype;
      set
      {
        // Every setter below returns early on an equal value, so listeners are notified only when
        // the stored value actually changes.
        if (value == m_subtype) return;
        m_subtype = value;
        OnPropertyChanged(nameof(Subtype));
      }
    }

    private int m_siteId;
    public int SiteId
    {
      get => m_siteId;
      set
      {
        if (value == m_siteId) return;
        m_siteId = value;
        OnPropertyChanged(nameof(SiteId));
      }
    }

    private int m_peerId;
    public int PeerId
    {
      get => m_peerId;
      set
      {
        if (value == m_peerId) return;
        m_peerId = value;
        OnPropertyChanged(nameof(PeerId));
      }
    }

    private string m_hostname;
    public string Hostname
    {
      get => m_hostname;
      set
      {
        if (value == m_hostname) return;
        m_hostname = value;
        OnPropertyChanged(nameof(Hostname));
      }
    }

    private int m_port;
    public int Port
    {
      get => m_port;
      set
      {
        if (value == m_port) return;
        m_port = value;
        OnPropertyChanged(nameof(Port));
      }
    }

    private int m_services;
    public int Services
    {
      get => m_services;
      set
      {
        if (value == m_services) return;
        m_services = value;
        OnPropertyChanged(nameof(Services));
      }
    }

    private int m_protocol;
    public int Protocol
    {
      get => m_protocol;
      set
      {
        if (value == m_protocol) return;
        m_protocol = value;
        OnPropertyChanged(nameof(Protocol));
      }
    }

    private StateInfo m_state;
    public StateInfo State
    {
      get => m_state;
      set
      {
        // The static Equals treats two nulls, or two StateInfo objects equal by their own Equals,
        // as unchanged, so no notification is raised.
        if (Equals(value, m_state)) return;
        m_state = value;
        OnPropertyChanged(nameof(State));
      }
    }

    private MnisStatusTypes m_mnisStatus = MnisStatusTypes.UnsetValue;
    public MnisStatusTypes MnisStatus
    {
      get => m_mnisStatus;
      set
      {
        if (value == m_mnisStatus) return;
        m_mnisStatus = value;
        OnPropertyChanged(nameof(MnisStatus));
      }
    }

    private HealthPeerData m_health;
    public HealthPeerData Health
    {
      get => m_health;
      set
      {
        if (Equals(value, m_health))
          return;
        // The old value is captured before assignment so the event can report both; replacing
        // health A with B invokes handlers with (A, B), and setting null afterwards gives (B,
        // null).
        var oldValue = m_health;
        m_health = value;
        HealthPeerDataChangedEvent?.Invoke(this, (oldValue, m_health));
        OnPropertyChanged(nameof(Health));
      }
    }

    [JsonConstructor]
    public MototrboPeer() { }

    public MototrboPeer(PeerParameters obj)
      : this(obj.Type, obj.State, obj.Services, obj.Hostname, obj.Port,
        obj.SiteId, obj.PeerId, obj.Protocol, obj.Health, obj.MnisStatus)
    { }

    /// <summary>
    /// Accepts only the Watch, MNIS, Radio or None subtypes and throws InvalidOperationException
    /// for any other, such as PeerType.XRC. state must be non-null because its ViewState is
    /// recomputed here.
    /// </summary>
    public MototrboPeer(PeerType type, StateInfo state, int services, string host, int port, int siteId, int peerId, int protocol, HealthPeerData health, MnisStatusTypes mnis)
    {
      if (
        !(type == PeerType.Watch ||
        type == PeerType.MNIS ||
        type == PeerType.Radio ||
        type == PeerType.None ))
        throw new InvalidOperationException();
      Subtype = type;
      State = state;
      // ViewState is recomputed on the passed StateInfo object itself, which is stored by
      // reference, so the caller's object changes too.
      State.ViewState = State.CalcViewState();
      Services = services;
      Hostname = host;
      Port = port;
      SiteId = siteId;
      PeerId = peerId;
      Protocol = protocol;
      Health = health;
      MnisStatus = mnis;
    }

    public override DataType Type => DataType.Peer;

    /// <summary>
    /// The key is built from PeerId alone; SiteId takes no part in it.
    /// </summary>
    public override IData GetKeyPart() => new KeyPeer(PeerId);

    /// <summary>
    /// Copies every field from a newer snapshot without first comparing keys, unlike
    /// UserDto.Update.
    /// </summary>
    public override void Update(MototrboPeer other)
    {
      Subtype = other.Subtype;
      // The explicit calls after each assignment raise a notification even when the setter saw an
      // equal value, so every field is announced on every Update, and twice when it did change.
      OnPropertyChanged(nameof(Subtype));
      SiteId = other.SiteId;
      OnPropertyChanged(nameof(SiteId));
      PeerId = other.PeerId;
      OnPropertyChanged(nameof(PeerId));
      // An unset view state on the incoming state is computed on the source object before merging,
      // so State.Update receives a computed value rather than UnsetValue.
      if (other.State.ViewState == ViewState.UnsetValue)
        other.State.ViewState = other.State.CalcViewState();
      State.Update(other.State);
      Hostname = other.Hostname;
      OnPropertyChanged(nameof(Hostname));
      Port = other.Port;
      OnPropertyChanged(nameof(Port));
      Services = other.Services;
      OnPropertyChanged(nameof(Services));
      // There are three cases. A null source clears Health through the setter. A first value is
      // copied into a new HealthPeerData through the setter. An existing value is updated in
      // place, which raises neither HealthPeerDataChangedEvent nor a Health property change.
      if (other.Health == null)
        Health = null;
      else if (Health == null)
        Health = new HealthPeerData(other.Health);
      else
        Health.Update(other.Health);
      Protocol = other.Protocol;
      OnPropertyChanged(nameof(Protocol));
      MnisStatus = other.MnisStatus;
      OnPropertyChanged(nameof(MnisStatus));
    }

    public override void Accept(Func<IDataVisitor> f) => f().Visit(this);

    /// <summary>
    /// Type here is the DataType override, always DataType.Peer, not Subtype.
    /// </summary>
    public override string Dump() => $@"[{SiteId}.{PeerId}]{State.Name}:{State.ClientStatus} ({Type})";
  }
}
