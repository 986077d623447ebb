/*
 * Maps WatchEventType alarm values to a default severity and to display texts. Severity comes from
 * a fixed sorted table, and any value missing from it gets Information. Display texts are read by
 * reflection from attributes on the enum members, through TryGetAttributeOfType, which finds the
 * member by the name the value's ToString gives. Each missing attribute is replaced by a localized
 * fallback string from the resources, whose culture is set by Settings.Initialize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using GALVETIX.Watch.Objects.EngineMirroredObjects;

namespace GALVETIX.Watch.Objects
{
	/// <summary>
	/// Extension methods only; the severity table is the one piece of state, and it is only read
	/// after type initialization.
	/// </summary>
	public static class Extensions
	{
		/// <summary>
		/// Default severity for each alarm type, keyed by enum value. Alarm types not listed here
		/// fall back to Information in GetDefaultRdacSeverity, so adding a new alarm needs an entry
		/// only when it should be Major or Minor. A duplicate key makes the collection
		/// initializer throw ArgumentException when the type is first used, which surfaces as a
		/// TypeInitializationException.
		/// </summary>
		private static readonly SortedList<WatchEventType, RepeaterAlarmTypes> s_alarmsDefaultSeverity = new SortedList<WatchEventType, RepeaterAlarmTypes>
		{
			{WatchEventType.RxAlarm, RepeaterAlarmTypes.Major},
			{WatchEventType.Receiver_EEPROM_Corruption_Type_1, RepeaterAlarmTypes.Information},
			{WatchEventType.Receiver_EEPROM_Corruption_Type_2, RepeaterAlarmTypes.Information},
			{WatchEventType.Receiver_EEPROM_Corruption_Type_3, RepeaterAlarmTypes.Major},
			{WatchEventType.RX_Revision_Failure, RepeaterAlarmTypes.Major},
			{WatchEventType.TxAlarm, RepeaterAlarmTypes.Major},
			{WatchEventType.FanAlarm, RepeaterAlarmTypes.Information},
			{WatchEventType.Transmitter_Power_Major_Alarm_3db, RepeaterAlarmTypes.Major},
			{WatchEventType.Transmitter_Power_Minor_Alarm_2db, RepeaterAlarmTypes.Information},
			{WatchEventType.Transmitter_Power_Minor_Alarm_3db, RepeaterAlarmTypes.Information},
			{WatchEventType.PA_Gain_Alarm, RepeaterAlarmTypes.Information},
			{WatchEventType.Exciter_Driver_Amp_Alarm, RepeaterAlarmTypes.Information},
			{WatchEventType.Exciter_Final_Amp_Alarm, RepeaterAlarmTypes.Information},
			{WatchEventType.TX_Revision_Failure, RepeaterAlarmTypes.Information},
			{WatchEventType.RF_Power_Control_Alarm, RepeaterAlarmTypes.Major},
			{WatchEventType.PA_EEPROM_Corruption_Type_1, RepeaterAlarmTypes.Information},
			{WatchEventType.PA_EEPROM_Corruption_Type_2, RepeaterAlarmTypes.Information},
			{WatchEventType.PA_EEPROM_Corruption_Type_3, RepeaterAlarmTypes.Major},
			{WatchEventType.PA_Revision_Failure, RepeaterAlarmTypes.Major},
			{WatchEventType.Exciter_EEPROM_Corruption_Type_1, RepeaterAlarmTypes.Information},
			{WatchEventType.Exciter_EEPROM_Corruption_Type_2, RepeaterAlarmTypes.Information},
			{WatchEventType.Exciter_EEPROM_Corruption_Type_3, RepeaterAlarmTypes.Major},
			{WatchEventType.Reference_Incompatibility, RepeaterAlarmTypes.Major},
			{WatchEventType.Interoperability_Between_Exciter_and_PA, RepeaterAlarmTypes.Major},
			{WatchEventType.AC_Power_Alarm, RepeaterAlarmTypes.Information},
			{WatchEventType.PA_Voltage_Minor_Alarm, RepeaterAlarmTypes.Information},
			{WatchEventType.PA_Voltage_Major_Alarm, RepeaterAlarmTypes.Major},
			{WatchEventType.PA_Voltage_Alarm_High, RepeaterAlarmTypes.Information},
			{WatchEventType.Volt_8_Supply_Alarm, RepeaterAlarmTypes.Information},
			{WatchEventType.Volt_10_Supply_Alarm, RepeaterAlarmTypes.Information},
			{WatchEventType.Incorrect_Carrier_Frequency, RepeaterAlarmTypes.Major},
			{WatchEventType.Incorrect_Codeplug_for_MTR2000_PA, RepeaterAlarmTypes.Major},
			{WatchEventType.Temp_Alarm, RepeaterAlarmTypes.Information},
			{WatchEventType.VSWR_Minor_Alarm, RepeaterAlarmTypes.Information},
			{WatchEventType.VSWR_Major_Alarm, RepeaterAlarmTypes.Major},
			{WatchEventType.Ext_Circulator_Temp, RepeaterAlarmTypes.Major},
			{WatchEventType.External_ref_clock, RepeaterAlarmTypes.Information},
			{WatchEventType.Circ_temperature, RepeaterAlarmTypes.Information},
			{WatchEventType.V_OMNI_for_PA, RepeaterAlarmTypes.Information},
			{WatchEventType.RAS_Failure, RepeaterAlarmTypes.Information},
			{WatchEventType.External_ref_clock_internal_fallback_Unlock, RepeaterAlarmTypes.Information},
			{WatchEventType.Modem_Voltage_Failure, RepeaterAlarmTypes.Information},
			{WatchEventType.Modem_Module_ID_Failure, RepeaterAlarmTypes.Information},
			{WatchEventType.Receiver_Signal_Strength_Indication_Too_Low, RepeaterAlarmTypes.Information},
			{WatchEventType.PA_Final_Over_Current, RepeaterAlarmTypes.Information},
			{WatchEventType.PA_Module_ID_Failure, RepeaterAlarmTypes.Information},
			{WatchEventType.PA_Communication_Failure, RepeaterAlarmTypes.Information},
			{WatchEventType.PA_Program_Failure, RepeaterAlarmTypes.Information},
			{WatchEventType.PA_Final_Over_Temperature, RepeaterAlarmTypes.Information},
			{WatchEventType.Power_Amplifier_Over_Voltage, RepeaterAlarmTypes.Information},
			{WatchEventType.Power_Supply_Over_Voltage, RepeaterAlarmTypes.Information},
			{WatchEventType.Power_Supply_Over_Current, RepeaterAlarmTypes.Information},
			{WatchEventType.Power_Supply_Fan_Failure, RepeaterAlarmTypes.Information},
			{WatchEventType.Power_Supply_Module_ID_Failure, RepeaterAlarmTypes.Information},
			{WatchEventType.Power_Supply_Over_Temperature, RepeaterAlarmTypes.Information},
			{WatchEventType.Bad_Battery, RepeaterAlarmTypes.Information},
			{WatchEventType.Low_Battery, RepeaterAlarmTypes.Information},
			{WatchEventType.Battery_Disconnected, RepeaterAlarmTypes.Information},
			{WatchEventType.Power_Supply_Communication_Failure, RepeaterAlarmTypes.Information},
			{WatchEventType.Front_Panel_Board_Module_ID_Failure, RepeaterAlarmTypes.Information},
			{WatchEventType.Modem_PA_Failure, RepeaterAlarmTypes.Information},
			{WatchEventType.Modem_Fan_Failure, RepeaterAlarmTypes.Information},
			{WatchEventType.Illegal_Carrier, RepeaterAlarmTypes.Minor},
			{WatchEventType.Power_Supply_Program_Failure, RepeaterAlarmTypes.Major},
			{WatchEventType.Wireline_Board_Module_ID_Failure, RepeaterAlarmTypes.Major},
			{WatchEventType.Power_Supply_Hardware_Version_Incorrect, RepeaterAlarmTypes.Major},
			{WatchEventType.Front_Panel_Board_Communication_Failure, RepeaterAlarmTypes.Major},
			{WatchEventType.Front_Panel_Board_Program_Failure, RepeaterAlarmTypes.Major},
            {WatchEventType.PA_Hardware_Version_Incorrect, RepeaterAlarmTypes.Major},
			{WatchEventType.Front_Panel_Board_Hardware_Version_Incorrect, RepeaterAlarmTypes.Major},
			{WatchEventType.Wireline_Board_Hardware_Version_Incorrect, RepeaterAlarmTypes.Major},
			{WatchEventType.Forced_Rest_Failure, RepeaterAlarmTypes.Information},
			{WatchEventType.Chassis_Hardware_Version_Incorrect, RepeaterAlarmTypes.Major},
			{WatchEventType.PSU_Incompatible_DC_Supply, RepeaterAlarmTypes.Major},
			{WatchEventType.Software_License_Validation_Failure, RepeaterAlarmTypes.Major},
			{WatchEventType.Backhaul_Chain_Alarm, RepeaterAlarmTypes.Major},


		};
		/// <summary>
		/// Returns the table's severity for the alarm: TxAlarm gives Major, and Illegal_Carrier
		/// gives Minor. Any value without an entry gives Information, including an undefined
		/// numeric value cast to WatchEventType.
		/// </summary>
		public static RepeaterAlarmTypes GetDefaultRdacSeverity(this WatchEventType alarm)
		{
			RepeaterAlarmTypes res;
			// SortedList.TryGetValue does a binary search over the sorted keys, so the lookup
			// costs O(log n) in the table size.
			if(!s_alarmsDefaultSeverity.TryGetValue(alarm, out res))
				return RepeaterAlarmTypes.Information;
			return res;
		}

		/// <summary>
		/// Returns three texts for the alarm, each looked up on its own, so one missing attribute
		/// does not affect the others. The second element, named nameShort, is filled from
		/// System.ComponentModel.DescriptionAttribute, not from NameShortAttribute. Every missing
		/// attribute yields the same fallback: the resource string watchEventType_unsupported
		/// formatted with the alarm as its argument, in the culture set through
		/// Settings.Initialize.
		/// </summary>
		public static (string nameFull, string nameShort, string descriptionBrief) GetNames(this WatchEventType alarm)
		{
			NameFullAttribute nameFullAttr;
			// An undefined enum value also gets the fallback for all three texts, because
			// TryGetAttributeOfType finds no member for it.
			var nameFull = alarm.TryGetAttributeOfType(out nameFullAttr) ? nameFullAttr.Value : string.Format(Properties.Resources.watchEventType_unsupported, alarm);

			System.ComponentModel.DescriptionAttribute descriptionAttr;
			var description = alarm.TryGetAttributeOfType(out descriptionAttr) ? descriptionAttr.Description : string.Format(Properties.Resources.watchEventType_unsupported, alarm);

			DescriptionBriefAttribute descriptionBriefAttr;
			var descriptionBrief = alarm.TryGetAttributeOfType(out descriptionBriefAttr) ? descriptionBriefAttr.Value : string.Format(Properties.Resources.watchEventType_unsupported, alarm);

			return (nameFull, description, descriptionBrief);
		}

		/// <summary>
		/// Returns the first attribute of type T on the enum member that enumVal names, or null.
		/// The member is found by the string ToString produces. A value with no defined name, such
		/// as (WatchEventType)999 giving "999", finds no member and yields null. A combination of
		/// flags giving "A, B" does the same.
		/// </summary>
		public static T GetAttributeOfType<T>(this System.Enum enumVal) where T:System.Attribute
		{
			var type = enumVal.GetType();
			var memInfo = type.GetMember(enumVal.ToString());
			if(memInfo.Length < 1)
				return null;

			// Inherit is false. If T allows multiple instances, only the first returned is used.
			// The cast cannot fail because GetCustomAttributes filters by T.
			var attributes = memInfo[0].GetCustomAttributes(typeof(T), false);
			return (attributes.Length > 0) ? (T)attributes[0] : null;
		}

		/// <summary>
		/// Does the same lookup as GetAttributeOfType but reports the result through a bool, so
		/// callers can test for a missing attribute without a null check. x is null whenever false
		/// is returned.
		/// </summary>
		public static bool TryGetAttributeOfType<T>(this System.Enum enumVal, out T x) where T : System.Attribute
		{
			// Assigned first because an out parameter must be set on every return path, including
			// the early false returns below.
			x = null;
			var type = enumVal.GetType();
			var memInfo = type.GetMember(enumVal.ToString());
			if (memInfo.Length < 1)
				return false;

			var attributes = memInfo[0].GetCustomAttributes(typeof(T), false);
			if (attributes.Length <= 0)
				return false;
			x = (T)attributes[0];
			return true;
		}
	}
}
