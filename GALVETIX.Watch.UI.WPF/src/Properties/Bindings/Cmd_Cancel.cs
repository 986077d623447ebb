/*
 * XAML markup extension whose binding path and lookup key are Cmd_Cancel.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_Cancel : ResourcesBindingExtension {
        
        public Cmd_Cancel() {
            ResourceKey = "Cmd_Cancel";
        }
    }
}
