/*
 * Markup extension that binds a XAML property to the RadioCallsChart_caption resource string key.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class RadioCallsChart_caption : ResourcesBindingExtension {
        
        public RadioCallsChart_caption() {
            ResourceKey = "RadioCallsChart_caption";
        }
    }
}
