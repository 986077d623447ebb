namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the txtIncidentDetectionRules text of the current language.
    /// </summary>
    public class txtIncidentDetectionRules : ResourcesBindingExtension {
        
        public txtIncidentDetectionRules() {
            ResourceKey = "txtIncidentDetectionRules";
        }
    }
}
