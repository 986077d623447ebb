namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the Info text of the current language.
    /// </summary>
    public class Info : ResourcesBindingExtension {
        
        public Info() {
            ResourceKey = "Info";
        }
    }
}
