/*
 * Records a device entering or leaving maintenance mode. It carries whether the mode ended by
 * timer, an optional stop time, whether child nodes are included, and a note. The binary form
 * appends these after the base device fields, with a presence flag before the optional stop time,
 * and Deserialize reads them back in the same order.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;
using GALVETIX.Watch.Objects.Rest.Helper;
using System.IO;

namespace GALVETIX.Watch.Objects.IM.Detection.StatusEvents {
  public class MaintenanceModeChangedEvent : DeviceStatusEvent {

    public sealed override StatusEventTypesEnum EventType { get; protected set; }
      = StatusEventTypesEnum.MaintenanceModeChanged;

    /// <summary>
    /// Время отключения режима обслуживания, в случае если этот режим был отключен по таймеру
    /// </summary>
    public DateTimeEx? StopTime { get; set; }
    /// <summary>
    /// Значение выключен/включен
    /// </summary>
    public bool Value { get; set; }
    /// <summary>
    /// Флаг отключен по таймеру
    /// </summary>
    public bool ByTimer { get; set; }
    /// <summary>
    /// Флаг, применить ли режим "обслуживания" для всех дочерних узлов
    /// </summary>
    public bool IncludeChildren { get; set; }
    /// <summary>
    /// Комментарий
    /// </summary>
    public string Note { get; set; }

    public MaintenanceModeChangedEvent() {
    }

    /// <summary>
    /// This constructor always passes Unset as the base data state; on or off travels in Value
    /// instead.
    /// </summary>
    public MaintenanceModeChangedEvent(
      DateTimeEx dateTime,
      WatchKey wid,
      bool value,
      string note,
      DateTimeEx? time,
      bool byTimer,
      bool includeChildren)
      : base(dateTime, wid, WatchEventType.Unset) {
      Value = value;
      Note = note;
      StopTime = time;
      ByTimer = byTimer;
      IncludeChildren = includeChildren;
    }

    /// <summary>
    /// Hashes only the device key, so any two maintenance events for one device hash alike whatever
    /// their settings.
    /// </summary>
    public override int GetHashForParams() {
      return GetHash(JsonSerializer.Write(Wid));
    }

    /// <summary>
    /// Trace: Value false, ByTimer true, StopTime set, IncludeChildren false and no Note give
    /// "Device: ...; Maintenance mode: Off; by timer;  StopTime: ...; Not applied for child nodes".
    /// When Value is true the by-timer or by-stop part is left out.
    /// </summary>
    public override string GetTextForParams() {
      return $"Device: {(string.IsNullOrWhiteSpace(SystemAlias) ? "" : SystemAlias + " ") + DeviceAlias}; " +
        "Maintenance mode: " + (Value ? "On; " : "Off; ") +
          (!Value
            ? ByTimer
              ? "by timer; "
              : "by stop; "
            : "") +
          (StopTime.HasValue ? $" StopTime: {StopTime}; " : "") +
          (IncludeChildren
            ? "Applied for child nodes"
            : "Not applied for child nodes") +
          (string.IsNullOrWhiteSpace(Note) ? "" : "; Note: " + Note);
    }

    public override void Serialize(BinaryWriter writer) {
      base.Serialize(writer);
      writer.Write(Value);
      writer.Write(ByTimer);
      writer.Write(IncludeChildren);
      // A null Note is written as empty, so it reads back as "".
      writer.Write(Note ?? string.Empty);
      // The flag tells Deserialize whether a DateTimeEx follows.
      writer.Write(StopTime != null);
      if (StopTime == null) {
        return;
      }

      ((DateTimeEx)StopTime).Serialize(writer);
    }

    protected override void Deserialize(BinaryReader reader) {
      base.Deserialize(reader);
      Value = reader.ReadBoolean();
      ByTimer = reader.ReadBoolean();
      IncludeChildren = reader.ReadBoolean();
      Note = reader.ReadString();
      // When the flag is false, StopTime keeps its prior value, which is null on a fresh object.
      if (reader.ReadBoolean()) {
        StopTime = reader.ReadDateTimeEx(false);
      }
    }
  }
}
