/*
 * Markup extension that binds its XAML target to the Enum_ConnectionStatus_Disconnecting resource
 * string, one display text per status.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Enum_ConnectionStatus_Disconnecting : ResourcesBindingExtension {
        
        public Enum_ConnectionStatus_Disconnecting() {
            ResourceKey = "Enum_ConnectionStatus_Disconnecting";
        }
    }
}
