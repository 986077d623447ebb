/*
 * Binds a XAML property to the string held under the Cmd_RemoveRegion resource key.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_RemoveRegion : ResourcesBindingExtension {
        
        public Cmd_RemoveRegion() {
            ResourceKey = "Cmd_RemoveRegion";
        }
    }
}
