/*
 * Binds a XAML property to the string held under the DatePeriod_Month resource key.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class DatePeriod_Month : ResourcesBindingExtension {
        
        public DatePeriod_Month() {
            ResourceKey = "DatePeriod_Month";
        }
    }
}
