/*
 * Markup extension that binds its XAML target to the Enum_ConnectionStatus_Connected resource
 * string, one display text per status.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Enum_ConnectionStatus_Connected : ResourcesBindingExtension {
        
        public Enum_ConnectionStatus_Connected() {
            ResourceKey = "Enum_ConnectionStatus_Connected";
        }
    }
}
