/*
 * Byte-backed peer kinds with fixed numeric codes; the numbers 2, 8 and 9 have no name.
 */
namespace GALVETIX.Watch.Objects.Rest.Data.View.Hierarchy.Mototrbo
{
    public enum PeerType : byte
    {
        Unknown = 0,
        Repeater = 1,
        Enterprise = 3,
        Watch = 4,
        Mnis = 5,
        DigitalSatelliteReceiver = 6,
        DigitalVotingRepeater = 7,
        XRT = 10,
        XRC = 11
    }
}
