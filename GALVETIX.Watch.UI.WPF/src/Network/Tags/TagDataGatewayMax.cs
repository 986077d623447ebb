namespace GALVETIX.Watch.UI.WPF.Network.Tags
{
    /// <summary>
    /// Коллекция типа ограничивающая выбор шлюзов
    /// </summary>
    public class TagDataGatewayMax : TagBase
    {
        /// <summary>
        /// Display name shown for data gateway nodes.
        /// </summary>
        public override string Name => "Data Gateway";
        protected override TagType GetTagType()
        {
            return TagType.DataGatewayMax;
        }
    }
}
