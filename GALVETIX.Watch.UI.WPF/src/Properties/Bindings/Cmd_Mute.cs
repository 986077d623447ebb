/*
 * XAML markup extension whose binding path and lookup key are Cmd_Mute.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_Mute : ResourcesBindingExtension {
        
        public Cmd_Mute() {
            ResourceKey = "Cmd_Mute";
        }
    }
}
