namespace GALVETIX.Watch.UI.WPF.Network.Tags
{
    /// <summary>
    /// Коллекция типа ограничивающая выбор RoIP шлюзов
    /// </summary>
    public class TagRoipAny : TagBase
    {
        /// <summary>
        /// Matches any RoIP gateway, unlike the specific gateway tags below.
        /// </summary>
        public override string Name => "RoIP Gateway";
        protected override TagType GetTagType()
        {
            return TagType.RoipAny;
        }
    }
    /// <summary>
    /// Коллекция типа ограничивающая выбор RoIP шлюза FS-1000
    /// </summary>
    public class TagRoipFS1000 : TagBase
    {
        /// <summary>
        /// Tag for one specific RoIP gateway model, narrower than RoipAny.
        /// </summary>
        public override string Name => "Friendly FS1000";
        protected override TagType GetTagType()
        {
            return TagType.RoipFS1000;
        }
    }
    /// <summary>
    /// Коллекция типа ограничивающая выбор RoIP шлюза Avaya
    /// </summary>
    public class TagRoipSwiftAgent : TagBase
    {
        /// <summary>
        /// Tag for another specific RoIP gateway, narrower than RoipAny.
        /// </summary>
        public override string Name => "Swift Agent";
        protected override TagType GetTagType()
        {
            return TagType.RoipSwiftAgent;
        }
    }
}
