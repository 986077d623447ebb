/*
 * XAML markup extension whose binding path and lookup key are CultureInfo_En.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class CultureInfo_En : ResourcesBindingExtension {
        
        public CultureInfo_En() {
            ResourceKey = "CultureInfo_En";
        }
    }
}
