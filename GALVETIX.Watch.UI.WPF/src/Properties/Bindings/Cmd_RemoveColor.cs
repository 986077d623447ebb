/*
 * Markup extension that binds a XAML property to the Cmd_RemoveColor resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_RemoveColor : ResourcesBindingExtension {
        
        public Cmd_RemoveColor() {
            ResourceKey = "Cmd_RemoveColor";
        }
    }
}
