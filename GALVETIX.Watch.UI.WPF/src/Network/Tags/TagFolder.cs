namespace GALVETIX.Watch.UI.WPF.Network.Tags
{
    /// <summary>
    /// Коллекция типа ограничивающая выбор папок
    /// </summary>
    public class TagFolder : TagBase
    {
        /// <summary>
        /// Имя
        /// </summary>
        public override string Name => "Folder";

        /// <summary>
        /// Folders group other nodes; Create maps Folder back here.
        /// </summary>
        protected override TagType GetTagType()
        {
            return TagType.Folder;
        }
    }
}
