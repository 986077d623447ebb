namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the Validation_EmptyRule text of the current language.
    /// </summary>
    public class Validation_EmptyRule : ResourcesBindingExtension {
        
        public Validation_EmptyRule() {
            ResourceKey = "Validation_EmptyRule";
        }
    }
}
