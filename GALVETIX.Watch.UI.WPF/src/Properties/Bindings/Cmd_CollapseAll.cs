/*
 * Markup extension that binds a XAML property to the Cmd_CollapseAll resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_CollapseAll : ResourcesBindingExtension {
        
        public Cmd_CollapseAll() {
            ResourceKey = "Cmd_CollapseAll";
        }
    }
}
