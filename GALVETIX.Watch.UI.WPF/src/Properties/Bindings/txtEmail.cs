namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the txtEmail text of the current language.
    /// </summary>
    public class txtEmail : ResourcesBindingExtension {
        
        public txtEmail() {
            ResourceKey = "txtEmail";
        }
    }
}
