/*
 * XAML markup extension whose binding path and lookup key are Agent_RfBand.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Agent_RfBand : ResourcesBindingExtension {
        
        public Agent_RfBand() {
            ResourceKey = "Agent_RfBand";
        }
    }
}
