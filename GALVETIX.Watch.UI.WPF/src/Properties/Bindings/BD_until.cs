/*
 * XAML markup extension whose binding path and lookup key are BD_until.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class BD_until : ResourcesBindingExtension {
        
        public BD_until() {
            ResourceKey = "BD_until";
        }
    }
}
