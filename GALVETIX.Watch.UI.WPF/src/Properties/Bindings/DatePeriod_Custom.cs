/*
 * Markup extension that binds a XAML property to the DatePeriod_Custom resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class DatePeriod_Custom : ResourcesBindingExtension {
        
        public DatePeriod_Custom() {
            ResourceKey = "DatePeriod_Custom";
        }
    }
}
