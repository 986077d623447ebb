namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the txt_ResetAndClose text of the current language.
    /// </summary>
    public class txt_ResetAndClose : ResourcesBindingExtension {
        
        public txt_ResetAndClose() {
            ResourceKey = "txt_ResetAndClose";
        }
    }
}
