/*
 * CapMax info codes in groups. Implicit numbering fills each group: service_accepted 1 and
 * call_back 4, source_radio_unknown 10 to radio_not_registered 15, target_radio_unknown 25 to
 * authentication_failed 35, system_busy 40 to rejected 44, and licenses_not_enough 55 to
 * viea_failed 58.
 */
namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics.CapMax.Enums
{
    public enum Info
    {
        invalid = 0,
        /// <summary>
        /// Shares 0 with invalid, so turning 0 into text may yield either name.
        /// </summary>
        not_applicable = 0,
        service_accepted,
        reg_no_affiliation = 2,
        target_radio_alerting,
        call_back,
        call_queued_for_resource = 7,
        source_radio_unknown = 10,
        source_radio_disabled,
        source_site_not_present,
        service_not_authorized,
        site_not_authorized,
        radio_not_registered,

        talkgroup_unknown = 20,
        talkgroup_not_authorized,
        target_radio_unknown = 25,
        target_radio_disabled,
        target_not_registered,
        target_not_present,
        target_site_not_present,
        target_busy,
        receive_service_not_authorized,
        radio_service_not_supported,
        recipient_refused,
        target_radio_refused,
        authentication_failed,

        /// <summary>
        /// 36 is also what implicit numbering gives after authentication_failed (35); a member
        /// added above would take 36 too and duplicate this value.
        /// </summary>
        radio_inactivity_dereg = 36,
        discard_from_queue,

        system_busy = 40,
        queue_full,
        system_not_ready,
        system_service_not_supported,
        rejected,

        reg_data_transfer = 45,
        user_authentication_fail,
        user_authentication_timeout,
        user_domain_config_error,

        phone_license_exhausted = 50,
        phone_access_code_failure,
        phone_system_not_connected,
        phone_lines_not_available,
        phone_call_gw_sub_mismatch,

        licenses_not_enough = 55,
        rx_call_handover_service_accepted,
        tx_call_handover_service_accepted,
        viea_failed
    }
}
