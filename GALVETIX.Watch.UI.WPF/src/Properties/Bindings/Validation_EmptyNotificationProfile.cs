namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the Validation_EmptyNotificationProfile text of the current language.
    /// </summary>
    public class Validation_EmptyNotificationProfile : ResourcesBindingExtension {
        
        public Validation_EmptyNotificationProfile() {
            ResourceKey = "Validation_EmptyNotificationProfile";
        }
    }
}
