/*
 * Binds a XAML property to the string held under the Blackout_ReportName resource key.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Blackout_ReportName : ResourcesBindingExtension {
        
        public Blackout_ReportName() {
            ResourceKey = "Blackout_ReportName";
        }
    }
}
