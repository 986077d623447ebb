/*
 * Lists the sources a call can come from as byte values. Each member's resource key is taken by
 * nameof from Resources, so a missing or renamed resource entry breaks the build rather than
 * leaving a member without text.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.EngineMirroredObjects
{
    /// <summary>
    /// Unknown is 0xFF while Radio is 0, so a default-initialized field reads as Radio, not
    /// Unknown.
    /// </summary>
    public enum RCMCallSources : byte
    {
        [LocalizableDescription(nameof(Resources.Enum_RCMCallSources_Unknown), typeof(Resources))]
        Unknown = 0xFF,
        [LocalizableDescription(nameof(Resources.Enum_RCMCallSources_Radio), typeof(Resources))]
        Radio = 0x00,
        [LocalizableDescription(nameof(Resources.Enum_RCMCallSources_RemoteSite), typeof(Resources))]
        RemoteSite = 0x01,
        [LocalizableDescription(nameof(Resources.Enum_RCMCallSources_PhonePatch), typeof(Resources))]
        PhonePatch = 0x02,
        /// <summary>
        /// The key is spelled NaiApplication while the member is NAIApplication; the attribute uses
        /// the key, not the member name.
        /// </summary>
        [LocalizableDescription(nameof(Resources.Enum_RCMCallSources_NaiApplication), typeof(Resources))]
        NAIApplication = 0x03
    }
}
