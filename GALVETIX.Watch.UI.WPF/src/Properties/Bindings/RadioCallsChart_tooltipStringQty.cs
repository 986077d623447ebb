/*
 * Markup extension that binds its XAML target to the RadioCallsChart_tooltipStringQty resource
 * string for the chart.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class RadioCallsChart_tooltipStringQty : ResourcesBindingExtension {
        
        public RadioCallsChart_tooltipStringQty() {
            ResourceKey = "RadioCallsChart_tooltipStringQty";
        }
    }
}
