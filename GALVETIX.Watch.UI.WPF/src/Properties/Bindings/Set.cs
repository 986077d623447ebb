namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the Set text of the current language.
    /// </summary>
    public class Set : ResourcesBindingExtension {
        
        public Set() {
            ResourceKey = "Set";
        }
    }
}
