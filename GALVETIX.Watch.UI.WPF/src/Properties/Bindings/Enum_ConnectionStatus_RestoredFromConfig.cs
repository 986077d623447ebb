/*
 * Subclasses ResourcesBindingExtension only to preset its ResourceKey to a string that matches
 * this class's own name.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings
{
    public class Enum_ConnectionStatus_RestoredFromConfig : ResourcesBindingExtension
    {
        public Enum_ConnectionStatus_RestoredFromConfig()
        {
            ResourceKey = "Enum_ConnectionStatus_RestoredFromConfig";
        }
    }
}
