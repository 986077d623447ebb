/*
 * XAML markup extension whose binding path and lookup key are Cmd_Check.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_Check : ResourcesBindingExtension {
        
        public Cmd_Check() {
            ResourceKey = "Cmd_Check";
        }
    }
}
