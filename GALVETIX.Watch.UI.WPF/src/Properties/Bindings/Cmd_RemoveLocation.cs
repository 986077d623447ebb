/*
 * Markup extension that binds its XAML target to the Cmd_RemoveLocation resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_RemoveLocation : ResourcesBindingExtension {
        
        public Cmd_RemoveLocation() {
            ResourceKey = "Cmd_RemoveLocation";
        }
    }
}
