namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the txtSettings text of the current language.
    /// </summary>
    public class txtSettings : ResourcesBindingExtension {
        
        public txtSettings() {
            ResourceKey = "txtSettings";
        }
    }
}
