namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the txtOutboundRegion text of the current language.
    /// </summary>
    public class txtOutboundRegion : ResourcesBindingExtension {
        
        public txtOutboundRegion() {
            ResourceKey = "txtOutboundRegion";
        }
    }
}
