/*
 * Tag for any site; TagBase's factory builds it, and its action set is empty.
 */
namespace GALVETIX.Watch.UI.WPF.Network.Tags
{
    /// <summary>
    /// Класс типов сайтов
    /// </summary>
    public class TagSiteAny : TagBase
    {
        public override string Name => "Any site";
        protected override TagType GetTagType()
        {
            return TagType.SiteAny;
        }
    }
}
