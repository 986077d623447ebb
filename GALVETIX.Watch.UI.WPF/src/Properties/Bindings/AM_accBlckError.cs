/*
 * Markup extension that binds its XAML target to the AM_accBlckError resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class AM_accBlckError : ResourcesBindingExtension {
        
        public AM_accBlckError() {
            ResourceKey = "AM_accBlckError";
        }
    }
}
