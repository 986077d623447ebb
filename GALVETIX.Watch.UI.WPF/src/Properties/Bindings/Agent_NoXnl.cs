/*
 * XAML markup extension whose binding path and lookup key are Agent_NoXnl.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Agent_NoXnl : ResourcesBindingExtension {
        
        public Agent_NoXnl() {
            ResourceKey = "Agent_NoXnl";
        }
    }
}
