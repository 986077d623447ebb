namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the CopiedToClipboard_header text of the current language.
    /// </summary>
    public class CopiedToClipboard_header : ResourcesBindingExtension {
        
        public CopiedToClipboard_header() {
            ResourceKey = "CopiedToClipboard_header";
        }
    }
}
