namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the txtEditEmailGroup text of the current language.
    /// </summary>
    public class txtEditEmailGroup : ResourcesBindingExtension {
        
        public txtEditEmailGroup() {
            ResourceKey = "txtEditEmailGroup";
        }
    }
}
