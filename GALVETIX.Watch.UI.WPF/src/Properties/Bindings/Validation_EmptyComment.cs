namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the Validation_EmptyComment text of the current language.
    /// </summary>
    public class Validation_EmptyComment : ResourcesBindingExtension {
        
        public Validation_EmptyComment() {
            ResourceKey = "Validation_EmptyComment";
        }
    }
}
