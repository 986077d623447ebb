using System.Xml.Serialization;

namespace GALVETIX.Watch.UI.WPF.Network.Tags
{
    /// <summary>
    /// Коллекция типа ограничивающая выбор котроллеров
    /// </summary>
    public class TagControllerTrunking : TagBase
    {
        /// <summary>
        /// Имя
        /// </summary>
        public override string Name => "Trunking Controller";
        /// <summary>
        /// Fixed kind for this class; Create maps ControllerTrunking back to it.
        /// </summary>
        protected override TagType GetTagType()
        {
            return TagType.ControllerTrunking;
        }
    }

    /// <summary>
    /// Коллекция типа ограничивающая выбор котроллеров
    /// </summary>
    [XmlInclude(typeof(TagControllerXRC))]
    public class TagControllerXRC : TagBase
    {
        /// <summary>
        /// Имя
        /// </summary>
        public override string Name => "XRC Controller";
        protected  override TagType GetTagType()
        {
            return TagType.ControllerXRC;
        }
    }
    /// <summary>
    /// Controller variant with slots; Create maps ControllerXRCWithSlots back to it.
    /// </summary>
    public class TagControllerXRCWithSlots : TagBase
    {
        /// <summary>
        /// Имя
        /// </summary>
        public override string Name => "XRC Controller with slots";
        protected  override TagType GetTagType()
        {
            return TagType.ControllerXRCWithSlots;
        }
    }
}
