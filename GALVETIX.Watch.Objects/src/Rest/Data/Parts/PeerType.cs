/*
 * Stored in a byte; LogicLab shares 12 with EngineStandalone, so turning 12 into text may yield
 * either name.
 */
namespace GALVETIX.Watch.Objects.Rest.Data.Parts
{
    public enum PeerType : byte
    {
        Unknown = 0,
        Repeater = 1,  // mototrbo
        Enterprise = 3, // mototrbo
        Watch = 4, // mototrbo
        Mnis = 5,
        DigitalSatelliteReceiver = 6,
        DigitalVotingRepeater = 7,
        XRC = 11,
        EngineStandalone = 12,
        EngineRedundant = 13,
        EngineRemoteRedundant = 14,
        LogicLab = EngineStandalone,
    }
}
