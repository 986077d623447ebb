/*
 * XAML markup extension whose binding path and lookup key are Cmd_Play.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_Play : ResourcesBindingExtension {
        
        public Cmd_Play() {
            ResourceKey = "Cmd_Play";
        }
    }
}
