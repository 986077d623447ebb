/*
 * CapMax call type codes. A member without a value takes the previous value plus one, so
 * deregistration is 6, group_data_call through broadcast_group_voice_call run 11 to 18, and
 * ambient_listening_call through group_short_data run 21 to 35. No member has 1–4, 7–9, 19 or 36.
 */
namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics.CapMax.Enums
{
    public enum CallType
    {
        invalid = 0,
        registration = 5,
        deregistration,
        group_voice_call = 10,
        group_data_call,
        multisite_all_call,
        site_all_call,
        emergency_group_voice_call,
        individual_voice_call,
        individual_data_call,
        emergency_group_alarm,
        broadcast_group_voice_call,
        radio_check = 20,
        ambient_listening_call,
        call_alert,
        system_all_call,
        stun,
        revive,
        kill,
        phone_individual_call,
        phone_group_call,
        phone_site_all_call,
        phone_multisite_all_call,
        phone_system_all_call,
        individual_voice_interrupt,
        group_voice_interrupt,
        individual_short_data,
        group_short_data,
        /// <summary>
        /// Numbering resumes at 37 and ends with group_voice_termination at 49; inserting a member
        /// above would shift every later value.
        /// </summary>
        individual_status = 37,
        group_status,
        confirmed_group_data_call,
        user_log_in,
        dgna_add_request,
        dgna_remove_request,
        emergency_ind_voice_call,
        emergency_ind_alarm,
        emergency_group_cancel_own,
        emergency_group_cancel_other,
        emergency_ind_cancel_own,
        emergency_ind_cancel_other,
        group_voice_termination
    }
}
