/*
 * XAML markup extension whose binding path and lookup key are Cmd_SaveAs.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_SaveAs : ResourcesBindingExtension {
        
        public Cmd_SaveAs() {
            ResourceKey = "Cmd_SaveAs";
        }
    }
}
