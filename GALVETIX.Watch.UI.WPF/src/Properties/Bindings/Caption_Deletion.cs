/*
 * Markup extension that binds a XAML property to the Caption_Deletion resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Caption_Deletion : ResourcesBindingExtension {
        
        public Caption_Deletion() {
            ResourceKey = "Caption_Deletion";
        }
    }
}
