/*
 * Implicitly numbered from invalid = 0 to gw_data_receipt_dropped = 4.
 */
namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics.CapMax.Enums
{
    public enum DataGwAction
    {
        invalid = 0,
        gw_data_receipt,
        gw_data_delivery_success,
        gw_data_delivery_failure,
        gw_data_receipt_dropped
    }
}
