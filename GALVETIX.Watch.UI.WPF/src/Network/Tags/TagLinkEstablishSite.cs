/*
 * Site-level tags, each a display name bound to one TagType. Only TagLinkEstablishSite has factory
 * and action cases, and its action set is empty. TagSiteWithSlots and TagMnis throw
 * ArgumentException from Copy, from XML loading or from Create(TagBase).
 */
namespace GALVETIX.Watch.UI.WPF.Network.Tags
{
    public class TagLinkEstablishSite : TagBase
    {
        /// <summary>
        /// Имя
        /// </summary>
        public override string Name => "LE Site";
        protected override TagType GetTagType()
        {
            return TagType.LinkEstablishSite;
        }
    }

    public class TagSiteWithSlots : TagBase
    {
        /// <summary>
        /// Имя
        /// </summary>
        public override string Name => "Site with slots";
        protected override TagType GetTagType()
        {
            return TagType.SiteWithSlots;
        }
    }

    public class TagMnis : TagBase
    {
        /// <summary>
        /// Имя
        /// </summary>
        public override string Name => "MNIS";
        protected override TagType GetTagType()
        {
            return TagType.Mnis;
        }
    }
}
