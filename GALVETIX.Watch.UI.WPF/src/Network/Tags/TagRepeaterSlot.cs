/*
 * Tag displayed as "Channel" and reported as TagType.RepeaterSlot; AssignTags attaches it to every
 * RepeaterSlot node.
 */
using GALVETIX.Tree.Model;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Rest.Data;

namespace GALVETIX.Watch.UI.WPF.Network.Tags
{
    public class TagRepeaterSlot : TagBase
    {
        public override string Name => "Channel";

        protected override TagType GetTagType()
        {
            return TagType.RepeaterSlot;
        }
    }
}
