/*
 * Binds a XAML property to the string held under the RadioCallsChart_calls resource key.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class RadioCallsChart_calls : ResourcesBindingExtension {
        
        public RadioCallsChart_calls() {
            ResourceKey = "RadioCallsChart_calls";
        }
    }
}
