/*
 * Markup extension that binds its XAML target to the DatePerion_Today resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class DatePerion_Today : ResourcesBindingExtension {
        
        public DatePerion_Today() {
            ResourceKey = "DatePerion_Today";
        }
    }
}
