/*
 * Numbers the events reported from watched repeaters and systems and sorts them into four
 * families, each marked by one high bit: 0x1000 for hardware alarms, 0x2000 for connection events,
 * 0x4000 for site, gateway and failover states, and 0x8000 for input and output pin changes. Below
 * the marker bit, the low bits are a running number rather than independent flags. A member is
 * therefore matched with ==, and its family is found by masking with RDAC, Common,
 * EquipmentCondition or Pins. Because the enum is marked [Flags], HasFlag and ToString work bit by
 * bit. An alarm can seem to contain unrelated alarms, and an undefined combination such as TxAlarm
 * | Common prints as a list of member names. Hardware alarms carry full, short and brief display
 * names plus a longer System.ComponentModel.Description with remedies, while the other members
 * carry a full name and at most a Description.
 */
namespace GALVETIX.Watch.Objects
{
    using System;

    /// <summary>
    /// Types of events reported by the watched repeaters and systems.
    /// </summary>
    [Flags]
    public enum WatchEventType
    {
        #region Simple Adding Events

        /// <summary>
        /// Event type unset
        /// </summary>
        Unset = 0,

        /// <summary>
        /// Hardware alarm family: each value is 0x1000 plus the alarm number. Members in this
        /// family are distinct codes rather than combinable flags. OR-ing two alarms gives a code
        /// that is neither alarm, for example TxAlarm | RxAlarm = 0x1003, which is Temp_Alarm.
        /// Compare with == and test families only through the marker masks.
        /// </summary>
        [NameFull("Transmitter Alarm.")]
        [NameShort("Transmitter")]
        [DescriptionBrief("The exciter PLL has lost lock.")]
        [System.ComponentModel.Description(@"The exciter PLL has lost lock.
Local Dealer: Replace exciter FRU
Pritatro Repair Depot:
Repair/recalibrate or replace the exciter FRU")]
        TxAlarm = 0x00001001,

        /// <summary>
        /// Code 0x1002 has the same 0x1000 marker bit as TxAlarm but differs in the low bits, so a
        /// mask with RDAC groups the two and only equality tells them apart. Because the codes are
        /// running numbers, Temp_Alarm.HasFlag(RxAlarm) is true: 0x1003 &amp; 0x1002 = 0x1002. Use
        /// == to test for this specific alarm.
        /// </summary>
        [NameFull("Rx Alarm.")]
        [NameShort("Rx")]
        [DescriptionBrief("The receiver Phase Locked Loop (PLL) has lost lock.")]
        [System.ComponentModel.Description(@"The receiver Phase Locked Loop (PLL) has lost lock.
Local Dealer: Replace receiver Field Replacement Unit (FRU).
Pritatro Repair Depot: Repair or replace the receiver FRU.
Local Dealer: Replace receiver FRU.
Pritatro Repair Depot: Repair or replace the receiver FRU.")]
        RxAlarm = 0x00001002,

        /// <summary>
        /// The Description is a verbatim string, so each tab-indented remedy line and each doubled
        /// quote around Fan Alarm comes through as a single tab and a single quote character. The
        /// text names FanAlarm (0x1005) as a possible primary cause, but the enum records no link
        /// between the two codes, so any pairing of them exists only in the text.
        /// </summary>
        [NameFull("Temp Alarm.")]
        [NameShort("Temp")]
        [DescriptionBrief("The station has exceeded the temperature limit that will allow maximum rated output power from the PA.")]
        [System.ComponentModel.Description(@"The station has exceeded the temperature limit that will allow maximum rated output power from the PA.
Local Dealer:
	Remedy 1: If the ""Fan Alarm"" is present, this can cause the ""Temp Alarm"" to be issued as a secondary alarm. If applicable, correct the ""Fan Alarm"" first, see ""Fan Alarm"".
	Remedy 2: If the ""Fan Alarm"" is not present, cycle power/reset the station so that the FW can provide an up-todate status on the integrity of the fan. This action is needed since the polling rate of the fan is substantially less than the polling rate for temperature.
	Remedy 3: If no fault is found in Remedy 1, verify that there is not a problem with the site temperature itself. The station will clear the ""Temp Alarm"" and allow maximum rated output power when the temperature of the site is lowered.
	Remedy 4: If no faults are found in  Remedies 1 and 2, verify that the rack and cabinet installations of the station are in accordance with the product planner instructions.
	Remedy 5: If no faults are found in Remedies 1, 2, 3, and 4; replace the PA FRU.
Pritatro Repair Depot:
	Remedy 1: If the ""Fan Alarm"" is present, this can cause the ""Temp Alarm"" to be issued as a secondary alarm. If applicable, correct the ""Fan Alarm"" first, see ""Fan Alarm"".
	Remedy 2: If no fan fault is found in Remedy 1; repair/replace/recalibr ate the PA FRU.")]
        Temp_Alarm = 0x00001003,

        /// <summary>
        /// 0x1004 contains none of 0x1001 to 0x1003: for example, 0x1004 &amp; 0x1003 = 0x1000.
        /// HasFlag on it is therefore true only for itself, RDAC and Unset. HasFlag(Unset) is true
        /// for every value, because 0 is contained in anything, so Unset must be tested with ==.
        /// </summary>
        [NameFull("AC Power Alarm.")]
        [NameShort("AC Power")]
        [DescriptionBrief("The station is not at fault. The AC power source has been interrupted and the station is operating on DC power.")]
        [System.ComponentModel.Description(@"The station is not at fault. The AC power source has been interrupted and the station is operating on DC power.
Local Dealer: The alarm will clear when the AC power source is brought back on line.
Note: This alarm will be masked if the station is set for ""DC Operation Only"" in the ""General Settings"" of the CPS.")]
        AC_Power_Alarm = 0x00001004,

        /// <summary>
        /// 0x1005 = 0x1000 + 5, and it contains the bits of both TxAlarm 0x1001 and AC_Power_Alarm
        /// 0x1004. FanAlarm.HasFlag(TxAlarm) and FanAlarm.HasFlag(AC_Power_Alarm) therefore both
        /// return true, even when neither of those alarms is present.
        /// </summary>
        [NameFull("Fan Alarm.")]
        [NameShort("Fan")]
        [DescriptionBrief("The PA fan has failed.")]
        [System.ComponentModel.Description(@"The PA fan has failed.
Local Dealer: Replace PA fan
Pritatro Repair Depot: Replace the PA fan
Note: The PA and PS fans should be replaced as a pair")]
        FanAlarm = 0x00001005,

        /// <summary>
        /// The three PA EEPROM codes are consecutive in type order: 0x1006, 0x1007 and 0x1008. The
        /// type number is the code minus 0x1005, so type 2 gives 0x1007 - 0x1005 = 2. Inserting a
        /// member inside this run would break that arithmetic.
        /// </summary>
        [NameFull("PA EEPROM Corruption Type 1.")]
        [NameShort("PA EEPROM Corruption 1")]
        [DescriptionBrief("The PA EEPROM has incurred nonrecoverable corruption in a semicritical memory location. Note: This alarm is only applicable to the MTR3000 PA which is important to note in MTR2000 Upgrades.")]
        [System.ComponentModel.Description(@"The PA EEPROM has incurred nonrecoverable corruption in a semicritical memory location.
Note: This alarm is only applicable to the MTR3000 PA which is important to note in MTR2000 Upgrades.
Local Dealer: Replace PA FRU
Pritatro Repair Depot: Recalibrate the PA FRU")]
        PA_EEPROM_Corruption_Type_1 = 0x00001006,

        /// <summary>
        /// Unlike types 1 and 3, this entry's texts say that no action is needed. Type 2 is the
        /// informational one of the three, and its code 0x1007 lies between the other two, so
        /// severity does not rise with the code value.
        /// </summary>
        [NameFull("PA EEPROM Corruption Type 2.")]
        [NameShort("PA EEPROM Corruption 2")]
        [DescriptionBrief("The PA EEPROM has incurred recoverable corruption in a critical memory location or non-recoverable corruption in a noncritical area of memory. Note: This alarm is only applicable to the MTR3000 PA which is important to note in MTR2000 Upgrades. No action needed. This is informational only.")]
        [System.ComponentModel.Description(@"The PA EEPROM has incurred recoverable corruption in a critical memory location or non-recoverable corruption in a noncritical area of memory.
Note: This alarm is only applicable to the MTR3000 PA which is important to note in MTR2000 Upgrades.
No action needed.
This is informational only.")]
        PA_EEPROM_Corruption_Type_2 = 0x00001007,

        /// <summary>
        /// 0x1008 is the first alarm code with bit 3 set and shares no low bits with 0x1001 to
        /// 0x1007. HasFlag against any of those earlier alarms is therefore false. From 0x1009
        /// onward, codes contain earlier ones again.
        /// </summary>
        [NameFull("PA EEPROM Corruption Type 3.")]
        [NameShort("PA EEPROM Corruption 3")]
        [DescriptionBrief("The PA EEPROM has incurred nonrecoverable corruption in a critical memory location. Note: This alarm is only applicable to the MTR3000 PA which is important to note in MTR2000 Upgrades.")]
        [System.ComponentModel.Description(@"The PA EEPROM has incurred nonrecoverable corruption in a critical memory location.
Note: This alarm is only applicable to the MTR3000 PA which is important to note in MTR2000 Upgrades.
Local Dealer: Replace PA FRU
Pritatro Repair Depot: Recalibrate the PA FRU")]
        PA_EEPROM_Corruption_Type_3 = 0x00001008,

        /// <summary>
        /// Exciter corruption codes start right after the PA run, so exciter type n is 0x1008 + n.
        /// Type 1 is therefore 0x1009. That value also contains TxAlarm's bits, because 0x1009
        /// &amp; 0x1001 = 0x1001.
        /// </summary>
        [NameFull("Exciter EEPROM Corruption Type 1.")]
        [NameShort("Exciter EEPROM Corruption 1")]
        [DescriptionBrief("The exciter EEPROM has incurred nonrecoverable corruption in a semicritical memory location.")]
        [System.ComponentModel.Description(@"The exciter EEPROM has incurred nonrecoverable corruption in a semicritical memory location.
Local Dealer: Replace exciter FRU
Pritatro Repair Depot: Recalibrate the exciter FRU")]
        Exciter_EEPROM_Corruption_Type_1 = 0x00001009,

        /// <summary>
        /// This literal uses upper-case hex digits, and entries from 0x101a onward use lower-case
        /// ones. C# reads both the same way, so 0x100A is 4106 in either spelling.
        /// </summary>
        [NameFull("Exciter EEPROM Corruption Type 2.")]
        [NameShort("Exciter EEPROM Corruption 2")]
        [DescriptionBrief("The exciter EEPROM has incurred recoverable corruption in a critical memory location or non-recoverable corruption in a noncritical area of memory. No action needed. This is informational only.")]
        [System.ComponentModel.Description(@"The exciter EEPROM has incurred recoverable corruption in a critical memory location or non-recoverable corruption in a noncritical area of memory.
No action needed.
This is informational only.")]
        Exciter_EEPROM_Corruption_Type_2 = 0x0000100A,

        /// <summary>
        /// Its texts follow the PA type 3 pattern with only the module name changed. The code
        /// 0x100B, which is exciter base 0x1009 plus 2, is what tells the two apart.
        /// </summary>
        [NameFull("Exciter EEPROM Corruption Type 3.")]
        [NameShort("Exciter EEPROM Corruption 3")]
        [DescriptionBrief("The exciter EEPROM has incurred nonrecoverable corruption in a critical memory location.")]
        [System.ComponentModel.Description(@"The exciter EEPROM has incurred nonrecoverable corruption in a critical memory location.
Local Dealer: Replace exciter FRU
Pritatro Repair Depot: Recalibrate the exciter FRU")]
        Exciter_EEPROM_Corruption_Type_3 = 0x0000100B,

        /// <summary>
        /// Receiver codes begin at 0x100C, so receiver type n is 0x100B + n. This verbatim
        /// Description breaks after "corruption", so the displayed text has a line break in the
        /// middle of its first sentence, unlike the PA and exciter type 1 texts.
        /// </summary>
        [NameFull("Receiver EEPROM Corruption Type 1")]
        [NameShort("Receiver EEPROM Corruption 1")]
        [DescriptionBrief("The receiver EEPROM has incurred nonrecoverable corruption in a semicritical memory location.")]
        [System.ComponentModel.Description(@"The receiver EEPROM has incurred nonrecoverable corruption
in a semicritical memory location.
Local Dealer: Replace receiver FRU.
Pritatro Repair Depot: Recalibrate the receiver FRU")]
        Receiver_EEPROM_Corruption_Type_1 = 0x0000100C,

        /// <summary>
        /// 0x100D is the middle of the receiver run, 0x100C + 1. Like the other type 2 entries, it
        /// has no dealer or depot remedy lines, and its Description keeps both sentences of the
        /// note on one line.
        /// </summary>
        [NameFull("Receiver EEPROM Corruption Type 2.")]
        [NameShort("Receiver EEPROM Corruption 2")]
        [DescriptionBrief("The receiver EEPROM has incurred a recoverable corruption in critical memory location or non-recoverable corruption in a noncritical area of memory. No action needed. This is informational only.")]
        [System.ComponentModel.Description(@"The receiver EEPROM has incurred a recoverable corruption in critical memory location or non-recoverable corruption in a noncritical area of memory.
No action needed. This is informational only.")]
        Receiver_EEPROM_Corruption_Type_2 = 0x0000100D,

        /// <summary>
        /// 0x100E closes the receiver run and the nine corruption codes from 0x1006 to 0x100E. No
        /// other member falls in that span, so the range test 0x1006 &lt;= code &lt;= 0x100E
        /// selects exactly those nine.
        /// </summary>
        [NameFull("Receiver EEPROM Corruption Type 3.")]
        [NameShort("Receiver EEPROM Corruption 3")]
        [DescriptionBrief("The receiver EEPROM has incurred nonrecoverable corruption in a critical memory location.")]
        [System.ComponentModel.Description(@"The receiver EEPROM has incurred nonrecoverable corruption in a critical memory location.
Local Dealer: Replace receiver FRU.
Pritatro Repair Depot: Recalibrate the receiver FRU")]
        Receiver_EEPROM_Corruption_Type_3 = 0x0000100E,

        /// <summary>
        /// 0x100F is left unassigned between Receiver_EEPROM_Corruption_Type_3 and this value.
        /// </summary>
        [NameFull("PA Voltage Alarm (High).")]
        [NameShort("PA Voltage (High)")]
        [DescriptionBrief("The station is not at fault. This alarm occurs when the station is operating from a DC source with an output voltage that is too high to sustain the maximum rated output power from the PA.")]
        [System.ComponentModel.Description(@"The station is not at fault. This alarm occurs when the station is operating from a DC source with an output voltage that is too high to sustain the maximum rated output power from the PA.
Local Dealer: Proper operation of the battery charger / rectifier should be verified, or verify that the battery plant is designed to the specified voltage operating limits of the station. This alarm will clear when either the AC is restored or the DC voltage levels are restored to the working limits required by the station.
Note: See the Basic Service Manual for more information on the maximum transmitter output power as a function of DC input voltage")]
        PA_Voltage_Alarm_High = 0x00001010,

        /// <summary>
        /// The three PA voltage codes are High 0x1010, Minor 0x1011 and Major 0x1012. Code order is
        /// not severity order: the Minor text tells the reader to check the repeater log to tell an
        /// intermediate level from High.
        /// </summary>
        [NameFull("PA Voltage Minor Alarm.")]
        [NameShort("PA Voltage Minor")]
        [DescriptionBrief("The station is not at fault. This alarm occurs when the station is operating from a DC source with an output voltage that can not sustain the maximum rated output power from the PA.")]
        [System.ComponentModel.Description(@"The station is not at fault. This alarm occurs when the station is operating from a DC source with an output voltage that can not sustain the maximum rated output power from the PA.
Local Dealer: When this alarm is detected, check the Diagnostic Repeater Log to determine whether the voltage is at an intermediate level ""PA Voltage alarm (Intermediate)"" or it is too high ""PA Voltage alarm (High)"".")]
        PA_Voltage_Minor_Alarm = 0x00001011,

        /// <summary>
        /// 0x1012 contains the bits of RxAlarm 0x1002 and PA_Voltage_Alarm_High 0x1010, so
        /// PA_Voltage_Major_Alarm.HasFlag(RxAlarm) is true: 0x1012 &amp; 0x1002 = 0x1002. Its text
        /// describes a DC source too low for any output power, which is a different condition from
        /// the Low_Battery code 0x103a.
        /// </summary>
        [NameFull("PA Voltage Major Alarm.")]
        [NameShort("PA Voltage Major")]
        [DescriptionBrief("The station is not at fault. This alarm occurs when the station is operating from a DC source that has an output voltage which is too low to sustain any level of output power from the PA.")]
        [System.ComponentModel.Description(@"The station is not at fault. This alarm occurs when the station is operating from a DC source that has an output voltage which is too low to sustain any level of output power from the PA.
Local Dealer: The site batteries are near depletion and station shut down is imminent. Service personnel should be dispatched to the site to restore AC power or provide alternate power. This alarm will clear when either the AC is restored or the DC voltage levels are restored to the working limits required by the station.")]
        PA_Voltage_Major_Alarm = 0x00001012,

        /// <summary>
        /// Minor and Major split on the ratio bands given in their texts: 3:1 to 5:1 here, and
        /// above 5:1 for VSWR_Major_Alarm at 0x1014. Their remedy lines are the same, so only the
        /// code tells which band was reported.
        /// </summary>
        [NameFull("VSWR Minor Alarm.")]
        [NameShort("VSWR Minor")]
        [DescriptionBrief("The Voltage Standing Wave Ratio is between a 3:1 to 5:1. The station has rolled power back to protect the PA.")]
        [System.ComponentModel.Description(@"The Voltage Standing Wave Ratio (VSWR), of the equipment the station is coupled to, is between a 3:1 to 5:1. The station has rolled power back to protect the PA.
Local Dealer:
	Remedy 1: Verify the operational load the station is coupled to is better than a 2:1 VSWR (minimally). The load should be better than a 1.5:1.
	Remedy 2: If no fault is found in Remedy 1, then replace the PA FRU.
Pritatro Repair Depot: Replace/repair/recalibrate the PA FRU.")]
        VSWR_Minor_Alarm = 0x00001013,

        /// <summary>
        /// Transmitter_Power_Minor_Alarm_3db lists this alarm among its primary alarms, together
        /// with 0x1005, 0x1003, 0x1011, 0x1012 and 0x1013. That relation exists only in that text,
        /// not in any value or attribute.
        /// </summary>
        [NameFull("VSWR Major Alarm.")]
        [NameShort("VSWR Major")]
        [DescriptionBrief("The Voltage Standing Wave Ratio is greater than a 5:1. The station has rolled power back to protect the PA.")]
        [System.ComponentModel.Description(@"The Voltage Standing Wave Ratio (VSWR), of the equipment the station is coupled to, is greater than a 5:1. The station has rolled power back to protect the PA.
Local Dealer:
	Remedy 1: Verify the operational load the station is coupled to is better than a 2:1 VSWR (minimally). The load should be better than a 1.5:1.
	Remedy 2: If no fault is found in Remedy 1, then replace the PA FRU.
Pritatro Repair Depot: Replace/repair/recalib rate the PA FRU.")]
        VSWR_Major_Alarm = 0x00001014,

        /// <summary>
        /// The three transmitter power codes are 0x1015 (-2dB minor), 0x1016 (-3dB minor) and
        /// 0x1017 (-3dB major). By its text, the -3dB minor case differs from the major one only in
        /// that a primary alarm is also present.
        /// </summary>
        [NameFull("Transmitter Power Minor Alarm (-2dB).")]
        [NameShort("Transmitter Power (-2dB)")]
        [DescriptionBrief("The PA output power is between 2dB to 3dB below the set output power of the station.")]
        [System.ComponentModel.Description(@"The PA output power is between 2dB to 3dB below the set output power of the station.
Local Dealer: Replace PA FRU
Pritatro Repair Depot: Repair/recalibrate or replace the PA FRU")]
        Transmitter_Power_Minor_Alarm_2db = 0x00001015,

        /// <summary>
        /// The short text for this entry is a verbatim string, so it keeps its embedded line break
        /// when displayed.
        /// </summary>
        [NameFull("Transmitter Power Minor Alarm (-3dB).")]
        [NameShort("Transmitter Power Minor (-3dB)")]
        [DescriptionBrief(@"The PA output power is more than 3dB below
the set output power.")]
        [System.ComponentModel.Description(@"The PA output power is more than 3dB below the set output power of the station, but at least one of the following""primary"" alarms is also present: Fan Alarm, Temp Alarm, PA Voltage Minor Alarm, PA Voltage Major Alarm, VSWR Minor Alarm, or VSWR Major Alarm.
Local Dealer: Remedy the primary alarms (see appropriate remedy)
Pritatro Repair Depot: Remedy the primary alarms (see appropriate remedy)")]
        Transmitter_Power_Minor_Alarm_3db = 0x00001016,

        /// <summary>
        /// 0x1017 is 0x1000 + 0x17, which has bits 0, 1, 2 and 4 set. HasFlag therefore returns
        /// true for it against any of the fourteen codes 0x1001 to 0x1007 and 0x1010 to 0x1016.
        /// </summary>
        [NameFull("Transmitter Power Major Alarm (-3dB).")]
        [NameShort("Transmitter Power Major (-3dB)")]
        [DescriptionBrief("The PA output power is more than 3dB below the set output power.")]
        [System.ComponentModel.Description(@"The PA output power is more than 3dB below the set output power.
Local Dealer:
	Remedy 1: Verify that the ""exciter to PA"" cable is properly installed.
	Remedy 2: If no fault is found in Remedy 1, then replace the PA FRU
Pritatro Repair Depot:
	Remedy 1: Verify that the ""exciter to PA"" cable is properly installed.
	Remedy 2: If no fault is found in Remedy 1, Repair/recalibrate or replace the PA FRU")]
        Transmitter_Power_Major_Alarm_3db = 0x00001017,

        /// <summary>
        /// The remedy lines in this verbatim text start with a tab and are numbered 1 to 3. Each
        /// remedy applies only if the one before it found no fault, so splitting or reordering the
        /// text changes the instructions.
        /// </summary>
        [NameFull("Interoperability Between Exciter and PA.")]
        [NameShort("Interoperability Between Exciter and PA")]
        [DescriptionBrief("The PA and exciter do not have a compatible frequency range with each other.")]
        [System.ComponentModel.Description(@"The PA and exciter do not have a compatible frequency range with each other.
Local Dealer:
	Remedy 1: Verify that the correct PA or exciter is installed in the station.
	Remedy 2: If no fault is found in Remedy 1, then verify that the backplane and PS cables to the PA are correctly installed.
	Remedy 3: If no fault is found in Remedy 1 or 2, then replace the exciter or PA FRU.
Pritatro Repair Depot:
	Remedy 1: Verify that the correct PA or exciter is installed in the station.
	Remedy 2: If no fault is found in Remedy 1, then verify that the backplane and PS cables to the PA are correctly installed.
	Remedy 3: If no fault is found in Remedy 1 or 2, then repair/recalibrate or replace the exciter or PA FRU.")]
        Interoperability_Between_Exciter_and_PA = 0x00001018,

        /// <summary>
        /// Its Description ends with the same masking note as AC_Power_Alarm, about the DC
        /// Operation Only setting. That condition is stated only in text, and nothing in the enum
        /// marks which codes can be masked.
        /// </summary>
        [NameFull("Incorrect Carrier Frequency.")]
        [NameShort("Incorrect Carrier Frequency")]
        [DescriptionBrief("At least one personality (analog or digital channel) exists in the codeplug which has a frequency outside of the supported electronic bandwidth of the receiver, exciter, or PA.")]
        [System.ComponentModel.Description(@"At least one personality (analog or digital channel) exists in the codeplug which has a frequency outside of the supported electronic bandwidth of the receiver, exciter, or PA.
Local Dealer: Correct the invalid personality with the CPS application.
Note: Upon reading the codeplug, CPS will automatically set the invalid personality to a default value that falls within the valid limits of the hardware. The user must then set the defaulted personality to the required setting.
Note: This alarm will be masked if the station is set for ""DC Operation Only"" in the ""General Settings"" of the CPS.")]
        Incorrect_Carrier_Frequency = 0x00001019,

        /// <summary>
        /// From this literal on, hex digits are lower case, for example 0x101a = 4122. This has no
        /// effect on the value. It is the last alarm before the first entry whose texts carry the
        /// "Not supported before NGR" note.
        /// </summary>
        [NameFull("Incorrect Codeplug for MTR2000 PA.")]
        [NameShort("Incorrect Codeplug for MTR2000 PA")]
        [DescriptionBrief("The MTR3000 codeplug contains an unsupported MTR2000 PA.")]
        [System.ComponentModel.Description(@"The MTR3000 codeplug contains an unsupported MTR2000 PA.
Local Dealer: Correct the invalid MTR2000 sticker code with the Tuner application.")]
        Incorrect_Codeplug_for_MTR2000_PA = 0x0000101a,

        /// <summary>
        /// The entries marked "Not supported before NGR" start here. Their texts repeat the name
        /// and give no repair steps.
        /// </summary>
        [NameFull("External ref clock.")]
        [NameShort("External ref clock")]
        [DescriptionBrief("External ref clock. Not supported before NGR.")]
        [System.ComponentModel.Description(@"External ref clock. Not supported before NGR.")]
        External_ref_clock = 0x0000101b,

        /// <summary>
        /// The support-note entries repeat the member name across NameFull, NameShort,
        /// DescriptionBrief and Description, and only some add the note. Picking one attribute over
        /// another gives no extra detail.
        /// </summary>
        [NameFull("Circ temperature.")]
        [NameShort("Circ temperature")]
        [DescriptionBrief("Circ temperature. Not supported before NGR.")]
        [System.ComponentModel.Description(@"Circ temperature. Not supported before NGR.")]
        Circ_temperature = 0x0000101c,

        /// <summary>
        /// V_OMNI_for_PA.HasFlag(Circ_temperature) is true, because 0x101d &amp; 0x101c = 0x101c,
        /// even though the two events are not linked. 0x101d also contains 0x1001, 0x1004, 0x1005,
        /// 0x1008 and 0x1009.
        /// </summary>
        [NameFull("V OMNI for PA.")]
        [NameShort("V OMNI for PA")]
        [DescriptionBrief("V OMNI for PA. Not supported before NGR.")]
        [System.ComponentModel.Description(@"V OMNI for PA. Not supported before NGR.")]
        V_OMNI_for_PA = 0x0000101d,

        /// <summary>
        /// Its brief text is a verbatim string with a line break before the note, so it is shown on
        /// two lines. Unlike the entries around it, it has full dealer and depot remedy lines and
        /// no support note.
        /// </summary>
        [NameFull("Reference Incompatibility.")]
        [NameShort("Reference Incompatibility")]
        [DescriptionBrief(@"A standard stability reference (1.5ppm) System Clock Module (SCM) has been installed into a 800/900MHz station.
Note: This alarm is only applicable to 800/900 MHz stations.")]
        [System.ComponentModel.Description(@"A standard stability reference (1.5ppm) System Clock Module (SCM) has been installed into a 800/900MHz station.
Note: This alarm is only applicable to 800/900 MHz stations.
Local Dealer: Replace the SCM with a version (DLN6718) that provides a high stability reference (0.1ppm).
Pritatro Repair Depot: Replace the SCM with a version (DLN6718) that provides a high stability reference (0.1ppm).")]
        Reference_Incompatibility = 0x0000101e,

        /// <summary>
        /// 0x101f has all five low bits set, so it contains every assigned alarm code from 0x1001
        /// to 0x101e. There are 29 of them, since 0x100F is unassigned, and HasFlag against any of
        /// them returns true for this code.
        /// </summary>
        [NameFull("Exciter Driver Amp Alarm.")]
        [NameShort("Exciter Driver Amp")]
        [DescriptionBrief("The current draw of the exciter's driver stage is outside of specification.")]
        [System.ComponentModel.Description(@"The current draw of the exciter's driver stage is outside of specification.
Local Dealer: Replace the Exciter FRU
Pritatro Repair Depot: Replace the Exciter FRU or Troubleshoot/Repair the Exciter's driver amplifier circuit.")]
        Exciter_Driver_Amp_Alarm = 0x0000101f,

        /// <summary>
        /// 0x1020 is the first alarm with bit 5 set and bits 0 to 4 clear, so it contains no
        /// earlier alarm. The PA_Gain_Alarm text names this code and Exciter_Driver_Amp_Alarm
        /// 0x101f as causes to check first.
        /// </summary>
        [NameFull("Exciter Final Amp Alarm.")]
        [NameShort("Exciter Final Amp")]
        [DescriptionBrief("The current draw of the exciter's final stage is outside of specification.")]
        [System.ComponentModel.Description(@"The current draw of the exciter's final stage is outside of specification.
Local Dealer: Replace the Exciter FRU
Pritatro Repair Depot: Replace the Exciter FRU or Troubleshoot/Repair the Exciter's final amplifier circuit.")]
        Exciter_Final_Amp_Alarm = 0x00001020,

        /// <summary>
        /// This Description has no Local Dealer or depot heading, and its remedy lines follow
        /// straight after the first sentence. The same holds for Volt_10_Supply_Alarm, so splitting
        /// texts on those headings yields nothing for these two codes.
        /// </summary>
        [NameFull("8 Volt Supply Alarm.")]
        [NameShort("8 Volt Supply")]
        [DescriptionBrief("The 8 volt backplane linear regulator is delivering a potential outside of its specified range.")]
        [System.ComponentModel.Description(@"The 8 volt backplane linear regulator is delivering a potential outside of its specified range.
	Remedy 1: Verify that the 8V regulator is tightened to its specified torque value.
	Remedy 2: If no fault is found in Remedy 1, then remove power from the station and remove the exciter/receiver/contro l board (core assembly) from the station. Next restore power to the station and verify if 8VDC is present at the regulator. If 8VDC is present, identify and repair/replace the fault core assembly FRU.
	Remedy 3: If no fault is found in Remedy 2, then verify that the 8V regulator is receiving 14VDC. If not, check the backplane cable, backplane fuse, and Power Supply.
	Remedy 4: If no fault is found in Remedy 4, then replace the 8VDC regulator.")]
        Volt_8_Supply_Alarm = 0x00001021,

        /// <summary>
        /// The text matches Volt_8_Supply_Alarm with 10 in place of 8. The member names put the
        /// number after "Volt" because a C# identifier cannot begin with a digit, while NameFull
        /// keeps the digit first.
        /// </summary>
        [NameFull("10 Volt Supply Alarm.")]
        [NameShort("10 Volt Supply")]
        [DescriptionBrief("The 10 volt backplane linear regulator is delivering a potential outside of its specified range.")]
        [System.ComponentModel.Description(@"The 10 volt backplane linear regulator is delivering a potential outside of its specified range.
	Remedy 1: Verify that the 10V regulator is tightened to its specified torque value.
	Remedy 2: If no fault is found in Remedy 1, then remove power from the station and remove the exciter/receiver/control board (core assembly) from the station. Next restore power to the station and verify if 10VDC is present at the regulator. If 10VDC is present, identify and repair/replace the fault core assembly FRU.
	Remedy 3: If no fault is found in Remedy 2, then verify that the 10V regulator is receiving 14VDC. If not, check the backplane cable, backplane fuse, and Power Supply.
	Remedy 4: If no fault is found in Remedy 4, then replace the 10VDC regulator.")]
        Volt_10_Supply_Alarm = 0x00001022,

        /// <summary>
        /// 0x1023 &amp; 0x1003 = 0x1003, so RF_Power_Control_Alarm.HasFlag(Temp_Alarm) is true.
        /// Masking with RDAC only shows that this code is an alarm.
        /// </summary>
        [NameFull("RF Power Control Alarm.")]
        [NameShort("RF Power Control")]
        [DescriptionBrief("The transmitter is delivering power in a dekeyed state or delivering more power in a keyed state than tolerancing allows.")]
        [System.ComponentModel.Description(@"The transmitter is delivering power in a dekeyed state or delivering more power in a keyed state than tolerancing allows.
Local Dealer: Replace the PA FRU
Pritatro Repair Depot: Repair/recalibrate or replace the PA FRU")]
        RF_Power_Control_Alarm = 0x00001023,

        /// <summary>
        /// Its remedies depend on whether Exciter_Final_Amp_Alarm 0x1020 or
        /// Exciter_Driver_Amp_Alarm 0x101f is also active, so those codes must be checked by
        /// equality. PA_Gain_Alarm.HasFlag(Exciter_Final_Amp_Alarm) is true in any case, because
        /// 0x1024 &amp; 0x1020 = 0x1020, and that would report the final amp alarm even when it is
        /// absent.
        /// </summary>
        [NameFull("PA Gain Alarm.")]
        [NameShort("PA Gain")]
        [DescriptionBrief("The PA power control loop is near saturation or in saturation.")]
        [System.ComponentModel.Description(@"The PA power control loop is near saturation or in saturation.
Local Dealer:
	Remedy 1: If an ""Exciter Final Amp Alarm"" and/or ""Exciter Driver Amp Alarm"" exist, then replace the Exciter FRU.
	Remedy 2: If no fault is found in Remedy 1, then replace the PA FRU.
Pritatro Repair Depot:
	Remedy 1: If an ""Exciter Final Amp Alarm"" and/or ""Exciter Driver Amp Alarm"" exist, then replace the Exciter FRU or Troubleshoot/Repair the Exciter's final/driver amplifier circuit.
	Remedy 2: If no fault is found in Remedy 1, then repair (check PA final stage first) or replace the PA FRU.")]
        PA_Gain_Alarm = 0x00001024,

        /// <summary>
        /// Despite "Temp" in its name, its text describes a high VSWR after an external circulator
        /// tray, and its remedies follow the VSWR ones. It has only Local Dealer steps and no depot
        /// section.
        /// </summary>
        [NameFull("Ext Circulator Temp.")]
        [NameShort("Ext Circulator Temp")]
        [DescriptionBrief("A high VSWR is present aft the external double circulator tray option.")]
        [System.ComponentModel.Description(@"A high VSWR is present aft the external double circulator tray option.
Local Dealer:
	Remedy 1: Verify that the operational load (antenna port) the external circulator tray is coupled to is better than a 2:1 VSWR (minimally). The load should be better than a 1.5:1.
	Remedy 2: If no fault is found in Remedy 1, then replace the circulator load/temp sensor assembly of the external circulator tray.")]
        Ext_Circulator_Temp = 0x00001025,

        /// <summary>
        /// The three revision failures are PA 0x1026, TX 0x1027 and RX 0x1028. Each one tells the
        /// reader to match hardware and firmware, and within each entry the dealer and depot lines
        /// are identical.
        /// </summary>
        [NameFull("PA Revision Failure.")]
        [NameShort("PA Revision Failure")]
        [DescriptionBrief("The PA hardware is incompatible with the currently loaded firmware version.")]
        [System.ComponentModel.Description(@"The PA hardware is incompatible with the currently loaded firmware version.
Local Dealer: Replace PA FRU with a hardware version that supports the currently loaded firmware version, or load a version of firmware that supports the currently installed PA FRU.
Pritatro Repair Depot: Replace PA FRU with a hardware version that supports the currently loaded firmware version, or load a version of firmware that supports the currently installed PA FRU.")]
        PA_Revision_Failure = 0x00001026,

        /// <summary>
        /// 0x1027 &amp; 0x1026 = 0x1026, so TX_Revision_Failure.HasFlag(PA_Revision_Failure) is
        /// true. Its NameShort keeps the upper-case "TX", while the receiver entry's short name
        /// uses "Rx", so short names do not follow one spelling.
        /// </summary>
        [NameFull("TX Revision Failure.")]
        [NameShort("TX Revision Failure")]
        [DescriptionBrief("The exciter hardware is incompatible with the currently loaded firmware version.")]
        [System.ComponentModel.Description(@"The exciter hardware is incompatible with the currently loaded firmware version
Local Dealer: Replace exciter FRU with a hardware version that supports the currently loaded firmware version, or load a version of firmware that supports the currently installed exciter FRU.
Pritatro Repair Depot: Replace exciter FRU with a hardware version that supports the currently loaded firmware version, or load a version of firmware that supports the currently installed exciter FRU.")]
        TX_Revision_Failure = 0x00001027,

        /// <summary>
        /// 0x1028 = 0x1020 | 0x0008, so it contains Exciter_Final_Amp_Alarm and
        /// PA_EEPROM_Corruption_Type_3 (0x1008) but neither of the revision codes just before it.
        /// For example, 0x1028 &amp; 0x1027 = 0x1020.
        /// </summary>
        [NameFull("RX Revision Failure.")]
        [NameShort("Rx Revision Failure")]
        [DescriptionBrief("The receiver hardware is incompatible with the currently loaded firmware version.")]
        [System.ComponentModel.Description(@"The receiver hardware is incompatible with the currently loaded firmware version.
Local Dealer: Replace receiver FRU with a hardware version that supports the currently loaded firmware version, or load a version of firmware that supports the currently installed receiver FRU.
Pritatro Repair Depot: Replace receiver FRU with a hardware version that supports the currently loaded firmware version, or load a version of firmware that supports the currently installed receiver FRU.")]
        RX_Revision_Failure = 0x00001028,

        /// <summary>
        /// All four texts give only the name, with no remedy and no support note. The Description
        /// lacks the trailing period that the other three texts carry, so exact comparison of texts
        /// across attributes does not match.
        /// </summary>
        [NameFull("RAS Failure.")]
        [NameShort("RAS Failure")]
        [DescriptionBrief("RAS Failure.")]
        [System.ComponentModel.Description(@"RAS Failure")]
        RAS_Failure = 0x00001029,

        /// <summary>
        /// This pairs by subject with External_ref_clock 0x101b but is not next to it. The two
        /// clock codes cannot be selected as one range and have to be listed by value.
        /// </summary>
        [NameFull("External ref clock internal fallback Unlock.")]
        [NameShort("External ref clock internal fallback Unlock")]
        [DescriptionBrief("External ref clock internal fallback Unlock.Not supported before NGR.")]
        [System.ComponentModel.Description(@"External ref clock internal fallback Unlock. Not supported before NGR.")]
        External_ref_clock_internal_fallback_Unlock = 0x0000102a,

        /// <summary>
        /// The modem codes are scattered: voltage 0x102b, module ID 0x102c, PA 0x103e and fan
        /// 0x103f. A modem group therefore needs an explicit list rather than a range test.
        /// </summary>
        [NameFull("Modem Voltage Failure.")]
        [NameShort("Modem Voltage Failure")]
        [DescriptionBrief("Modem Voltage Failure. Not supported before NGR.")]
        [System.ComponentModel.Description(@"Modem Voltage Failure. Not supported before NGR.")]
        Modem_Voltage_Failure = 0x0000102b,

        /// <summary>
        /// Module ID failures exist for the modem 0x102c, PA 0x102f, power supply 0x1037, front
        /// panel board 0x103d and wireline board 0x1048.
        /// PA_Module_ID_Failure.HasFlag(Modem_Module_ID_Failure) happens to be true, because 0x102f
        /// &amp; 0x102c = 0x102c, but that says nothing about the two events.
        /// </summary>
        [NameFull("Modem Module ID Failure")]
        [NameShort("Modem Module ID Failure")]
        [DescriptionBrief("Modem Module ID Failure. Not supported before NGR.")]
        [System.ComponentModel.Description(@"Modem Module ID Failure. Not supported before NGR.")]
        Modem_Module_ID_Failure = 0x0000102c,

        /// <summary>
        /// This is the only receiver signal strength code. Its NameShort is as long as its
        /// NameFull, so it offers no shorter label for narrow displays.
        /// </summary>
        [NameFull("Receiver Signal Strength Indication Too Low")]
        [NameShort("Receiver Signal Strength Indication Too Low")]
        [DescriptionBrief("Receiver Signal Strength Indication Too Low. Not supported before NGR.")]
        [System.ComponentModel.Description(@"Receiver Signal Strength Indication Too Low. Not supported before NGR.")]
        Receiver_Signal_Strength_Indication_Too_Low = 0x0000102d,

        /// <summary>
        /// PA final stage problems are split between over current 0x102e and over temperature
        /// 0x1032. The PA module ID, communication and program codes, 0x102f to 0x1031, lie in
        /// between.
        /// </summary>
        [NameFull("PA Final Over Current")]
        [NameShort("PA Final Over Current")]
        [DescriptionBrief("PA Final Over Current. Not supported before NGR.")]
        [System.ComponentModel.Description(@"PA Final Over Current. Not supported before NGR.")]
        PA_Final_Over_Current = 0x0000102e,

        /// <summary>
        /// 0x102f has bits 0 to 3 and bit 5 set. It therefore contains PA_Final_Over_Current
        /// 0x102e, Receiver_Signal_Strength_Indication_Too_Low 0x102d and Modem_Module_ID_Failure
        /// 0x102c, along with many lower alarms, and only == identifies it.
        /// </summary>
        [NameFull("PA Module ID Failure")]
        [NameShort("PA Module ID Failure")]
        [DescriptionBrief("PA Module ID Failure. Not supported before NGR.")]
        [System.ComponentModel.Description(@"PA Module ID Failure. Not supported before NGR.")]
        PA_Module_ID_Failure = 0x0000102f,

        /// <summary>
        /// 0x1030 is the first code with bits 4 and 5 both set and bits 0 to 3 clear. It contains
        /// PA_Voltage_Alarm_High 0x1010 and Exciter_Final_Amp_Alarm 0x1020, since 0x1030 &amp;
        /// 0x1010 = 0x1010.
        /// </summary>
        [NameFull("PA Communication Failure")]
        [NameShort("PA Communication Failure")]
        [DescriptionBrief("PA Communication Failure. Not supported before NGR.")]
        [System.ComponentModel.Description(@"PA Communication Failure. Not supported before NGR.")]
        PA_Communication_Failure = 0x00001030,

        /// <summary>
        /// Communication, program and hardware version codes exist for the PA (0x1030, 0x1031,
        /// 0x104e), the power supply (0x103c, 0x1047, 0x104a) and the front panel board (0x104b,
        /// 0x104c, 0x104f). None of these sets is consecutive, so group them by listing codes.
        /// </summary>
        [NameFull("PA Program Failure")]
        [NameShort("PA Program Failure")]
        [DescriptionBrief("PA Program Failure. Not supported before NGR.")]
        [System.ComponentModel.Description(@"PA Program Failure. Not supported before NGR.")]
        PA_Program_Failure = 0x00001031,

        /// <summary>
        /// This is separate from Temp_Alarm 0x1003, Circ_temperature 0x101c and
        /// Power_Supply_Over_Temperature 0x1038, and no text links them. A temperature view must
        /// list each code it wants.
        /// </summary>
        [NameFull("PA Final Over Temperature")]
        [NameShort("PA Final Over Temperature")]
        [DescriptionBrief("PA Final Over Temperature. Not supported before NGR.")]
        [System.ComponentModel.Description(@"PA Final Over Temperature. Not supported before NGR.")]
        PA_Final_Over_Temperature = 0x00001032,

        /// <summary>
        /// NameShort shortens this to "PA Over Voltage", while the member name and NameFull spell
        /// out "Power Amplifier". A search for "PA" in NameFull misses this entry.
        /// </summary>
        [NameFull("Power Amplifier Over Voltage")]
        [NameShort("PA Over Voltage")]
        [DescriptionBrief("Power Amplifier Over Voltage. Not supported before NGR.")]
        [System.ComponentModel.Description(@"Power Amplifier Over Voltage. Not supported before NGR.")]
        Power_Amplifier_Over_Voltage = 0x00001033,

        /// <summary>
        /// The power supply codes run consecutively from 0x1034 to 0x1038: over voltage, over
        /// current, fan, module ID and over temperature. They resume at 0x103c, 0x1047, 0x104a and
        /// 0x1054.
        /// </summary>
        [NameFull("Power Supply Over Voltage")]
        [NameShort("Power Supply Over Voltage")]
        [DescriptionBrief("Power Supply Over Voltage. Not supported before NGR.")]
        [System.ComponentModel.Description(@"Power Supply Over Voltage. Not supported before NGR.")]
        Power_Supply_Over_Voltage = 0x00001034,

        /// <summary>
        /// 0x1035 contains Power_Supply_Over_Voltage 0x1034 and FanAlarm 0x1005: 0x1035 &amp;
        /// 0x1034 = 0x1034, and 0x1035 &amp; 0x1005 = 0x1005. HasFlag therefore mixes power supply
        /// and fan alarms.
        /// </summary>
        [NameFull("Power Supply Over Current")]
        [NameShort("Power Supply Over Current")]
        [DescriptionBrief("Power Supply Over Current. Not supported before NGR.")]
        [System.ComponentModel.Description(@"Power Supply Over Current. Not supported before NGR.")]
        Power_Supply_Over_Current = 0x00001035,

        /// <summary>
        /// Fan failures exist for the PA fan (FanAlarm 0x1005), this power supply fan 0x1036 and
        /// the modem fan 0x103f. FanAlarm's text advises replacing the PA and PS fans as a pair,
        /// which ties 0x1005 to this code only in text.
        /// </summary>
        [NameFull("Power Supply Fan Failure")]
        [NameShort("Power Supply Fan Failure")]
        [DescriptionBrief("Power Supply Fan Failure. Not supported before NGR.")]
        [System.ComponentModel.Description(@"Power Supply Fan Failure. Not supported before NGR.")]
        Power_Supply_Fan_Failure = 0x00001036,

        /// <summary>
        /// 0x1037 has bits 0, 1, 2, 4 and 5 set. It therefore contains 0x1034, 0x1035 and 0x1036,
        /// the three power supply codes before it.
        /// </summary>
        [NameFull("Power Supply Module ID Failure")]
        [NameShort("Power Supply Module ID Failure")]
        [DescriptionBrief("Power Supply Module ID Failure. Not supported before NGR.")]
        [System.ComponentModel.Description(@"Power Supply Module ID Failure. Not supported before NGR.")]
        Power_Supply_Module_ID_Failure = 0x00001037,

        /// <summary>
        /// 0x1038 closes the first power supply run. The next three codes, 0x1039 to 0x103b,
        /// concern the battery.
        /// </summary>
        [NameFull("Power Supply Over Temperature")]
        [NameShort("Power Supply Over Temperature")]
        [DescriptionBrief("Power Supply Over Temperature. Not supported before NGR.")]
        [System.ComponentModel.Description(@"Power Supply Over Temperature. Not supported before NGR.")]
        Power_Supply_Over_Temperature = 0x00001038,

        /// <summary>
        /// The battery codes are consecutive: 0x1039 bad, 0x103a low and 0x103b disconnected. The
        /// range test 0x1039 &lt;= code &lt;= 0x103b selects exactly these three.
        /// </summary>
        [NameFull("Bad Battery")]
        [NameShort("Bad Battery")]
        [DescriptionBrief("Bad Battery. Not supported before NGR.")]
        [System.ComponentModel.Description(@"Bad Battery. Not supported before NGR.")]
        Bad_Battery = 0x00001039,

        /// <summary>
        /// 0x103a &amp; 0x1039 = 0x1038, not 0x1039, so Low_Battery.HasFlag(Bad_Battery) is false
        /// while Low_Battery.HasFlag(Power_Supply_Over_Temperature) is true. Such tests follow
        /// bits, not meaning.
        /// </summary>
        [NameFull("Low Battery")]
        [NameShort("Low Battery")]
        [DescriptionBrief("Low Battery. Not supported before NGR.")]
        [System.ComponentModel.Description(@"Low Battery. Not supported before NGR.")]
        Low_Battery = 0x0000103a,

        /// <summary>
        /// 0x103b = 0x1039 | 0x103a, so a value built as Bad_Battery | Low_Battery reads back as
        /// Battery_Disconnected. This is why battery states can only be held one at a time in a
        /// single value.
        /// </summary>
        [NameFull("Battery Disconnected")]
        [NameShort("Battery Disconnected")]
        [DescriptionBrief("Battery Disconnected. Not supported before NGR.")]
        [System.ComponentModel.Description(@"Battery Disconnected. Not supported before NGR.")]
        Battery_Disconnected = 0x0000103b,

        /// <summary>
        /// By meaning this belongs to the power supply group, but it follows the battery codes.
        /// 0x103c &amp; 0x1034 = 0x1034, so it also passes HasFlag(Power_Supply_Over_Voltage).
        /// </summary>
        [NameFull("Power Supply Communication Failure")]
        [NameShort("Power Supply Communication Failure")]
        [DescriptionBrief("Power Supply Communication Failure. Not supported before NGR.")]
        [System.ComponentModel.Description(@"Power Supply Communication Failure. Not supported before NGR.")]
        Power_Supply_Communication_Failure = 0x0000103c,

        /// <summary>
        /// The front panel board codes are module ID 0x103d, communication 0x104b, program 0x104c
        /// and hardware version 0x104f. Only the last three lie close together.
        /// </summary>
        [NameFull("Front Panel Board Module ID Failure")]
        [NameShort("Front Panel Board Module ID Failure")]
        [DescriptionBrief("Front Panel Board Module ID Failure. Not supported before NGR.")]
        [System.ComponentModel.Description(@"Front Panel Board Module ID Failure. Not supported before NGR.")]
        Front_Panel_Board_Module_ID_Failure = 0x0000103d,

        /// <summary>
        /// This modem code names the PA but is not one of the PA codes 0x102e to 0x1033. Because
        /// 0x103e &amp; 0x102e = 0x102e, it also passes HasFlag(PA_Final_Over_Current).
        /// </summary>
        [NameFull("Modem PA Failure")]
        [NameShort("Modem PA Failure")]
        [DescriptionBrief("Modem PA Failure. Not supported before NGR.")]
        [System.ComponentModel.Description(@"Modem PA Failure. Not supported before NGR.")]
        Modem_PA_Failure = 0x0000103e,

        /// <summary>
        /// 0x103f has bits 0 to 5 set, so it contains every assigned alarm code below it from
        /// 0x1001 on. For this member, only == gives a meaningful answer.
        /// </summary>
        [NameFull("Modem Fan Failure")]
        [NameShort("Modem Fan Failure")]
        [DescriptionBrief("Modem Fan Failure. Not supported before NGR.")]
        [System.ComponentModel.Description(@"Modem Fan Failure. Not supported before NGR.")]
        Modem_Fan_Failure = 0x0000103f,

        /// <summary>
        /// 0x1040 to 0x1045 are unassigned, so the codes jump from Modem_Fan_Failure 0x103F to
        /// here.
        /// </summary>
        [NameFull("Illegal Carrier Failure")]
        [NameShort("Illegal Carrier Failure")]
        [DescriptionBrief("Illegal Carrier Failure. Not supported before NGR.")]
        [System.ComponentModel.Description(@"Illegal Carrier Failure. Not supported before NGR.")]
        Illegal_Carrier = 0x00001046,

        /// <summary>
        /// 0x1047 = 0x1040 | 0x7, so it contains Illegal_Carrier 0x1046, TxAlarm through
        /// PA_EEPROM_Corruption_Type_2 (0x1001 to 0x1007), and the RDAC marker. The unassigned
        /// codes 0x1041 to 0x1045 play no part.
        /// </summary>
        [NameFull("Power Supply Program Failure")]
        [NameShort("Power Supply Program Failure")]
        [DescriptionBrief("Power Supply Program Failure. Not supported before NGR.")]
        [System.ComponentModel.Description(@"Power Supply Program Failure. Not supported before NGR.")]
        Power_Supply_Program_Failure = 0x00001047,

        /// <summary>
        /// The wireline board has only two codes here: module ID 0x1048 and hardware version
        /// 0x1050. It has no communication or program code.
        /// </summary>
        [NameFull("Wireline Board Module ID Failure")]
        [NameShort("Wireline Board Module ID Failure")]
        [DescriptionBrief("Wireline Board Module ID Failure. Not supported before NGR.")]
        [System.ComponentModel.Description(@"Wireline Board Module ID Failure. Not supported before NGR.")]
        Wireline_Board_Module_ID_Failure = 0x00001048,

        /// <summary>
        /// 0x1049 is unassigned.
        /// </summary>
        [NameFull("Power Supply Hardware Version Incorrect")]
        [NameShort("Power Supply Hardware Version Incorrect")]
        [DescriptionBrief("Power Supply Hardware Version Incorrect. Not supported before NGR.")]
        [System.ComponentModel.Description(@"Power Supply Hardware Version Incorrect. Not supported before NGR.")]
        Power_Supply_Hardware_Version_Incorrect = 0x0000104a,

        /// <summary>
        /// 0x104b &amp; 0x104a = 0x104a, so this front panel code passes
        /// HasFlag(Power_Supply_Hardware_Version_Incorrect). The board and the bit pattern are
        /// unrelated.
        /// </summary>
        [NameFull("Front Panel Board Communication Failure")]
        [NameShort("Front Panel Board Communication Failure")]
        [DescriptionBrief("Front Panel Board Communication Failure. Not supported before NGR.")]
        [System.ComponentModel.Description(@"Front Panel Board Communication Failure. Not supported before NGR.")]
        Front_Panel_Board_Communication_Failure = 0x0000104b,

        /// <summary>
        /// The program failure codes are PA 0x1031, power supply 0x1047 and front panel board
        /// 0x104c. Each sits in a different part of the alarm range.
        /// </summary>
        [NameFull("Front Panel Board Program Failure")]
        [NameShort("Front Panel Board Program Failure")]
        [DescriptionBrief("Front Panel Board Program Failure. Not supported before NGR.")]
        [System.ComponentModel.Description(@"Front Panel Board Program Failure. Not supported before NGR.")]
        Front_Panel_Board_Program_Failure = 0x0000104c,

        /// <summary>
        /// 0x104D is unassigned.
        /// </summary>
        [NameFull("PA Hardware Version Incorrect")]
        [NameShort("PA Hardware Version Incorrect")]
        [DescriptionBrief("PA Hardware Version Incorrect. Not supported before NGR.")]
        [System.ComponentModel.Description(@"PA Hardware Version Incorrect. Not supported before NGR.")]
        PA_Hardware_Version_Incorrect = 0x0000104e,

        /// <summary>
        /// Only this NameShort shortens "Hardware" to "H/W". The other hardware version entries
        /// keep the full word in both names.
        /// </summary>
        [NameFull("Front Panel Board Hardware Version Incorrect")]
        [NameShort("Front Panel Board H/W Version Incorrect")]
        [DescriptionBrief("Front Panel Board Hardware Version Incorrect. Not supported before NGR.")]
        [System.ComponentModel.Description(@"Front Panel Board Hardware Version Incorrect. Not supported before NGR.")]
        Front_Panel_Board_Hardware_Version_Incorrect = 0x0000104f,

        /// <summary>
        /// The hardware version codes are PA 0x104e, front panel board 0x104f, wireline board
        /// 0x1050, power supply 0x104a and chassis 0x1052. The first three are consecutive.
        /// </summary>
        [NameFull("Wireline Board Hardware Version Incorrect")]
        [NameShort("Wireline Board Hardware Version Incorrect")]
        [DescriptionBrief("Wireline Board Hardware Version Incorrect. Not supported before NGR.")]
        [System.ComponentModel.Description(@"Wireline Board Hardware Version Incorrect. Not supported before NGR.")]
        Wireline_Board_Hardware_Version_Incorrect = 0x00001050,

        /// <summary>
        /// 0x1051 &amp; 0x1050 = 0x1050, so
        /// Forced_Rest_Failure.HasFlag(Wireline_Board_Hardware_Version_Incorrect) is true. It also
        /// contains PA_Voltage_Minor_Alarm 0x1011 and TxAlarm 0x1001.
        /// </summary>
        [NameFull("Forced Rest Failure")]
        [NameShort("Forced Rest Failure")]
        [DescriptionBrief("Forced Rest Failure. Not supported before NGR.")]
        [System.ComponentModel.Description(@"Forced Rest Failure. Not supported before NGR.")]
        Forced_Rest_Failure = 0x00001051,

        /// <summary>
        /// After 0x1052 come the unassigned 0x1053 and PSU_Incompatible_DC_Supply 0x1054, the last
        /// entry with the support note. After that, the codes jump to 0x1060.
        /// </summary>
        [NameFull("Chassis Hardware Version Incorrect")]
        [NameShort("Chassis Hardware Version Incorrect")]
        [DescriptionBrief("Chassis Hardware Version Incorrect. Not supported before NGR.")]
        [System.ComponentModel.Description(@"Chassis Hardware Version Incorrect. Not supported before NGR.")]
        Chassis_Hardware_Version_Incorrect = 0x00001052,

        /// <summary>
        /// 0x1053 is unassigned.
        /// </summary>
        [NameFull("PSU Incompatible DC Supply")]
        [NameShort("PSU Incompatible DC Supply")]
        [DescriptionBrief("PSU Incompatible DC Supply. Not supported before NGR.")]
        [System.ComponentModel.Description(@"PSU Incompatible DC Supply. Not supported before NGR.")]
        PSU_Incompatible_DC_Supply = 0x00001054,

        /// <summary>
        /// present for Slr 1000/5000/8000 repeater
        /// </summary>
        [NameFull("Backhaul Chain Alarm")]
        [NameShort("Backhaul Chain Alarm")]
        [DescriptionBrief("Backhaul Chain Alarm. For SLR1000/5000/8000 Repeater.")]
        [System.ComponentModel.Description(@"There is alarm triggered from the repeater in the Backhaul repeater chain. Application should query full list via Backhaul Control (0x-46D) command when receive Backhaul alarm broadcast. For SLR1000/5000/8000 Repeater.")]
        Backhaul_Chain_Alarm = 0x00001060,

        /// <summary>
        /// This is the highest alarm code, 0x1061. New alarms must stay below 0x2000, or they would
        /// also carry the Common bit and be counted in two families.
        /// </summary>
        [NameFull("Software License Validation Failure")]
        [NameShort("Software License Validation Failure")]
        [DescriptionBrief("Software License Validation Failure.")]
        [System.ComponentModel.Description(@"No valid license available for installed repeater firmware. Please check the expiration date validity of Service Maintenance Agreement (SMA) license.")]
        Software_License_Validation_Failure = 0x00001061,

        /// <summary>
        /// Connect
        /// </summary>
        [NameFull("Connect")]
        Connect = 0x00002100,

        /// <summary>
        /// Disconnect
        /// </summary>
        [NameFull("Disconnect")]
        Disconnect = 0x00002101,

        /// <summary>
        /// IP Site Connect active mode
        /// </summary>
        [NameFull("IPSite Active")]
        IPSiteActive = 0x00004200,

        /// <summary>
        /// IP Site Connect failsoft mode
        /// </summary>
        [NameFull("IPSite Down")]
        IPSiteDown = 0x00004201,

        /// <summary>
        /// IP Site Connect peer monitoring has started
        /// </summary>
        [NameFull("IPSite Monitor Started")]
        IPSiteMonitorStarted = 0x00004202,

        /// <summary>
        /// IP Site Connect peer monitoring has failed.
        /// </summary>
        [NameFull("IPSite Monitor Failed")]
        IPSiteMonitorFailed = 0x00004203,

        /// <summary>
        /// System blackout
        /// </summary>
        [NameFull("System Blackout")]
        SystemBlackout = 0x00004204,

        /// <summary>
        /// Connect Station
        /// </summary>
        [NameFull("Connect Station")]
        ConnectStation = 0x00004205,

        /// <summary>
        /// Disconnect Station
        /// </summary>
        [NameFull("Disconnect Station")]
        DisconnectStation = 0x00004206,

        /// <summary>
        /// Connect Remote Device
        /// </summary>
        [NameFull("Connect RDAC")]
        ConnectRDAC = 0x00004207,

        /// <summary>
        /// Disconnect Remote Device
        /// </summary>
        [NameFull("Disconnect RDAC")]
        DisconnectRDAC = 0x00004208,

        /// <summary>
        /// Repeater Operation States
        /// </summary>
        [NameFull("Repeater Operation States Disabled")]
        RepeaterOperationStatesDisabled = 0x00004209,

        /// <summary>
        /// Repeater Operation States
        /// </summary>
        [NameFull("Repeater Operation States Repeat")]
        RepeaterOperationStatesRepeat = 0x00004210,

        /// <summary>
        /// Channel No Changed
        /// </summary>
        [NameFull("Channel No Changed")]
        ChannelNoChanged = 0x00004211,

        /// <summary>
        /// Transmit PowerLevel Changed
        /// </summary>
        [NameFull("Transmit PowerLevel Changed")]
        TransmitPowerLevelChanged = 0x00004212,

        /// <summary>
        /// Service not registered
        /// </summary>
        [NameFull("Subscription to presence notifier events")]
        [System.ComponentModel.Description("Service not registered")]
        TcSubscriptionError = 17153,	// 0x4301

        /// <summary>
        /// The same display name "Gateway State" is used by DgwRepeaterUnreachable and
        /// DgwNotLicensed. Only the description text and the value tell them apart, so the display
        /// name cannot be used to look up a member.
        /// </summary>
        [NameFull("Gateway State")]
        [System.ComponentModel.Description("Cannot reach the repeater system")]
        DgwRepeaterUnreachable = 17154,	// 0x4302

        /// <summary>
        /// This shares its description "Cannot reach the system" with PrimaryInactive. The
        /// description alone therefore does not identify the event either.
        /// </summary>
        [NameFull("Gateway State")]
        [System.ComponentModel.Description("Cannot reach the system")]
        DgwNotLicensed = 17155, // 0x4303

        /// <summary>
        /// "Fault Tolerance" is shared with SecondaryWorking. Values 0x4401 to 0x4403 form the
        /// failover group inside the 0x4000 family.
        /// </summary>
        [NameFull("Fault Tolerance")]
        [System.ComponentModel.Description(@"Trunking Controller, Voice and Radio Command (VRC) gateway or MNIS data gateway with ""Alternate"" redundancy group ID detected the loss of the ""Primary"" and became active")]
        SecondaryActive = 17409,	// 0x4401

        /// <summary>
        /// 17410 is 0x4402. The compiler uses only the decimal literal, so it must be checked
        /// against the hex comment. 0x4402 &amp; 0x4401 = 0x4400, so HasFlag between
        /// SecondaryActive and SecondaryWorking is false in both directions.
        /// </summary>
        [NameFull("Fault Tolerance")]
        [System.ComponentModel.Description("Redundant RalreNex Server or redundant RalreNex Agent detected the loss of the main and takes over as the active")]
        SecondaryWorking = 17410,	// 0x4402

        /// <summary>
        /// Numbering in this family continues the 0x44xx group after SecondaryWorking.
        /// </summary>
        [NameFull("Primary Inactive")]
        [System.ComponentModel.Description("Cannot reach the system")]
        PrimaryInactive = 17411,	// 0x4403

        /// <summary>
        /// Pin events pair ON and OFF for each pin in consecutive codes, starting at 0x8301 for
        /// input 1 ON. The value is written in decimal with its hex form in the trailing comment.
        /// </summary>
        [NameFull("input 1 ON")]
        Input1ON = 33537, // 0x8301

        /// <summary>
        /// Within a pin, the OFF code is the ON code plus one: 0x8301 + 1 = 0x8302, or 33537 + 1 =
        /// 33538 in the decimal literal.
        /// </summary>
        [NameFull("input 1 OFF")]
        Input1OFF = 33538, // 0x8302

        /// <summary>
        /// 0x8300 is 33536 in decimal, so each pin code here is 33536 plus the value of its two low
        /// hex digits. For this member, 33536 + 3 = 33539.
        /// </summary>
        [NameFull("input 2 ON")]
        Input2ON = 33539, // 0x8303

        /// <summary>
        /// 0x8304 &amp; 0x8303 = 0x8300, so Input2OFF.HasFlag(Input2ON) is false. However, Input2ON
        /// 0x8303 contains Input1OFF 0x8302, so HasFlag across pins gives false matches.
        /// </summary>
        [NameFull("input 2 OFF")]
        Input2OFF = 33540, // 0x8304

        /// <summary>
        /// 0x8305 = 33536 + 5 = 33541. Because 0x8305 &amp; 0x8301 = 0x8301,
        /// Input3ON.HasFlag(Input1ON) is true.
        /// </summary>
        [NameFull("input 3 ON")]
        Input3ON = 33541, // 0x8305

        /// <summary>
        /// 0x8306 = 33542 and contains 0x8302 and 0x8304, the OFF codes of inputs 1 and 2, bit by
        /// bit.
        /// </summary>
        [NameFull("input 3 OFF")]
        Input3OFF = 33542, // 0x8306

        /// <summary>
        /// 0x8307 = 33543 has the three low bits set, so it contains every input code from 0x8301
        /// to 0x8306.
        /// </summary>
        [NameFull("input 4 ON")]
        Input4ON = 33543, // 0x8307

        /// <summary>
        /// 0x8308 = 33536 + 8. It is the first pin code with bit 3 set and bits 0 to 2 clear, so it
        /// contains no earlier pin code.
        /// </summary>
        [NameFull("input 4 OFF")]
        Input4OFF = 33544, // 0x8308

        /// <summary>
        /// 0x8309 = 33536 + 9 is the last input code before the skip. The next code, Input5OFF, is
        /// 0x8310 rather than 0x830A.
        /// </summary>
        [NameFull("input 5 ON")]
        Input5ON = 33545, // 0x8309

        /// <summary>
        /// Numbering follows decimal digits written as hex, so 0x830A to 0x830F are skipped. Input
        /// 5 OFF is 0x8310, which is 33552 in decimal, not 33546. Keep the decimal value in step
        /// with the hex comment when adding pins.
        /// </summary>
        [NameFull("input 5 OFF")]
        Input5OFF = 33552, // 0x8310

        /// <summary>
        /// After the skip, the sequence restarts from hex 0x11: 0x8311 = 33536 + 17 = 33553.
        /// </summary>
        [NameFull("input 6 ON")]
        Input6ON = 33553, // 0x8311

        /// <summary>
        /// The plus-one rule holds again here: 33553 + 1 = 33554. It breaks only where an ON code
        /// ends in hex digit 9.
        /// </summary>
        [NameFull("input 6 OFF")]
        Input6OFF = 33554, // 0x8312

        /// <summary>
        /// 0x8313 &amp; 0x8311 = 0x8311, so Input7ON.HasFlag(Input6ON) is true. It also contains
        /// Input1ON 0x8301.
        /// </summary>
        [NameFull("input 7 ON")]
        Input7ON = 33555, // 0x8313

        /// <summary>
        /// 0x8314 = 33536 + 20. Bit by bit, it contains Input2OFF 0x8304 and Input5OFF 0x8310.
        /// </summary>
        [NameFull("input 7 OFF")]
        Input7OFF = 33556, // 0x8314

        /// <summary>
        /// For inputs 6 to 9, input n ON is 0x8311 + 2(n - 6). For n = 8 this gives 0x8315, which
        /// is 33557.
        /// </summary>
        [NameFull("input 8 ON")]
        Input8ON = 33557, // 0x8315

        /// <summary>
        /// 0x8316 = 33558. If the decimal literal drifts from the hex comment, the member quietly
        /// takes the decimal value.
        /// </summary>
        [NameFull("input 8 OFF")]
        Input8OFF = 33558, // 0x8316

        /// <summary>
        /// 0x8317 = 33536 + 23. Its low bits 0x17 contain the pin codes 0x8301 to 0x8307 and 0x8310
        /// to 0x8316, but not 0x8308 or 0x8309.
        /// </summary>
        [NameFull("input 9 ON")]
        Input9ON = 33559, // 0x8317

        /// <summary>
        /// 0x8318 = 33536 + 24 = 33560, which is Input9ON plus one.
        /// </summary>
        [NameFull("input 9 OFF")]
        Input9OFF = 33560, // 0x8318

        /// <summary>
        /// 0x8319 = 33536 + 25 ends in hex 9, so the next OFF code skips again to 0x8320.
        /// </summary>
        [NameFull("input 10 ON")]
        Input10ON = 33561, // 0x8319

        /// <summary>
        /// The same decimal-in-hex skip applies: 0x831A to 0x831F are unused, and input 10 OFF is
        /// 0x8320.
        /// </summary>
        [NameFull("input 10 OFF")]
        Input10OFF = 33568, // 0x8320

        /// <summary>
        /// Outputs continue the same sequence directly after the inputs. Output 1 ON is 0x8321, and
        /// there is no separate block per direction.
        /// </summary>
        [NameFull("output 1 ON")]
        Output1ON = 33569, // 0x8321

        /// <summary>
        /// 0x8322 = 33536 + 34. For outputs 1 to 5, output n ON is 0x8321 + 2(n - 1), so output 3
        /// ON is 0x8325.
        /// </summary>
        [NameFull("output 1 OFF")]
        Output1OFF = 33570, // 0x8322

        /// <summary>
        /// 0x8323 &amp; 0x8321 = 0x8321, so Output2ON.HasFlag(Output1ON) is true. It also contains
        /// Input1ON 0x8301 and Input6ON 0x8311.
        /// </summary>
        [NameFull("output 2 ON")]
        Output2ON = 33571, // 0x8323

        /// <summary>
        /// 0x8324 = 33536 + 36 = 33572, which is Output2ON plus one.
        /// </summary>
        [NameFull("output 2 OFF")]
        Output2OFF = 33572, // 0x8324

        /// <summary>
        /// Output3ON 0x8325 also contains Input3ON 0x8305 bit by bit, so HasFlag crosses between
        /// inputs and outputs.
        /// </summary>
        [NameFull("output 3 ON")]
        Output3ON = 33573, // 0x8325

        /// <summary>
        /// 0x8326 = 33574. Within one pin, ON and OFF never contain each other: the odd ON code has
        /// bit 0 set, and adding one moves a set bit higher. For example, 0x8326 &amp; 0x8325 =
        /// 0x8324.
        /// </summary>
        [NameFull("output 3 OFF")]
        Output3OFF = 33574, // 0x8326

        /// <summary>
        /// 0x8327 = 33575 has low bits 0x27, so it contains Input4ON 0x8307 and Output1ON 0x8321.
        /// </summary>
        [NameFull("output 4 ON")]
        Output4ON = 33575, // 0x8327

        /// <summary>
        /// 0x8328 = 33536 + 40 = 33576, which is Output4ON plus one.
        /// </summary>
        [NameFull("output 4 OFF")]
        Output4OFF = 33576, // 0x8328

        /// <summary>
        /// 0x8329 = 33536 + 41 ends in hex 9, so Output5OFF jumps to 0x8330 instead of 0x832A.
        /// </summary>
        [NameFull("output 5 ON")]
        Output5ON = 33577, // 0x8329

        /// <summary>
        /// The skip repeats here: 0x832A to 0x832F are unused, so output 5 OFF is 0x8330.
        /// </summary>
        [NameFull("output 5 OFF")]
        Output5OFF = 33584, // 0x8330

        /// <summary>
        /// 0x8331 = 33536 + 49. For outputs 6 to 9, output n ON is 0x8331 + 2(n - 6).
        /// </summary>
        [NameFull("output 6 ON")]
        Output6ON = 33585, // 0x8331

        /// <summary>
        /// 33585 + 1 = 33586, so the plus-one rule between ON and OFF holds again after the output
        /// skip.
        /// </summary>
        [NameFull("output 6 OFF")]
        Output6OFF = 33586, // 0x8332

        /// <summary>
        /// 0x8333 = 33587 contains Output6ON 0x8331, Input7ON 0x8313 and Input1ON 0x8301 bit by
        /// bit.
        /// </summary>
        [NameFull("output 7 ON")]
        Output7ON = 33587, // 0x8333

        /// <summary>
        /// 0x8334 = 33536 + 52 = 33588, which is Output7ON plus one.
        /// </summary>
        [NameFull("output 7 OFF")]
        Output7OFF = 33588, // 0x8334

        /// <summary>
        /// 0x8335 = 33536 + 53 = 33589, matching 0x8331 + 2(8 - 6).
        /// </summary>
        [NameFull("output 8 ON")]
        Output8ON = 33589, // 0x8335

        /// <summary>
        /// 0x8336 = 33536 + 54 = 33590, which is Output8ON plus one.
        /// </summary>
        [NameFull("output 8 OFF")]
        Output8OFF = 33590, // 0x8336

        /// <summary>
        /// 0x8337 = 33536 + 55 = 33591, matching 0x8331 + 2(9 - 6).
        /// </summary>
        [NameFull("output 9 ON")]
        Output9ON = 33591, // 0x8337

        /// <summary>
        /// 0x8338 = 33536 + 56 = 33592, which is Output9ON plus one.
        /// </summary>
        [NameFull("output 9 OFF")]
        Output9OFF = 33592, // 0x8338

        /// <summary>
        /// 0x8339 = 33536 + 57 is the last ON code ending in hex 9, which makes Output10OFF jump to
        /// 0x8340.
        /// </summary>
        [NameFull("output 10 ON")]
        Output10ON = 33593, // 0x8339

        /// <summary>
        /// This is the last pin code, 0x8340 (33600), reached after skipping 0x833A to 0x833F. It
        /// still has the 0x8000 bit set.
        /// </summary>
        [NameFull("output 10 OFF")]
        Output10OFF = 33600,  // 0x8340

        /// <summary>
        /// Family marker for hardware alarms. Every alarm code from 0x1001 to 0x1061 carries the
        /// 0x1000 bit, so a mask tests membership. For example, TxAlarm 0x1001 &amp; RDAC 0x1000 =
        /// 0x1000. This only works while every alarm code stays below 0x2000.
        /// </summary>
        RDAC = 0x1000,

        /// <summary>
        /// Family marker for connection events. Connect 0x2100 and Disconnect 0x2101 carry the
        /// 0x2000 bit and none of the higher family bits.
        /// </summary>
        Common = 0x2000,

        /// <summary>
        /// Family marker for site, gateway and fault-tolerance states, covering 0x42xx, 0x43xx and
        /// 0x44xx. Each carries the 0x4000 bit. For example, SecondaryActive 0x4401 &amp; 0x4000 =
        /// 0x4000.
        /// </summary>
        EquipmentCondition = 0x4000,

        /// <summary>
        /// Family marker for input/output pin events. All pin codes are 0x83xx and carry the 0x8000
        /// bit. No family marker is set by any other member, so a masked test names exactly one
        /// family.
        /// </summary>
        Pins = 0x8000

        #endregion Simple Adding Events
    }
}
