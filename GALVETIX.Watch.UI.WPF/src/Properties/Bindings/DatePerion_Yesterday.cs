/*
 * Binds a XAML property to the string held under the DatePerion_Yesterday resource key.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class DatePerion_Yesterday : ResourcesBindingExtension {
        
        public DatePerion_Yesterday() {
            ResourceKey = "DatePerion_Yesterday";
        }
    }
}
