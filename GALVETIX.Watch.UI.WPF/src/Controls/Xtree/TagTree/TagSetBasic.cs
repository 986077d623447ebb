/*
 * Defines the basic tag set of seven tags, all of which can be moved freely between the available
 * and used lists.
 */
using GALVETIX.Watch.UI.WPF.Network.Tags;
using System.Collections.Generic;

namespace GALVETIX.Watch.UI.WPF.Controls.Xtree.TagTree
{
    public class TagSetBasic : TagSetBase
    {
        protected override IEnumerable<TagBase> GetTags()
        {
            yield return new TagPeer();
            yield return new TagPeerFromSite0();
            yield return new TagRoipAny();
            yield return new TagLinkEstablishSite();
            yield return new TagUser();
            yield return new TagServerWatch();
            yield return new TagSystemAny();
        }

        protected override IEnumerable<TagBase> IndispensableTags()
        {
            // Yields nothing, so Take and Free never skip a tag of this set.
            yield break;
        }
    }
}
