/*
 * Reports a database write queue overflow identified only by the database name, which drives both
 * the hash and the text. The name is written after the base fields and read back in the same
 * order.
 */
using System.IO;
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;
using GALVETIX.Watch.Objects.Rest.Helper;

namespace GALVETIX.Watch.Objects.IM.Detection.StatusEvents {
  public class DatabaseWriteQueueOverflowEvent : Base.StatusEvent {

    public sealed override StatusEventTypesEnum EventType { get; protected set; }
      = StatusEventTypesEnum.DatabaseWriteQueueOverflow;

    public string DbName { get; set; } = string.Empty;

    public DatabaseWriteQueueOverflowEvent() { }

    public DatabaseWriteQueueOverflowEvent(
      DateTimeEx dateTime, string dbName)
      : base(dateTime) {
      DbName = dbName;
    }

    public override int GetHashForParams() {
      return GetHash(DbName);
    }

    public override string GetTextForParams() {
      return $"Database: {DbName}";
    }

    public override void Serialize(BinaryWriter writer) {
      base.Serialize(writer);
      // Null is written as an empty string, so it reads back as "" rather than null.
      writer.Write(DbName ?? "");
    }

    protected override void Deserialize(BinaryReader reader) {
      base.Deserialize(reader);
      DbName = reader.ReadString();
    }
  }
}
