namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the txtSessions text of the current language.
    /// </summary>
    public class txtSessions : ResourcesBindingExtension {
        
        public txtSessions() {
            ResourceKey = "txtSessions";
        }
    }
}
