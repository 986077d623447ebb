/*
 * XAML markup extension whose binding path and lookup key are Cmd_Skip.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_Skip : ResourcesBindingExtension {
        
        public Cmd_Skip() {
            ResourceKey = "Cmd_Skip";
        }
    }
}
