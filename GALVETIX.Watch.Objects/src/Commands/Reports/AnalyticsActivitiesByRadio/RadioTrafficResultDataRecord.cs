/*
 * Holds one day's data-traffic totals for a radio, split into six kinds: registration, telemetry,
 * text messages, location, system and user. Each kind has a package count as Int32 and a duration
 * as Int64. Serialize writes an id, the day, the six counts and then the six durations, and
 * Deserialize reads them back in exactly that order.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByRadio
{
    public class RadioTrafficResultDataRecord : ISerializableObject
    {
        /// <summary>
        /// No property exposes id. Deserialize assigns it and Serialize writes it back, so a record
        /// that was read keeps its value on the next round trip, while a new record sends 0.
        /// </summary>
        int id;
        private DateTimeEx day;

        private int registrationPackages;
        private int telemetryPackages;
        private int textMessagesPackages;
        private int locationPackages;
        private int systemPackages;
        private int userPackages;

        private long registrationDur;
        private long telemetryDur;
        private long textMessagesDur;
        private long locationDur;
        private long systemDur;
        private long userDur;

        /// <summary>
        /// All counts and durations start at 0, and Day stays at its default until it is set.
        /// </summary>
        public RadioTrafficResultDataRecord()
        {

        }

        public long RegistrationDur
        {
            get => registrationDur;
            set => registrationDur = value;
        }

        public long TelemetryDur
        {
            get => telemetryDur;
            set => telemetryDur = value;
        }

        public long TextMessagesDur
        {
            get => textMessagesDur;
            set => textMessagesDur = value;
        }

        public long LocationDur
        {
            get => locationDur;
            set => locationDur = value;
        }

        public long SystemDur
        {
            get => systemDur;
            set => systemDur = value;
        }

        public long UserDur
        {
            get => userDur;
            set => userDur = value;
        }


        public DateTimeEx Day
        {
            get => day;
            set => day = value;
        }

        public int RegistrationPackages
        {
            get => registrationPackages;
            set => registrationPackages = value;
        }

        public int TelemetryPackages
        {
            get => telemetryPackages;
            set => telemetryPackages = value;
        }

        public int TextMessagesPackages
        {
            get => textMessagesPackages;
            set => textMessagesPackages = value;
        }

        public int LocationPackages
        {
            get => locationPackages;
            set => locationPackages = value;
        }

        public int SystemPackages
        {
            get => systemPackages;
            set => systemPackages = value;
        }

        public int UserPackages
        {
            get => userPackages;
            set => userPackages = value;
        }

        #region ISerializableObject

        /// <summary>
        /// After id and Day the record takes a fixed 72 bytes: six Int32 counts (24 bytes), then
        /// six Int64 durations (48 bytes). Each group runs in the order registration, telemetry,
        /// text messages, location, system, user.
        /// </summary>
        public void Serialize(BinaryWriter writer)
        {
            writer.Write(id);
            Day.Serialize(writer);


            writer.Write(RegistrationPackages);
            writer.Write(TelemetryPackages);
            writer.Write(TextMessagesPackages);
            writer.Write(LocationPackages);
            writer.Write(SystemPackages);
            writer.Write(UserPackages);

            writer.Write(RegistrationDur);
            writer.Write(TelemetryDur);
            writer.Write(TextMessagesDur);
            writer.Write(LocationDur);
            writer.Write(SystemDur);
            writer.Write(UserDur);

        }

        public void Deserialize(BinaryReader reader)
        {
            id = reader.ReadInt32();
            // Day is read with the static DateTimeEx.Deserialize and the flag false, matching the
            // instance Day.Serialize used when writing.
            Day = DateTimeEx.Deserialize(reader, false);


            RegistrationPackages = reader.ReadInt32();
            TelemetryPackages = reader.ReadInt32();
            TextMessagesPackages = reader.ReadInt32();
            LocationPackages = reader.ReadInt32();
            SystemPackages = reader.ReadInt32();
            UserPackages = reader.ReadInt32();

            // The durations start only after all six counts, so adding a new kind means adding it
            // to both blocks, in both methods.
            RegistrationDur = reader.ReadInt64();
            TelemetryDur = reader.ReadInt64();
            TextMessagesDur = reader.ReadInt64();
            LocationDur = reader.ReadInt64();
            SystemDur = reader.ReadInt64();
            UserDur = reader.ReadInt64();
        }

        #endregion
    }
}
