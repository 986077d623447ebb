/*
 * XAML markup extension whose binding path and lookup key are Cmd_Backward.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_Backward : ResourcesBindingExtension {
        
        public Cmd_Backward() {
            ResourceKey = "Cmd_Backward";
        }
    }
}
