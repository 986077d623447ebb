/*
 * Base for events that mark the start or end of an interval without a device. Constructed events
 * get complementary Start and Stop flags and a fixed params hash of zero.
 */
using GALVETIX.Time;

namespace GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base
{
	public abstract class DurationDetectionEvent: StatusEvent
    {
        public bool Start { get; set; }
        public bool Stop { get; set; }

        protected DurationDetectionEvent()
        {
        }

        protected DurationDetectionEvent(DateTimeEx dateTime, bool isStart)
            :base(dateTime)
        {
            Start = isStart;
            Stop = !isStart;
        }

        public override int GetHashForParams()
        {
            return 0;
        }
    }
}
