/*
 * Event marking the start or end of a long loss of connection to a named database. It builds on
 * the Start/Stop pair from DurationDetectionEvent, and the database name is the only field this
 * class appends to the binary layout.
 */
using System.IO;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;

namespace GALVETIX.Watch.Objects.IM.Detection.StatusEvents
{
	public class LongtermLossOfConnectionWithTheBaseEvent : DurationDetectionEvent
    {
        public sealed override StatusEventTypesEnum EventType { get; protected set; } = StatusEventTypesEnum.LongtermLossOfConnectionWithTheBase;

        public string DbName { get; set; } = string.Empty;

        public LongtermLossOfConnectionWithTheBaseEvent()
        {
        }

        /// <summary>
        /// create event
        /// </summary>
        /// <param name="dateTime">DateTime</param>
        /// <param name="isStart">isStart</param>
        /// <param name="dbName">name database</param>
        public LongtermLossOfConnectionWithTheBaseEvent(DateTimeEx dateTime, bool isStart, string dbName)
            : base(dateTime, isStart)
        {
            DbName = dbName;
        }

        public override int GetHashForParams()
        {
            // Start and end events for one database share a hash, since only the name is hashed.
            return GetHash(DbName);
        }

        public override string GetTextForParams()
        {
            // The name is followed by a semicolon, so "main" gives "Database name: main;".
            return "Database name: " + DbName + ";";
        }

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);

            // A null name is stored as empty.
            writer.Write(DbName ?? "");
        }

        protected override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);

            DbName = reader.ReadString();
        }
    }
}
