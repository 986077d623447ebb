/*
 * Four peer tags, each a display name bound to one TagType. TagPeer and TagPeerFromSite0 can be
 * rebuilt by TagBase's factory. TagPeer is one of the two types offered an action, FindOnMap,
 * while PeerSite0 gets none.
 */
namespace GALVETIX.Watch.UI.WPF.Network.Tags
{
    /// <summary>
    /// Коллекция типа ограничивающая выбор мест
    /// </summary>
    public class TagPeer : TagBase
    {
        public override string Name => "Peer from any site (0, 1, 2 ..)";
        protected override TagType GetTagType()
        {
            return TagType.Peer;
        }
    }

    /// <summary>
    /// Коллекция типа ограничивающая выбор мест
    /// </summary>
    public class TagPeerFromSite0 : TagBase
    {
        public override string Name => "Peer from site 0";
        protected override TagType GetTagType()
        {
            return TagType.PeerSite0;
        }
    }

    /// <summary>
    /// Neither this class nor TagPeerWithSlots has a factory case, so Copy on either throws.
    /// </summary>
    public class TagPeerFromSite1toN : TagBase
    {
        public override string Name => "Peer from site 1..N";
        protected override TagType GetTagType()
        {
            return TagType.PeerSite1toN;
        }
    }

    public class TagPeerWithSlots : TagBase
    {
        public override string Name => "Peer with slots";
        protected override TagType GetTagType()
        {
            return TagType.PeerWithSlots;
        }
    }
}
