/*
 * Byte codes for application kinds. The numbers are sparse: 0x02, 0x08 and 0x09 are unused, and
 * the MAX_ group runs from 101 to 105 with MAX_system at 112. Casting an unlisted byte gives an
 * unnamed value.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.EngineMirroredObjects
{
    public enum ApplicationTypes : byte
    {
        Unknown = 0x00,
        Repeater = 0x01,
        Enterprise = 0x03,
        Watch = 0x04,
        Mnis = 0x05,
        DigitalSatelliteReceiver = 0x06,
        DigitalVotingRepeater = 0x07,
        XRT = 0x0A,
        XRC = 0x0B,
        MAX_VoiceGW = 101,
        MAX_DataGW = 102,
        MAX_SystemTrunkController = 103,
        MAX_RFSiteRouter = 104,
        MAX_MNIS = 105,
        MAX_system = 112
    }
}
