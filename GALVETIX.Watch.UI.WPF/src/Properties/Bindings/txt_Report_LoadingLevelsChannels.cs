namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the txt_Report_LoadingLevelsChannels text of the current language.
    /// </summary>
    public class txt_Report_LoadingLevelsChannels : ResourcesBindingExtension {
        
        public txt_Report_LoadingLevelsChannels() {
            ResourceKey = "txt_Report_LoadingLevelsChannels";
        }
    }
}
