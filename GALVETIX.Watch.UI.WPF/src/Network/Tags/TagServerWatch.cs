/*
 * Six Server Watch tags, each a display name bound to one TagType. Only ServerWatch has a factory
 * case, and TagBase.Create(TagBase) gives it Connect, Disconnect, Delete and Hide actions.
 */
namespace GALVETIX.Watch.UI.WPF.Network.Tags
{
    /// <summary>
    /// Коллекция типа ограничивающая выбор Сервера Watch
    /// </summary>
    public class TagServerWatch : TagBase
    {
        /// <summary>
        /// This name also becomes the title of the ActionSetDescriptor built for this tag.
        /// </summary>
        public override string Name => "Server Watch";
        protected override TagType GetTagType()
        {
            return TagType.ServerWatch;
        }
    }

    /// <summary>
    /// This variant and the four after it have no case in either of TagBase's switches, so Copy,
    /// loading them from XML or building their action set throws ArgumentException.
    /// </summary>
    public class TagServerWatchWithPeers : TagBase
    {
        public override string Name => "Server Watch with peers";
        protected override TagType GetTagType()
        {
            return TagType.ServerWatchWithPeers;
        }
    }
    public class TagServerWatchWithSlots : TagBase
    {
        public override string Name => "Server Watch with slots";
        protected override TagType GetTagType()
        {
            return TagType.ServerWatchWithSlots;
        }
    }

    public class TagServerWatchWithSystems : TagBase
    {
        public override string Name => "Server Watch with systems";
        protected override TagType GetTagType()
        {
            return TagType.ServerWatchWithSystems;
        }
    }

    public class TagServerWatchWithOnlyCapMaxSystems : TagBase
    {
        public override string Name => "Server Watch with only CapMax systems";
        protected override TagType GetTagType()
        {
            return TagType.ServerWatchWithOnlyCapMaxSystems;
        }
    }

    public class TagServerWatchWithSystemsOrPeers : TagBase
    {
        public override string Name => "Server Watch with systems or peers";
        protected override TagType GetTagType()
        {
            return TagType.ServerWatchWithSystemsOrPeers;
        }
    }
}
