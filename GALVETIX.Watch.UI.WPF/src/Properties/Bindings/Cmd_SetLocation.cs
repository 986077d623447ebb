/*
 * Markup extension that binds a XAML property to the Cmd_SetLocation resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_SetLocation : ResourcesBindingExtension {
        
        public Cmd_SetLocation() {
            ResourceKey = "Cmd_SetLocation";
        }
    }
}
