/*
 * Represents a repeater peer by site and peer id, host and state, keyed by PeerId. It is built
 * from PeerParameters or JSON, and the constructor recomputes the view state on the supplied
 * StateInfo. Update merges a newer copy in place.
 */
using System;
using Newtonsoft.Json;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data.View.Hierarchy.Mototrbo
{
  public class RepeaterVirtual : Data<RepeaterVirtual>, IDataWithState
  {
    public int SiteId { get; set; }
    public int PeerId { get; set; }
    /// <summary>
    /// Starts as an empty string for the parameterless constructor; the other constructor assigns
    /// whatever host it is given.
    /// </summary>
    public string Host { get; set; } = "";
    public StateInfo State { get; set; }

    /// <summary>
    /// Excluded from JSON and never copied by Update, so it keeps whatever value was set on this
    /// instance.
    /// </summary>
    [JsonIgnore]
    public uint? ControlChannelId { get; set; }

    [JsonConstructor]
    public RepeaterVirtual() { }

    public RepeaterVirtual(PeerParameters obj)
      : this(obj.State, obj.SiteId, obj.PeerId, obj.Hostname) { }

    public RepeaterVirtual(StateInfo state, int siteId, int peerId, string host)
    {
      State = state;
      State.ViewState = State.CalcViewState();
      SiteId = siteId;

      PeerId = peerId;

      Host = host;
    }

    public override DataType Type => DataType.RepeaterVirtual;

    public override IData GetKeyPart() => new KeyPeer(PeerId);

    /// <summary>
    /// Only SiteId, PeerId and State change here; Host is not copied. SiteId and PeerId are plain
    /// properties, so the explicit calls are their only notifications.
    /// </summary>
    public override void Update(RepeaterVirtual other)
    {
      SiteId = other.SiteId;
      OnPropertyChanged(nameof(SiteId));
      PeerId = other.PeerId;
      OnPropertyChanged(nameof(PeerId));
      if (other.State.ViewState == ViewState.UnsetValue)
        other.State.ViewState = other.State.CalcViewState();
      State.Update(other.State);
    }

    public override void Accept(Func<IDataVisitor> f) => f().Visit(this);

    public override string Dump() => $@"[{SiteId}.{PeerId}]{State.Name}:{State.ClientStatus} ({Type})";
  }
}
