/*
 * Holds one day's voice-call totals for a radio: counts of common, group and private calls as
 * Int32, and their durations as Int64. Serialize writes the day, then the three counts, then the
 * three durations, and Deserialize reads them back in that order.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByRadio
{
    public class RadioTrafficResultCallRecord : ISerializableObject
    {
        private DateTimeEx day;
        private int commonCalls;
        private int groupCalls;
        private int privateCalls;
        private long commonDur;
        private long groupDur;
        private long privateDur;

        /// <summary>
        /// The parameters come in wire order, counts before durations, which differs from the order
        /// in which the properties are declared below.
        /// </summary>
        public RadioTrafficResultCallRecord(DateTimeEx day, int commonCalls, int groupCalls, int privateCalls, long commonDur, long groupDur, long privateDur)
        {
            this.day = day;
            this.commonCalls = commonCalls;
            this.groupCalls = groupCalls;
            this.privateCalls = privateCalls;
            this.commonDur = commonDur;
            this.groupDur = groupDur;
            this.privateDur = privateDur;
        }

        public RadioTrafficResultCallRecord()
        {

        }

        public DateTimeEx Day
        {
            get => day;
            set => day = value;
        }

        public long GroupDur
        {
            get => groupDur;
            set => groupDur = value;
        }

        public long CommonDur
        {
            get => commonDur;
            set => commonDur = value;
        }


        public long PrivateDur
        {
            get => privateDur;
            set => privateDur = value;
        }

        public int CommonCalls
        {
            get => commonCalls;
            set => commonCalls = value;
        }

        public int GroupCalls
        {
            get => groupCalls;
            set => groupCalls = value;
        }

        public int PrivateCalls
        {
            get => privateCalls;
            set => privateCalls = value;
        }

        #region ISerializableObject

        public void Serialize(BinaryWriter writer)
        {
            // Only these two methods set the wire order: common, group and private counts, then
            // common, group and private durations. Reordering fields or properties does not change
            // it, but any change here must be mirrored in Deserialize.
            Day.Serialize(writer);
            writer.Write(CommonCalls);
            writer.Write(GroupCalls);
            writer.Write(PrivateCalls);
            writer.Write(CommonDur);
            writer.Write(GroupDur);
            writer.Write(PrivateDur);
        }

        public void Deserialize(BinaryReader reader)
        {
            // The day is read through the static DateTimeEx.Deserialize with false as its second
            // argument but written through the instance Day.Serialize, so the two must stay
            // compatible.
            Day = DateTimeEx.Deserialize(reader, false);
            CommonCalls = reader.ReadInt32();
            GroupCalls = reader.ReadInt32();
            PrivateCalls = reader.ReadInt32();
            CommonDur = reader.ReadInt64();
            GroupDur = reader.ReadInt64();
            PrivateDur = reader.ReadInt64();
        }

        #endregion
    }
}
