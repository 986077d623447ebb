/*
 * Declares SwiftAgent_Gateway and SwiftAgent_Radio, two ResourcesBindingExtension subclasses whose
 * parameterless constructors each set the inherited ResourceKey to the class's own name.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings
{
    /// <summary>
    /// SwiftAgent_Gateway
    /// </summary>
    public class SwiftAgent_Gateway : ResourcesBindingExtension
    {
        public SwiftAgent_Gateway()
        { 
            ResourceKey = "SwiftAgent_Gateway";
        }
    }
    /// <summary>
    /// SwiftAgent_Radio
    /// </summary>
    public class SwiftAgent_Radio : ResourcesBindingExtension
    {
        public SwiftAgent_Radio()
        {
            ResourceKey = "SwiftAgent_Radio";
        }
    }
}
