/*
 * After not_applicable, implicit values run from unconfirmed_data_tx 1 to data_fail_call_setup 10.
 */
namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics.CapMax.Enums
{
    public enum DataGwInfo
    {
        invalid = 0,
        /// <summary>
        /// Shares 0 with invalid, so turning 0 into text may yield either name.
        /// </summary>
        not_applicable = 0,
        unconfirmed_data_tx,
        confirmed_data_tx,
        confirmed_data_fail_no_l2_res,
        confirmed_data_fail_l2_other_reasons,
        data_fail_Not_Connected,
        data_fail_callsetup_timeout,
        data_fail_tx_timeout,
        data_fail_GW_Queue_timeout,
        data_fail_TOT_timeout,
        data_fail_call_setup,

        /// <summary>
        /// Restarts at 19, so unconfirmed_data_rx is 20 and single_burst_data_rx is 22.
        /// </summary>
        data_fail_Undefined = 19,
        unconfirmed_data_rx,
        confirmed_data_rx,
        single_burst_data_rx
    }
}
