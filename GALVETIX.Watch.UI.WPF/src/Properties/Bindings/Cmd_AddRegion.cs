/*
 * XAML markup extension whose binding path and lookup key are Cmd_AddRegion.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_AddRegion : ResourcesBindingExtension {
        
        public Cmd_AddRegion() {
            ResourceKey = "Cmd_AddRegion";
        }
    }
}
