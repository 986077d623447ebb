/*
 * Markup extension that binds a XAML property to the AG_cantLoadAccs resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class AG_cantLoadAccs : ResourcesBindingExtension {
        
        public AG_cantLoadAccs() {
            ResourceKey = "AG_cantLoadAccs";
        }
    }
}
