/*
 * Markup extension that binds its XAML target to the Cmd_AddCircleRegion resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_AddCircleRegion : ResourcesBindingExtension {
        
        public Cmd_AddCircleRegion() {
            ResourceKey = "Cmd_AddCircleRegion";
        }
    }
}
