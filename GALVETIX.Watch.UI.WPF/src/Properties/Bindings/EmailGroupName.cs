namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the EmailGroupName text of the current language.
    /// </summary>
    public class EmailGroupName : ResourcesBindingExtension {
        
        public EmailGroupName() {
            ResourceKey = "EmailGroupName";
        }
    }
}
