/*
 * Markup extension that binds a XAML property to the AM_successUnblock resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class AM_successUnblock : ResourcesBindingExtension {
        
        public AM_successUnblock() {
            ResourceKey = "AM_successUnblock";
        }
    }
}
