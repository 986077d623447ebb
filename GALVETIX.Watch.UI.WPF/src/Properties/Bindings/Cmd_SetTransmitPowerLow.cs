/*
 * Markup extension that binds its XAML target to the Cmd_SetTransmitPowerLow resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_SetTransmitPowerLow : ResourcesBindingExtension {
        
        public Cmd_SetTransmitPowerLow() {
            ResourceKey = "Cmd_SetTransmitPowerLow";
        }
    }
}
