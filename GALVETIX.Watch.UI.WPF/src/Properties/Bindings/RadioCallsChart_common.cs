/*
 * Markup extension that binds a XAML property to the RadioCallsChart_common resource string key.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class RadioCallsChart_common : ResourcesBindingExtension {
        
        public RadioCallsChart_common() {
            ResourceKey = "RadioCallsChart_common";
        }
    }
}
