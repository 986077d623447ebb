/*
 * Markup extension that binds its XAML target to the AnalysisMode_eventViewer resource string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class AnalysisMode_eventViewer : ResourcesBindingExtension {
        
        public AnalysisMode_eventViewer() {
            ResourceKey = "AnalysisMode_eventViewer";
        }
    }
}
