/*
 * XAML markup extension whose binding path and lookup key are Cmd_Discard.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_Discard : ResourcesBindingExtension {
        
        public Cmd_Discard() {
            ResourceKey = "Cmd_Discard";
        }
    }
}
