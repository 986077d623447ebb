namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the txtWaitServerReply text of the current language.
    /// </summary>
    public class txtWaitServerReply : ResourcesBindingExtension {
        
        public txtWaitServerReply() {
            ResourceKey = "txtWaitServerReply";
        }
    }
}
