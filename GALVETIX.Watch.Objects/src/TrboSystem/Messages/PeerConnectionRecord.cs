/*
 * Records a peer connection state with its time and the entity key; as a struct it is copied by
 * value, but the copies share one KeyComposite.
 */
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Rest.Data;

namespace GALVETIX.Watch.Objects.TrboSystem.Messages
{
	public struct PeerConnectionRecord
    {
        public KeyComposite SeKey;
        public DateTimeEx Time;
        public PeerConnectionState State;

        public PeerConnectionRecord(KeyComposite seKey, DateTimeEx time, PeerConnectionState state)
        {
            SeKey = seKey;
            Time = time;
            State = state;
        }
    }
}
