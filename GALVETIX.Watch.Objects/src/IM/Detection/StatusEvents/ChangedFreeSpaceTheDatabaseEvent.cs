/*
 * Event for a database fill level. The inherited Value holds the used share in percent, and the
 * database name and its data and maximum sizes are appended to the binary layout after Value.
 */
using System;
using System.IO;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;
using GALVETIX.Watch.Objects.Rest.Helper;

namespace GALVETIX.Watch.Objects.IM.Detection.StatusEvents
{
	public class ChangedFreeSpaceTheDatabaseEvent : ThresholdDetectionEvent
    {
        public sealed override StatusEventTypesEnum EventType { get; protected set; } = StatusEventTypesEnum.FreeSpaceInTheDatabaseChanged;

        public string DbName { get; set; } = String.Empty;
        public double DbDataSizes;
        public double DbMaxSizes;

        public ChangedFreeSpaceTheDatabaseEvent()
        {
        }

        /// <summary>
        /// create event
        /// </summary>
        /// <param name="dateTime">DateTime</param>
        /// <param name="value">value</param>
        /// <param name="dbDataSizes">Database data size</param>
        /// <param name="dbMaxSizes">Database max size</param>
        /// <param name="dbName">Database name</param>
        public ChangedFreeSpaceTheDatabaseEvent(DateTimeEx dateTime, double value, double dbDataSizes, double dbMaxSizes, string dbName)
            : base(dateTime, value)
        {
            DbDataSizes = dbDataSizes;
            DbMaxSizes = dbMaxSizes;
            DbName = dbName;
        }

        public override int GetHashForParams()
        {
            // Only the name feeds the hash, so readings for the same database hash alike whatever
            // their sizes.
            return GetHash(DbName);
        }

        public override string GetTextForParams()
        {
            // Each number is rounded to two decimals, so a Value of 73.456 shows as 73.46%.
            return $"Database name: {DbName}; Busy space in the database {Math.Round(Value, 2)}%; Database max sizes: {Math.Round(DbMaxSizes, 2)} MB; Database data sizes:{Math.Round(DbDataSizes, 2)} MB";
        }

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);

            // A null name is written as empty, and the reads below must follow these three writes
            // in order.
            writer.Write(DbName ?? string.Empty);
            writer.Write(DbDataSizes);
            writer.Write(DbMaxSizes);
        }

        protected override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);

            // These reads start after ThresholdDetectionEvent has consumed Value.
            DbName = reader.ReadString();
            DbDataSizes = reader.ReadDouble();
            DbMaxSizes = reader.ReadDouble();

        }
    }
}
