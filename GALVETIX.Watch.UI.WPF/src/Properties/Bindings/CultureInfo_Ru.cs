/*
 * XAML markup extension whose binding path and lookup key are CultureInfo_Ru.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class CultureInfo_Ru : ResourcesBindingExtension {
        
        public CultureInfo_Ru() {
            ResourceKey = "CultureInfo_Ru";
        }
    }
}
