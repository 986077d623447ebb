namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the Validation_EmptyEmailGroup text of the current language.
    /// </summary>
    public class Validation_EmptyEmailGroup : ResourcesBindingExtension {
        
        public Validation_EmptyEmailGroup() {
            ResourceKey = "Validation_EmptyEmailGroup";
        }
    }
}
