/*
 * XAML markup extension whose binding path and lookup key are Cmd_UncheckAll.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_UncheckAll : ResourcesBindingExtension {
        
        public Cmd_UncheckAll() {
            ResourceKey = "Cmd_UncheckAll";
        }
    }
}
