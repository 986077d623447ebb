/*
 * XAML markup extension whose binding path and lookup key are Agent_GpioInfo.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Agent_GpioInfo : ResourcesBindingExtension {
        
        public Agent_GpioInfo() {
            ResourceKey = "Agent_GpioInfo";
        }
    }
}
