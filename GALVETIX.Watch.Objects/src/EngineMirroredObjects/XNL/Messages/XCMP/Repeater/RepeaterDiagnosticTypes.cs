/*
 * Repeater diagnostic codes numbered by position from NO_DIAGNOSTIC_VALUE 0 up to DC_Current 17.
 * External_Battery_Voltage is pinned to 19, which leaves 18 unused, and Modem_Current follows at
 * 20.
 */
using GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient;

namespace GALVETIX.Watch.Objects.EngineMirroredObjects.XNL.Messages.XCMP.Repeater
{
    public enum RepeaterDiagnosticTypes : byte
    {
        NO_DIAGNOSTIC_VALUE = 0,
        Modem_Temperature,
        VSWR,
        PA_Output_Power,
        Transmit_Frequency,
        Transmit_Power,
        Control_Voltage,
        Modem_Voltage,
        Radio_Signal_Strength_Indicator_Slot1,
        Radio_Signal_Strength_Indicator_Slot2,
        PA_Current1,
        PA_Current2,
        PA_Current3,
        PA_Current4,
        PA_Temperature,
        PA_voltage,
        AC_Voltage,
        DC_Current,
        External_Battery_Voltage = 19,
        Modem_Current
    }
}
