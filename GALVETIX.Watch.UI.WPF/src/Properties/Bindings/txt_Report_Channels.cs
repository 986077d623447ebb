namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the txt_Report_Channels text of the current language.
    /// </summary>
    public class txt_Report_Channels : ResourcesBindingExtension {
        
        public txt_Report_Channels() {
            ResourceKey = "txt_Report_Channels";
        }
    }
}
