namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the Validation_InvalidInput text of the current language.
    /// </summary>
    public class Validation_InvalidInput : ResourcesBindingExtension {
        
        public Validation_InvalidInput() {
            ResourceKey = "Validation_InvalidInput";
        }
    }
}
