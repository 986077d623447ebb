/*
 * Binds a XAML property to the string held under the Cmd_ChangeChannel resource key.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_ChangeChannel : ResourcesBindingExtension {
        
        public Cmd_ChangeChannel() {
            ResourceKey = "Cmd_ChangeChannel";
        }
    }
}
