/*
 * Call interruption event kinds with localized names; values start at 1, so default(EventTypes),
 * which is zero, matches no member.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportCallInterruptions
{
    public enum EventTypes
    {
        [LocalizableDescription("Enum_EventTypes_Interrupt", typeof(Resources))]
        Interrupt = 1,
        
        [LocalizableDescription("Enum_EventTypes_DeKey", typeof(Resources))]
        DeKey = 2,
    }
}
