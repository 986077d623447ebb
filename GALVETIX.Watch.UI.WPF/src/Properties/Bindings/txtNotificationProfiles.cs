namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the txtNotificationProfiles text of the current language.
    /// </summary>
    public class txtNotificationProfiles : ResourcesBindingExtension {
        
        public txtNotificationProfiles() {
            ResourceKey = "txtNotificationProfiles";
        }
    }
}
