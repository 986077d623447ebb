namespace GALVETIX.Watch.UI.WPF.Network.Tags
{
    /// <summary>
    /// Коллекция типа ограничивающая выбор элементов дерева мониторинга
    /// </summary>
    public class TagMonitoringNetwork : TagBase
    {
        /// <summary>
        /// Имя
        /// </summary>
        public override string Name => "Monitoring Network";
        /// <summary>
        /// Fixed kind for the monitoring network node.
        /// </summary>
        protected  override TagType GetTagType()
        {
            return TagType.MonitoringNetwork;
        }
    }
}
