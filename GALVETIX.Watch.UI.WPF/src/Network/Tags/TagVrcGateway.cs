namespace GALVETIX.Watch.UI.WPF.Network.Tags
{
    /// <summary>
    /// Коллекция типа ограничивающая выбор VRC шлюзов
    /// </summary>
    public class TagVrcGateway : TagBase
    {
        /// <summary>
        /// Display name shown for VRC gateway nodes.
        /// </summary>
        public override string Name => "VRC Gateway";

        protected   override TagType GetTagType()
        {
            return TagType.VrcGateway;
        }
    }
}
