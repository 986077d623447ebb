/*
 * Thirteen system tags, each a fixed display name paired with one TagType value that TagBase
 * caches as its Type. TagBase's factory and action switch cover SystemAny, CapacityMax,
 * CapacityPlus, ConnectPlus, Erdm, Galdezo, GaldezoWithSlots and Lcp, all with empty action sets.
 * The other with-slots variants have no case in either switch, so Copy, XML loading or building
 * their action set throws ArgumentException.
 */
namespace GALVETIX.Watch.UI.WPF.Network.Tags
{
    /// <summary>
    /// Класс типов систем
    /// </summary>
    public class TagSystemAny : TagBase
    {
        public override string Name => "Any System";
        protected override TagType GetTagType()
        {
            return TagType.SystemAny;
        }
    }

    /// <summary>
    /// Equality ignores the display name, so TagSystemCapacityMax and TagSystemCapacityMaxWithSlots
    /// are told apart only by their TagType values.
    /// </summary>
    public class TagSystemCapacityMax : TagBase
    {
        public override string Name => "Capacity Max";
        protected override TagType GetTagType()
        {
            return TagType.SystemCapacityMax;
        }
    }
    /// <summary>
    /// No factory case: Copy on this tag throws ArgumentException, as it does for every with-slots
    /// class below except TagSystemGaldezoWithSlots.
    /// </summary>
    public class TagSystemCapacityMaxWithSlots : TagBase
    {
        public override string Name => "Capacity Max with slots";
        protected override TagType GetTagType()
        {
            return TagType.SystemCapacityMaxWithSlots;
        }
    }

    public class TagSystemCapacityPlus : TagBase
    {
        public override string Name => "Capacity Plus";
        protected override TagType GetTagType()
        {
            return TagType.SystemCapacityPlus;
        }
    }
    public class TagSystemCapacityPlusWithSlots : TagBase
    {
        public override string Name => "Capacity Plus with slots";
        protected override TagType GetTagType()
        {
            return TagType.SystemCapacityPlusWithSlots;
        }
    }

    public class TagSystemConnectPlus : TagBase
    {
        public override string Name => "Connect Plus";
        protected override TagType GetTagType()
        {
            return TagType.SystemConnectPlus;
        }
    }
    public class TagSystemConnectPlusWithSlots : TagBase
    {
        public override string Name => "Connect Plus with slots";
        protected override TagType GetTagType()
        {
            return TagType.SystemConnectPlusWithSlots;
        }
    }
    public class TagSystemErdm : TagBase
    {
        public override string Name => "ERDM";
        protected override TagType GetTagType()
        {
            return TagType.SystemErdm;
        }
    }
    public class TagSystemErdmWithSlots : TagBase
    {
        public override string Name => "ERDM with slots";
        protected override TagType GetTagType()
        {
            return TagType.SystemErdmWithSlots;
        }
    }

    /// <summary>
    /// IP Site Connect system tag; Create maps SystemGaldezo here.
    /// </summary>
    public class TagSystemGaldezo : TagBase
    {
        public override string Name => "IP Site Connect";
        protected override TagType GetTagType()
        {
            return TagType.SystemGaldezo;
        }
    }
    /// <summary>
    /// The only with-slots system tag that TagBase can recreate from XML; it also gets an empty
    /// action set.
    /// </summary>
    public class TagSystemGaldezoWithSlots : TagBase
    {
        public override string Name => "IP Site Connect with slots";
        protected override TagType GetTagType()
        {
            return TagType.SystemGaldezoWithSlots;
        }
    }

    public class TagSystemLcp : TagBase
    {
        public override string Name => "Licked Capacity Plus";
        protected override TagType GetTagType()
        {
            return TagType.SystemLcp;
        }
    }
    public class TagSystemLcpWithSlots : TagBase
    {
        public override string Name => "Licked Capacity Plus with slots";
        protected override TagType GetTagType()
        {
            return TagType.SystemLcpWithSlots;
        }
    }
}
