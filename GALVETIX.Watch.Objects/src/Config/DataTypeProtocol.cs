/*
 * Data protocol kinds packed as flags: the high bits form groups and the low bits tell the members
 * of a group apart. Hardcoded is 0x10000000 and Hidden is 0x30000000, which also contains the
 * Hardcoded bit. Unset has the same value as Hidden.
 */
using System;
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.Config
{
    [Flags]
    public enum DataTypeProtocol
    {
        Unset = 0x30000000,

        [LocalizableDescription("Enum_ExtDeviceProtocol_IndoorKTerm", typeof(Resources))]
        IndoorKTerm = 1,

        [LocalizableDescription("Enum_ExtDeviceProtocol_Fs5000LocationService", typeof(Resources))]
        Fs5000LocationService = 3,

        [LocalizableDescription("Enum_ExtDeviceProtocol_TallysmanSpriteService", typeof(Resources))]
        TallysmanSpriteService = 4,

        [LocalizableDescription("Enum_ExtDeviceProtocol_G5sRs232Service", typeof(Resources))]
        G4sRs232Service = 9,

        [LocalizableDescription("Enum_ExtDeviceProtocol_Swift", typeof(Resources))]
        Swift = 11,

        /// <summary>
        /// Ars to Gps are 0x10000000 plus 1 to 4, so each includes the Hardcoded bit; for example,
        /// Tms 0x10000002 &amp; Hardcoded gives Hardcoded.
        /// </summary>
        [LocalizableDescription("Enum_ExtDeviceProtocol_Ars", typeof(Resources))]
        Ars = 0x10000001,

        [LocalizableDescription("Enum_ExtDeviceProtocol_Tms", typeof(Resources))]
        Tms = 0x10000002,

        [LocalizableDescription("Enum_ExtDeviceProtocol_Tlm", typeof(Resources))]
        Tlm = 0x10000003,

        [LocalizableDescription("Enum_ExtDeviceProtocol_Gps", typeof(Resources))]
        Gps = 0x10000004,

        /// <summary>
        /// HTms1 to HGps2 are 0x30000000 plus 5 to 0xA, so they hold both Hidden bits, and they
        /// have no LocalizableDescription.
        /// </summary>
        HTms1 = 0x30000005,
        HTlm1 = 0x30000006,
        HGps1 = 0x30000007,
        HTms2 = 0x30000008,
        HTlm2 = 0x30000009,
        HGps2 = 0x3000000A,

        Hardcoded = 0x10000000,
        Hidden = 0x30000000
    }
}
