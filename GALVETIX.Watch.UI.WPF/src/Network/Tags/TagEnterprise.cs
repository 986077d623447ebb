namespace GALVETIX.Watch.UI.WPF.Network.Tags
{
    /// <summary>
    /// Коллекция типа ограничивающая выбор предприятия
    /// </summary>
    public class TagEnterprise : TagBase
    {
        /// <summary>
        /// Имя
        /// </summary>
        public override string Name => "Enteprise";

        /// <summary>
        /// The displayed name is spelled "Enteprise" as it stands.
        /// </summary>
        protected override TagType GetTagType()
        {
            return TagType.Enterprise;
        }
    }
}
