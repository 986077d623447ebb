namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.FilterRules
{
    /// <summary>
    /// Null-objedt, необходим для корректной работы построения данных.
    /// </summary>
    public class ConfigItemNull : ConfigItem
    {
        /// <summary>
        /// Serves as the tree root, so the tree always has a node with data above the action items.
        /// </summary>
        public ConfigItemNull () : base(() => "NULL")
        {
        }

        public override ConfigItemType GetItemType()
        {
            return ConfigItemType.Null;
        }

        /// <summary>
        /// The root carries no action, so visitors never see it.
        /// </summary>
        public override void Accept(System.Func<IVisitor> f)
        {
            // no code
        }
    }
}
