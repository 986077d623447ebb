namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the txtNewEmailAddress text of the current language.
    /// </summary>
    public class txtNewEmailAddress : ResourcesBindingExtension {
        
        public txtNewEmailAddress() {
            ResourceKey = "txtNewEmailAddress";
        }
    }
}
