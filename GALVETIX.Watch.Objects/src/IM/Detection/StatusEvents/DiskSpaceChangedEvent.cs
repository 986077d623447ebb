/*
 * Reports a disk's used-space percentage as a threshold event. The disk name is added after the
 * base binary fields, and write and read keep the same order.
 */
using System;
using System.IO;
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;
using GALVETIX.Watch.Objects.Rest.Helper;

namespace GALVETIX.Watch.Objects.IM.Detection.StatusEvents {
  public class DiskSpaceChangedEvent : ThresholdDetectionEvent {

    public sealed override StatusEventTypesEnum EventType { get; protected set; }
      = StatusEventTypesEnum.DiskSpaceChanged;

    public string DiskName { get; set; } = string.Empty;

    public DiskSpaceChangedEvent() { }

    public DiskSpaceChangedEvent(DateTimeEx dateTime, double value, string diskName)
      : base(dateTime, value) {
      DiskName = diskName;
    }

    public override string GetTextForParams() {
      // Trim strips backslashes and colons from both ends, and Value is rounded to two places. For
      // example, 'C:\' and 87.456 give "Disk C, Used space: 87.46%".
      return $"Disk {DiskName.Trim(new[] { '\\', ':' })}, Used space: {Math.Round(Value, 2)}%";
    }

    public override void Serialize(BinaryWriter writer) {
      base.Serialize(writer);
      // Null is written as an empty string, so it reads back as "".
      writer.Write(DiskName ?? "");
    }

    protected override void Deserialize(BinaryReader reader) {
      base.Deserialize(reader);
      DiskName = reader.ReadString();
    }
  }
}
