namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the txtEditMap text of the current language.
    /// </summary>
    public class txtEditMap : ResourcesBindingExtension {
        
        public txtEditMap() {
            ResourceKey = "txtEditMap";
        }
    }
}
