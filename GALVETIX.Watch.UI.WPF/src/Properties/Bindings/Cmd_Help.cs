/*
 * XAML markup extension whose binding path and lookup key are Cmd_Help.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_Help : ResourcesBindingExtension {
        
        public Cmd_Help() {
            ResourceKey = "Cmd_Help";
        }
    }
}
