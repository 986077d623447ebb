/*
 * Represents one repeater time slot as a data node keyed by Id, with a mode byte and a
 * control-channel flag serialized as "IsCC". The display name comes from the txtSlot resource, and
 * Update merges a newer copy of the same slot.
 */
using System;
using Newtonsoft.Json;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;
using static GALVETIX.Watch.Objects.Properties.Resources;

namespace GALVETIX.Watch.Objects.Rest.Data.View.Hierarchy.Mototrbo
{
  public class RepeaterSlot : Data<RepeaterSlot>
  {
    private bool m_isControlChannel;

    public int Id { get; set; }
    public byte Mode { get; set; }

    [JsonProperty("IsCC")]
    public bool IsControlChannel
    {
      get => m_isControlChannel;
      set
      {
        if (value == m_isControlChannel)
          return;
        m_isControlChannel = value;
        OnPropertyChanged(nameof(IsControlChannel));
      }
    }

    [JsonIgnore]
    public string Name => string.Format(txtSlot, Id + 1);

    [JsonConstructor]
    public RepeaterSlot()
    {

    }

    public RepeaterSlot(int id, byte mode)
    {
      Id = id;
      Mode = mode;
    }

    public override DataType Type => DataType.RepeaterSlot;

    public override IData GetKeyPart() => new KeySlot(Id);

    public override void Accept(Func<IDataVisitor> f) => f().Visit(this);

    public override void Update(RepeaterSlot source)
    {
      // Mismatched Ids throw InvalidOperationException. Mode has no change check in its setter, so
      // the explicit call is its only notification.
      if (Id != source.Id)
        throw new InvalidOperationException();
      IsControlChannel = source.IsControlChannel;
      OnPropertyChanged(nameof(IsControlChannel));
      Mode = source.Mode;
      OnPropertyChanged(nameof(Mode));
    }

    public override string Dump() => Name + (IsControlChannel ? " ControlChannel" : "");
  }
}
