namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the AnalyticsChannelUsage_SysSitePeerSlot text of the current language.
    /// </summary>
    public class AnalyticsChannelUsage_SysSitePeerSlot : ResourcesBindingExtension {
        
        public AnalyticsChannelUsage_SysSitePeerSlot() {
            ResourceKey = "AnalyticsChannelUsage_SysSitePeerSlot";
        }
    }
}
