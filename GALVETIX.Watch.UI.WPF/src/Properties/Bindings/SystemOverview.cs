namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the SystemOverview text of the current language.
    /// </summary>
    public class SystemOverview : ResourcesBindingExtension {
        
        public SystemOverview() {
            ResourceKey = "SystemOverview";
        }
    }
}
