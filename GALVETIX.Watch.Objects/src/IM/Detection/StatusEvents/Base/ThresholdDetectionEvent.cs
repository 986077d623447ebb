/*
 * Base for events that report a single measured number. Value is appended to the binary layout
 * after the common fields, and the params hash is fixed at zero unless a subclass overrides it.
 */
using System.IO;
using GALVETIX.Time;

namespace GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base
{
	public abstract class ThresholdDetectionEvent : StatusEvent
    {
        public double Value;

        protected ThresholdDetectionEvent()
        {

        }

        protected ThresholdDetectionEvent(DateTimeEx dateTime, double value)
            : base(dateTime)
        {
            Value = value;
        }

        public override int GetHashForParams()
        {
            return 0;
        }

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);

            // Subclass fields are written after Value, so Value must stay first in both Serialize
            // and Deserialize.
            writer.Write(Value);
        }

        protected override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);

            Value = reader.ReadDouble();
        }
    }
}
