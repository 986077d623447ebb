/*
 * Markup extension that binds a XAML property to the RadioCallsChart_private resource string key.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class RadioCallsChart_private : ResourcesBindingExtension {
        
        public RadioCallsChart_private() {
            ResourceKey = "RadioCallsChart_private";
        }
    }
}
