/*
 * XAML markup extension whose binding path and lookup key are Cmd_Pause.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_Pause : ResourcesBindingExtension {
        
        public Cmd_Pause() {
            ResourceKey = "Cmd_Pause";
        }
    }
}
