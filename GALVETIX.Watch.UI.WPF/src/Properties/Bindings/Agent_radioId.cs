/*
 * XAML markup extension whose binding path and lookup key are Agent_radioId.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Agent_radioId : ResourcesBindingExtension {
        
        public Agent_radioId() {
            ResourceKey = "Agent_radioId";
        }
    }
}
