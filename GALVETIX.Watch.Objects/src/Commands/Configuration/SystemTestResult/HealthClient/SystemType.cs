/*
 * Kinds of monitored system in health test results, numbered 0 to 6 with Unknown as the zero
 * default. Each member's LocalizableDescription names an Enum_SystemType_ key that is looked up in
 * the Resources class for its display text. The keys are string literals, so renaming a member
 * does not change the text it displays.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient
{
    public enum SystemType
    {
        [LocalizableDescription("Enum_SystemType_Unknown", typeof(Resources))]
        Unknown = 0,
        
        [LocalizableDescription("Enum_SystemType_Galdezo", typeof(Resources))]
        Galdezo = 1,
        
        [LocalizableDescription("Enum_SystemType_Cp", typeof(Resources))]
        Cp = 2,
        
        [LocalizableDescription("Enum_SystemType_Lcp", typeof(Resources))]
        Lcp = 3,
        
        [LocalizableDescription("Enum_SystemType_Erdm", typeof(Resources))]
        Erdm = 4,
        
        [LocalizableDescription("Enum_SystemType_CapMax", typeof(Resources))]
        CapMax = 5,
        
        [LocalizableDescription("Enum_SystemType_Swift", typeof(Resources))]
        Swift = 6,
    }
}
