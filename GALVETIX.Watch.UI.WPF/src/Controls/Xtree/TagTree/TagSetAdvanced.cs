/*
 * Defines the larger tag set, sixteen tags, of which the link-establish-site tag can never be
 * taken or freed.
 */
using GALVETIX.Watch.UI.WPF.Network.Tags;
using System.Collections.Generic;

namespace GALVETIX.Watch.UI.WPF.Controls.Xtree.TagTree
{
    public class TagSetAdvanced : TagSetBase
    {
        /// <summary>
        /// Yields new instances on each call, and TagSetBase calls this for every Take and Free, so
        /// membership checks rely on TagBase equality.
        /// </summary>
        protected override IEnumerable<TagBase> GetTags()
        {
            yield return new TagControllerTrunking();
            yield return new TagControllerXRC();
            yield return new TagDataGatewayMax();
            yield return new TagEnterprise();
            yield return new TagRfSiteMax();
            yield return new TagRoipFS1000();
            yield return new TagRoipSwiftAgent();
            yield return new TagSiteAny();
            yield return new TagLinkEstablishSite();
            yield return new TagSystemCapacityMax();
            yield return new TagSystemCapacityPlus();
            yield return new TagSystemConnectPlus();
            yield return new TagSystemErdm();
            yield return new TagSystemGaldezo();
            yield return new TagSystemLcp();
            yield return new TagVrcGateway();
        }

        /// <summary>
        /// Take and Free return early for tags listed here, so this tag stays in AvailableTags.
        /// </summary>
        protected override IEnumerable<TagBase> IndispensableTags()
        {
            yield return new TagLinkEstablishSite();
        }
    }
}
