/*
 * Reports a device input or output switching on or off. It extends the device status event with a
 * Value flag that is written and read after the base fields.
 */
using System.IO;
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;
using GALVETIX.Watch.Objects.Rest.Helper;

namespace GALVETIX.Watch.Objects.IM.Detection.StatusEvents {
  public class InputOutputChangedEvent : DeviceStatusEvent {

    public sealed override StatusEventTypesEnum EventType { get; protected set; }
      = StatusEventTypesEnum.InputOutputChanged;

    /// <summary>
    /// Значение выключен/включен
    /// </summary>
    public bool Value { get; set; }

    public InputOutputChangedEvent() {
    }

    public InputOutputChangedEvent(DateTimeEx dateTime, WatchKey wid, WatchEventType dataState, bool value)
      : base(dateTime, wid, dataState) {
      Value = value;
    }

    /// <summary>
    /// Hashes only the device key, so on and off events for the same device hash alike.
    /// </summary>
    public override int GetHashForParams() {
      return GetHash(JsonSerializer.Write(Wid));
    }

    /// <summary>
    /// The text shows the device alias and state name but not Value or SystemAlias.
    /// </summary>
    public override string GetTextForParams() {
      return $"Device: {DeviceAlias}; {GetDataStateName()} ";
    }

    public override void Serialize(BinaryWriter writer) {
      base.Serialize(writer);
      writer.Write(Value);
    }

    protected override void Deserialize(BinaryReader reader) {
      base.Deserialize(reader);
      Value = reader.ReadBoolean();
    }
  }
}
