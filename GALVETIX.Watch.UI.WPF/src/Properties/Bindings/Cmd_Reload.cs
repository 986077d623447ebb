/*
 * XAML markup extension whose binding path and lookup key are Cmd_Reload.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_Reload : ResourcesBindingExtension {
        
        public Cmd_Reload() {
            ResourceKey = "Cmd_Reload";
        }
    }
}
