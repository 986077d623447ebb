/*
 * Markup extension that binds its XAML target to the Cmd_SetTransmitPowerHigh resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_SetTransmitPowerHigh : ResourcesBindingExtension {
        
        public Cmd_SetTransmitPowerHigh() {
            ResourceKey = "Cmd_SetTransmitPowerHigh";
        }
    }
}
