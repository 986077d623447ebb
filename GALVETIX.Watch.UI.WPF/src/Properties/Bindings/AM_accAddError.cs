/*
 * XAML markup extension whose binding path and lookup key are AM_accAddError.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class AM_accAddError : ResourcesBindingExtension {
        
        public AM_accAddError() {
            ResourceKey = "AM_accAddError";
        }
    }
}
