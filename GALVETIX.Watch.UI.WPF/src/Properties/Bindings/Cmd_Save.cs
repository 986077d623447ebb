/*
 * XAML markup extension whose binding path and lookup key are Cmd_Save.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_Save : ResourcesBindingExtension {
        
        public Cmd_Save() {
            ResourceKey = "Cmd_Save";
        }
    }
}
