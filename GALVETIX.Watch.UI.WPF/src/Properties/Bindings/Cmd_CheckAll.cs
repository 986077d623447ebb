/*
 * XAML markup extension whose binding path and lookup key are Cmd_CheckAll.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_CheckAll : ResourcesBindingExtension {
        
        public Cmd_CheckAll() {
            ResourceKey = "Cmd_CheckAll";
        }
    }
}
