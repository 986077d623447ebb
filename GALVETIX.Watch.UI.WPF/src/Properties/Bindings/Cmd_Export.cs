/*
 * XAML markup extension whose binding path and lookup key are Cmd_Export.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_Export : ResourcesBindingExtension {
        
        public Cmd_Export() {
            ResourceKey = "Cmd_Export";
        }
    }
}
