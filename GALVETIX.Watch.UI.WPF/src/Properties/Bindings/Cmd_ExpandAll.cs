/*
 * XAML markup extension whose binding path and lookup key are Cmd_ExpandAll.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_ExpandAll : ResourcesBindingExtension {
        
        public Cmd_ExpandAll() {
            ResourceKey = "Cmd_ExpandAll";
        }
    }
}
