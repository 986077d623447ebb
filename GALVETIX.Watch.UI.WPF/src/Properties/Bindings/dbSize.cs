/*
 * XAML markup extension whose binding path and lookup key are both dbSize.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class dbSize : ResourcesBindingExtension {
        
        public dbSize() {
            ResourceKey = "dbSize";
        }
    }
}
