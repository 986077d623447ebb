/*
 * Repeater slot tag; TagBase's factory builds it and gives it no actions.
 */
namespace GALVETIX.Watch.UI.WPF.Network.Tags
{
    public class TagRepeaterSlot : TagBase
    {
        public override string Name => "Repeater Slot";

        protected override TagType GetTagType()
        {
            return TagType.RepeaterSlot;
        }
    }
}
