/*
 * Event naming a database whose connection was reported as frequently lost. It adds only the
 * database name, which feeds both the params hash and the text and is appended after the common
 * binary fields.
 */
using System;
using System.IO;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;

namespace GALVETIX.Watch.Objects.IM.Detection.StatusEvents
{
	public class FrequentLossOfConnectionWithTheEvent : StatusEvent
    {
        public sealed override StatusEventTypesEnum EventType { get; protected set; } = StatusEventTypesEnum.FrequentLossOfConnectionWithTheBase;

        public string DbName { get; set; } = String.Empty;

        public FrequentLossOfConnectionWithTheEvent()
        {
        }

        /// <summary>
        /// create event
        /// </summary>
        /// <param name="dateTime">DateTime</param>
        /// <param name="dbName">name database</param>
        public FrequentLossOfConnectionWithTheEvent(DateTimeEx dateTime, string dbName)
            :base(dateTime)
        {
            DbName = dbName;
        }

        public override int GetHashForParams()
        {
            // Events for the same database share a hash, and a null name joins as empty.
            return GetHash(DbName);
        }

        public override string GetTextForParams()
        {
            return $"Database: {DbName}";
        }

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);

            // Null is written as empty, so a round trip turns a null name into an empty string.
            writer.Write(DbName ?? "");
        }

        protected override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);

            DbName = reader.ReadString();
        }
    }
}
