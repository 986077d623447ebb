namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the CopiedToClipboard_message text of the current language.
    /// </summary>
    public class CopiedToClipboard_message : ResourcesBindingExtension {
        
        public CopiedToClipboard_message() {
            ResourceKey = "CopiedToClipboard_message";
        }
    }
}
