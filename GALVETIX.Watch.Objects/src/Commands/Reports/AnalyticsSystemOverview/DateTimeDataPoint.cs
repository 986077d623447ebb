/*
 * A single data point pairing a DateTimeEx change time with an integer value. Its binary form
 * writes the time first and then the value as a 32-bit int.
 */
using System.IO;
using GALVETIX.Time;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsSystemOverview
{
    public class DateTimeDataPoint
    {
        public DateTimeEx ChangeTime
        {
            get;
            set;
        }

        public int Value
        {
            get;
            set;
        }

        public DateTimeDataPoint(DateTimeEx changeTime, int value)
        {   
            ChangeTime = changeTime;
            Value = value;
        }

        /// <summary>
        /// Used by DeSerialize's object initializer.
        /// </summary>
        public DateTimeDataPoint()
        {
        }

        public override string ToString()
        {
            // Formats the time with the round-trip "o" pattern, followed by a space and the value.
            return ChangeTime.ToString("o") + " " + Value;
        }

        public void Serialize(BinaryWriter writer)
        {
            ChangeTime.Serialize(writer);
            writer.Write(Value);
        }

        /// <summary>
        /// Unlike Serialize, this is a static factory. It reads the time and then the value, in the
        /// order Serialize wrote them.
        /// </summary>
        public static DateTimeDataPoint DeSerialize(BinaryReader reader)
        {
            return new DateTimeDataPoint()
            {
                ChangeTime = DateTimeEx.Deserialize(reader),
                Value = reader.ReadInt32()
            };
        }
    }
}
