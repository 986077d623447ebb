/*
 * A repeater node of the view hierarchy, made from peer parameters or from JSON. The constructor
 * accepts only repeater kinds and works out the view state once. Update copies every field from
 * another instance. It raises a change notification for most fields even when nothing changed. It
 * updates the existing control-info object instead of replacing it. The level-aware Update can
 * then mark a connected repeater as having no RDAC data. CreateControlInfo fills control info and
 * alarms from an RDAC state.
 */
using System;
using System.Linq;
using GALVETIX.Watch.Objects.TrboSystem;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using Newtonsoft.Json;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;
using GALVETIX.Watch.Objects.Rest.Data.View.DiagMototrboPeers;
using GALVETIX.Shared.Status;
using GALVETIX.Watch.Objects.TrboSystem.Diagnostics;
using GALVETIX.Watch.Objects.EngineMirroredObjects.XNL.Messages.XCMP.Repeater;

namespace GALVETIX.Watch.Objects.Rest.Data.View.Hierarchy.Mototrbo
{
  /// <summary>
  /// Repeater record keyed by PeerId; Update copies all fields and always raises notifications.
  /// </summary>
  public class MototrboRepeater : Data<MototrboRepeater>, IDataWithState
  {
    public PeerType Subtype { get; set; }
    public StateInfo State { get; set; }
    public int Services { get; set; }
    public string Hostname { get; set; }
    public int Port { get; set; }
    public int SiteId { get; set; }
    public int PeerId { get; set; }
    public int Protocol { get; set; }
    public bool IsMaster { get; set; }
    public byte Slot1Mode { get; set; }
    public byte Slot2Mode { get; set; }
    public RepeaterControlInfo ControlInfo { get; set; }

    [JsonConstructor]
    public MototrboRepeater() { }

    public MototrboRepeater(PeerParameters obj)
      : this(obj.Type, obj.State, obj.Services, obj.Hostname, obj.Port, obj.SiteId, obj.PeerId, 
          obj.Protocol, obj.IsMaster, obj.Slot1Mode, obj.Slot2Mode, obj.ControlInfo) { }

    /// <summary>
    /// PeerType here is this namespace's enum, so the allowed values are Repeater (1), XRT (10) and
    /// XRC (11).
    /// </summary>
    public MototrboRepeater(PeerType type, StateInfo state, int services, string host, int port, int siteId, int peerId, int protocol, bool isMaster, byte slot1Mode, byte slot2Mode, RepeaterControlInfo rci)
    {
      // Only repeater kinds are allowed; others throw InvalidOperationException.
      if( type != PeerType.Repeater && type != PeerType.XRT && type != PeerType.XRC)
        throw new InvalidOperationException();
      IsMaster = isMaster;
      Subtype = type;
      State = state;
      // State must not be null, since its view state is written straight away.
      State.ViewState = State.CalcViewState();
      Services = services;
      Hostname = host;
      Port = port;
      SiteId = siteId;
      PeerId = peerId;
      Protocol = protocol;
      Slot1Mode = slot1Mode;
      Slot2Mode = slot2Mode;
      ControlInfo = rci;
    }

    public override DataType Type => DataType.Repeater;

    /// <summary>
    /// The key part uses PeerId alone; SiteId is not part of it.
    /// </summary>
    public override IData GetKeyPart() => new KeyPeer(PeerId);

    public override void Accept(Func<IDataVisitor> f) => f().Visit(this);

    //don't process level 0, because RDAC state already defined from GALDEZO state
    public void Update(MototrboRepeater other, MonitoringLevel level)
    {
      Update(other);
      // Update has just made sure ControlInfo exists, so this turns on its state's numeric value
      // being 0. For example, a repeater that is Connected, has no worst alarm and is monitored at
      // a level other than None becomes NoRdacData.
      if (State.ViewState == ViewState.Connected && State.WorstAlarm == null && level != MonitoringLevel.None &&
        (ControlInfo == null || (ushort)ControlInfo.State == 0))
        State.ViewState = ViewState.NoRdacData;
    }

    public override void Update(MototrboRepeater other)
    {
      // These are plain auto-properties, so each assignment is followed by an explicit
      // notification, raised even if the value is the same.
      Subtype = other.Subtype;
      OnPropertyChanged(nameof(Subtype));
      SiteId = other.SiteId;
      OnPropertyChanged(nameof(SiteId));
      PeerId = other.PeerId;
      OnPropertyChanged(nameof(PeerId));
      // This writes to the incoming object, so an unset view state is worked out before it is
      // copied rather than copied as unset.
      if (other.State.ViewState == ViewState.UnsetValue)
        other.State.ViewState = other.State.CalcViewState();
      // State is updated in place and no notification is raised for State itself; both State
      // objects must be non-null.
      State.Update(other.State);
      Hostname = other.Hostname;
      OnPropertyChanged(nameof(Hostname));
      Port = other.Port;
      OnPropertyChanged(nameof(Port));
      Services = other.Services;
      OnPropertyChanged(nameof(Services));
      Protocol = other.Protocol;
      OnPropertyChanged(nameof(Protocol));
      IsMaster = other.IsMaster;
      OnPropertyChanged(nameof(IsMaster));
      // Ensures ControlInfo is never null after Update, so callers can read it without checking.
      if (ControlInfo == null)
      {
        ControlInfo = new RepeaterControlInfo();
        OnPropertyChanged(nameof(ControlInfo));
      }
      // A missing incoming control info clears the existing object instead of dropping it, keeping
      // the same instance.
      if (other.ControlInfo == null)
      {
        ControlInfo.Clear();
        OnPropertyChanged(nameof(ControlInfo));
      }
      else if (!RepeaterControlInfo.PropertyComparer.Equals(ControlInfo, other.ControlInfo))
      {
        // The comparer ignores RadioName, so if only the radio name differs, it is not copied.
        ControlInfo.Update(other.ControlInfo);
        OnPropertyChanged(nameof(ControlInfo));
      }
      Slot1Mode = other.Slot1Mode;
      OnPropertyChanged(nameof(Slot1Mode));
      Slot2Mode = other.Slot2Mode;
      OnPropertyChanged(nameof(Slot2Mode));
    }

    /// <summary>
    /// Control info is set only once the state has loaded; alarms are rebuilt from detected
    /// entries, highest severity first.
    /// </summary>
    public static void CreateControlInfo(MototrboRepeater retr, RDACState rdacState)
    {
      // If the state has not loaded, ControlInfo is set to null.
      retr.ControlInfo = rdacState.StateLoaded ? new RepeaterControlInfo(rdacState) : null;
      var list = rdacState.AlarmStates.Where(x => x.AlarmState == RepeaterAlarmStates.Detected).
        Select(x => new AlarmData(x)).
        ToList();
      // Sorts from highest to lowest severity, because b is compared with a.
      list.Sort((a, b) => b.Severity.CompareTo(a.Severity));
      // The existing alarm collection is emptied and refilled, not replaced.
      retr.State.Alarms.Clear();
      foreach (var elem in list)
        retr.State.Alarms.Add(elem);
    }

    /// <summary>
    /// For example, SiteId 2 and PeerId 15 give "[2.15]" followed by the name, the client status
    /// and the subtype.
    /// </summary>
    public override string Dump() => $@"[{SiteId}.{PeerId}]{State.Name}:{State.ClientStatus} ({Subtype})";
  }
}
