namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the txtSpecifyTargetEmailAddress text of the current language.
    /// </summary>
    public class txtSpecifyTargetEmailAddress : ResourcesBindingExtension {
        
        public txtSpecifyTargetEmailAddress() {
            ResourceKey = "txtSpecifyTargetEmailAddress";
        }
    }
}
