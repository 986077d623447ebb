namespace GALVETIX.Watch.UI.WPF.Network.Tags
{
    /// <summary>
    /// Коллекция типа ограничивающая выбор объектов
    /// </summary>
    public class TagDefault : TagBase
    {
        /// <summary>
        /// Its kind is the unset marker, so Type keeps calling GetTagType.
        /// </summary>
        public override string Name => "Default";
        protected override TagType GetTagType()
        {
            return TagType.Default;
        }
    }
}
