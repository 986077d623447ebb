namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the NotificationProfileName text of the current language.
    /// </summary>
    public class NotificationProfileName : ResourcesBindingExtension {
        
        public NotificationProfileName() {
            ResourceKey = "NotificationProfileName";
        }
    }
}
