/*
 * Bit flags for RDAC properties; each named value is a single bit, so several can be combined in
 * one value.
 */
using System;

namespace GALVETIX.Watch.Objects.EngineMirroredObjects
{
    /// <summary>
    /// RDAC poperty ifentifier.
    /// </summary>
    [Flags]
    public enum RDACProperty
    {
        /// <summary>
        /// Because it has no bits, HasFlag(Reserved) is true for every value.
        /// </summary>
        Reserved                    = 0x00,      // Reserved for future use
        Refresh                     = 0x01,      // 00000001
        Undeterminate               = 0x02,      // 00000010
        RepeaterState               = 0x04,      // 00000100
        TransmitPowerLevel          = 0x08,      // 00001000
        ChannelNo                   = 0x10,      // 00010000
        PingRoundtripTime           = 0x20       // 00100000
    }
}
