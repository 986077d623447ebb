/*
 * Markup extension that binds its XAML target to the Enum_DataType_CapMaxDgw resource string for
 * display.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Enum_DataType_CapMaxDgw : ResourcesBindingExtension {
        
        public Enum_DataType_CapMaxDgw() {
            ResourceKey = "Enum_DataType_CapMaxDgw";
        }
    }
}
