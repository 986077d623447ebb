/*
 * Declares five ResourcesBindingExtension subclasses, one each for RssiLevel_Bad, Good, Poor,
 * Satisfactory and VeryGood. Each constructor sets the inherited ResourceKey to a literal equal to
 * its class name.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings
{
    /// <summary>
    /// RssiLevel_Bad
    /// </summary>
    public class RssiLevel_Bad : ResourcesBindingExtension
    {
        public RssiLevel_Bad()
        { 
            // No threshold or numeric level is stored; each class carries only its key string.
            ResourceKey = "RssiLevel_Bad";
        }
    }
    /// <summary>
    /// RssiLevel_Good
    /// </summary>
    public class RssiLevel_Good : ResourcesBindingExtension
    {
        public RssiLevel_Good()
        {
            ResourceKey = "RssiLevel_Good";
        }
    }
    /// <summary>
    /// RssiLevel_Poor
    /// </summary>
    public class RssiLevel_Poor : ResourcesBindingExtension
    {
        public RssiLevel_Poor()
        {
            ResourceKey = "RssiLevel_Poor";
        }
    }
    /// <summary>
    /// RssiLevel_Satisfactory
    /// </summary>
    public class RssiLevel_Satisfactory : ResourcesBindingExtension
    {
        public RssiLevel_Satisfactory()
        {
            ResourceKey = "RssiLevel_Satisfactory";
        }
    }
    /// <summary>
    /// RssiLevel_VeryGood
    /// </summary>
    public class RssiLevel_VeryGood : ResourcesBindingExtension
    {
        public RssiLevel_VeryGood()
        { 
            // The classes are declared in alphabetical order, which has no effect on behaviour;
            // nothing here ranks the levels.
            ResourceKey = "RssiLevel_VeryGood";
        }
    }
}
