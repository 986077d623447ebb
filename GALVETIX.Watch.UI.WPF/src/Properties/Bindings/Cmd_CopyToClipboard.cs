/*
 * Markup extension that binds its XAML target to the Cmd_CopyToClipboard resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_CopyToClipboard : ResourcesBindingExtension {
        
        public Cmd_CopyToClipboard() {
            ResourceKey = "Cmd_CopyToClipboard";
        }
    }
}
