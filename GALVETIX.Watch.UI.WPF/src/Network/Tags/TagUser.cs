namespace GALVETIX.Watch.UI.WPF.Network.Tags
{
    /// <summary>
    /// Коллекция типа ограничивающая выбор пользователя
    /// </summary>
    public class TagUser : TagBase
    {
        /// <summary>
        /// User node tag, restored through Create.
        /// </summary>
        public override string Name => "User";
        protected override TagType GetTagType()
        {
            return TagType.User;
        }
    }
}
