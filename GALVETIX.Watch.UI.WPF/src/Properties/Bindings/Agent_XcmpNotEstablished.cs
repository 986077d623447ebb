/*
 * Markup extension that binds its XAML target to the Agent_XcmpNotEstablished resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Agent_XcmpNotEstablished : ResourcesBindingExtension {
        
        public Agent_XcmpNotEstablished() {
            ResourceKey = "Agent_XcmpNotEstablished";
        }
    }
}
