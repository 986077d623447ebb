/*
 * XAML markup extension whose binding path and lookup key are dbLogSize.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class dbLogSize : ResourcesBindingExtension {
        
        public dbLogSize() {
            ResourceKey = "dbLogSize";
        }
    }
}
