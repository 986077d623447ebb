namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the txtEditNotificationPreset text of the current language.
    /// </summary>
    public class txtEditNotificationPreset : ResourcesBindingExtension {
        
        public txtEditNotificationPreset() {
            ResourceKey = "txtEditNotificationPreset";
        }
    }
}
