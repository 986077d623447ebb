/*
 * Binds a XAML property to the string held under the Agent_GpioEstablished resource key.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Agent_GpioEstablished : ResourcesBindingExtension {
        
        public Agent_GpioEstablished() {
            ResourceKey = "Agent_GpioEstablished";
        }
    }
}
