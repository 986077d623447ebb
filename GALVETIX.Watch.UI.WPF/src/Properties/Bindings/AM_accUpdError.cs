/*
 * XAML markup extension whose binding path and lookup key are AM_accUpdError.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class AM_accUpdError : ResourcesBindingExtension {
        
        public AM_accUpdError() {
            ResourceKey = "AM_accUpdError";
        }
    }
}
