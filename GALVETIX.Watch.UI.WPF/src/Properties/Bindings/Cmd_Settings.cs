/*
 * XAML markup extension whose binding path and lookup key are Cmd_Settings.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_Settings : ResourcesBindingExtension {
        
        public Cmd_Settings() {
            ResourceKey = "Cmd_Settings";
        }
    }
}
