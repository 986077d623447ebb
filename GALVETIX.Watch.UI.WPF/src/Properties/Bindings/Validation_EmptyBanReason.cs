namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the Validation_EmptyBanReason text of the current language.
    /// </summary>
    public class Validation_EmptyBanReason : ResourcesBindingExtension {
        
        public Validation_EmptyBanReason() {
            ResourceKey = "Validation_EmptyBanReason";
        }
    }
}
