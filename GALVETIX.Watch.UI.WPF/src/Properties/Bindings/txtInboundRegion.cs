namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the txtInboundRegion text of the current language.
    /// </summary>
    public class txtInboundRegion : ResourcesBindingExtension {
        
        public txtInboundRegion() {
            ResourceKey = "txtInboundRegion";
        }
    }
}
