namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the AnalyticsChannelsUsage_SysPeerSlot text of the current language.
    /// </summary>
    public class AnalyticsChannelsUsage_SysPeerSlot : ResourcesBindingExtension {
        
        public AnalyticsChannelsUsage_SysPeerSlot() {
            ResourceKey = "AnalyticsChannelsUsage_SysPeerSlot";
        }
    }
}
