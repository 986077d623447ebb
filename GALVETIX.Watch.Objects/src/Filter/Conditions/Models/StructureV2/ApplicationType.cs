/*
 * Structure filter scopes, numbered by position from Unset 0 through CapacityMax 7.
 */
namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.StructureV2
{
    public enum ApplicationType
    {
        Unset = 0,
        ServerLevel,
        SystemLevel,
        PeerLevel,
        ChannelLevel,
        Objects,
        SystemAndPeerLevel,
        CapacityMax,
    }
}
