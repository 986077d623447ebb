/*
 * Two RF site tags. RfSiteMax is built by TagBase's factory and gets an empty action set.
 * RfSiteMaxWithSlots has no case, so Copy on it throws ArgumentException.
 */
namespace GALVETIX.Watch.UI.WPF.Network.Tags
{
    /// <summary>
    /// Коллекция типа ограничивающая выбор радиосайтов
    /// </summary>
    public class TagRfSiteMax : TagBase
    {
        public override string Name => "RF Site";
        protected override TagType GetTagType()
        {
            return TagType.RfSiteMax;
        }
    }
    public class TagRfSiteMaxWithSlots : TagBase
    {
        public override string Name => "RF Site with slots";
        protected override TagType GetTagType()
        {
            return TagType.RfSiteMaxWithSlots;
        }
    }
}
