/*
 * XAML markup extension whose binding path and lookup key are Cmd_Open.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_Open : ResourcesBindingExtension {
        
        public Cmd_Open() {
            ResourceKey = "Cmd_Open";
        }
    }
}
