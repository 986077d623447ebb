/*
 * Message classes, mostly single bits (1, 2, 4, 8, 16, 32 and 256) that can be OR-ed into one
 * mask; bits 64 and 128 are not used. Each member has a localisable description key.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.NotifyMessages
{
    [System.Flags]
    public enum NotifyClass
    {
        [LocalizableDescription("Enum_NotifyClass_Registration", typeof(Resources))]
        Registration = 1, // 0b00000001,

        [LocalizableDescription("Enum_NotifyClass_Telemetry", typeof(Resources))]
        Telemetry = 2, // 0b00000010,
          
        [LocalizableDescription("Enum_NotifyClass_TextMessages", typeof(Resources))]
        TextMessages = 4, // 0b00000100, 
        
        [LocalizableDescription("Enum_NotifyClass_Location", typeof(Resources))]
        Location = 8, // 0b00001000

        [LocalizableDescription("Enum_NotifyClass_System", typeof(Resources))]
        System = 16, // 0b00010000

        /// <summary>
        /// RCM is 17, which equals Registration | System. A mask holding both of those classes
        /// therefore compares equal to RCM, and HasFlag(RCM) is true for it.
        /// </summary>
        [LocalizableDescription("Enum_NotifyClass_RCM", typeof(Resources))]
        RCM = 17,

        [LocalizableDescription("Enum_NotifyClass_Voice", typeof(Resources))]
        Voice = 32, // 0b00100000
        
        [LocalizableDescription("Enum_NotifyClass_OptionBoard", typeof(Resources))]
        OptionBoard = 256,
    }
}
