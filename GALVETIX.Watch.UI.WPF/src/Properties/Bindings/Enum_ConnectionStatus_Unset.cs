/*
 * Markup extension that binds its XAML target to the Enum_ConnectionStatus_Unset resource string
 * for display.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Enum_ConnectionStatus_Unset : ResourcesBindingExtension {
        
        public Enum_ConnectionStatus_Unset() {
            ResourceKey = "Enum_ConnectionStatus_Unset";
        }
    }
}
