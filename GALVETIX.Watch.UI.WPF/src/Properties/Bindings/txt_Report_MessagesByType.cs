namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the txt_Report_MessagesByType text of the current language.
    /// </summary>
    public class txt_Report_MessagesByType : ResourcesBindingExtension {
        
        public txt_Report_MessagesByType() {
            ResourceKey = "txt_Report_MessagesByType";
        }
    }
}
