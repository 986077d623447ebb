/*
 * Binds a XAML property to the string held under the RadioCallsChart_group resource key.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class RadioCallsChart_group : ResourcesBindingExtension {
        
        public RadioCallsChart_group() {
            ResourceKey = "RadioCallsChart_group";
        }
    }
}
