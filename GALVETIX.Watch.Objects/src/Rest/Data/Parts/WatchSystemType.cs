/*
 * Explicit values 0 to 5, then a jump to CapacityMax 10 and ERDM 11.
 */
namespace GALVETIX.Watch.Objects.Rest.Data.Parts
{
    public enum WatchSystemType
    {
        Unknown = 0,
        IPSite = 1,
        SingleSite = 2,
        CapacityPlus = 3,
        ConnectPlus = 4,
        LinkedCapacityPlus = 5,
        CapacityMax = 10,
        ERDM = 11,
    }
}
