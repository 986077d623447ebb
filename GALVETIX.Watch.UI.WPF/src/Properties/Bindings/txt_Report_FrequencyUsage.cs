namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the txt_Report_FrequencyUsage text of the current language.
    /// </summary>
    public class txt_Report_FrequencyUsage : ResourcesBindingExtension {
        
        public txt_Report_FrequencyUsage() {
            ResourceKey = "txt_Report_FrequencyUsage";
        }
    }
}
