using GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient;

namespace GALVETIX.Watch.Objects.EngineMirroredObjects
{
    /// <summary>
    /// Ushort field indexes for channel and radio settings, written in hex. The codes are sparse:
    /// for example, 0x0003 to 0x0006 and 0x0012 to 0x0014 have no member. No member is zero, so
    /// default(FieldIndexes) matches none of them.
    /// </summary>
    public enum FieldIndexes : ushort
    {
        RX_Frequency = 0x0001,
        TX_Frequency = 0x0002,
        RX_DPL_Invert = 0x0007,
        TX_DPL_Invert = 0x0008,
        Channel_Alias = 0x000F,
        Channel_Bandwidth = 0x0010,
        User_Selectable_Talkaround_State = 0x0011,
        Squelch_Value = 0x0015,
        Personality_Type = 0x0016,
        RX_Reference_Frequency = 0x0017,
        TX_Reference_Frequency = 0x0018,
        Slot_Assignment = 0x001A,
        TX_Power_State = 0x001C,
        RX_VRIS_Squelch_Type = 0x001D,
        TX_VRIS_Squelch_Type = 0x001E,
        RX_DPL_Code = 0x0020,
        TX_DPL_Code = 0x0021,
        RX_TPL_Frequency = 0x0023,
        TX_TPL_Frequency = 0x0024,
        TX_Inhibit_Options = 0x0026,
        TX_Time_Out_Timer = 0x0027,
        TX_Time_Out_Warning_Timer = 0x0028,
        TX_Time_Out_Timer_Rekey_Delay = 0x0029,
        /// <summary>
        /// Emphasis_Selection is 0x002A, which is 42 decimal; 0x002B is skipped before
        /// PL_DPL_Required_Data.
        /// </summary>
        Emphasis_Selection = 0x002A,
        PL_DPL_Required_Data = 0x002C,
        ARS_Enable = 0x002D,
        Color_Code = 0x002F,
        AFC_Enable = 0x0030,
    }
}
