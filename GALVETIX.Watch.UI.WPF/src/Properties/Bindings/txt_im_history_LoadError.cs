namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the txt_im_history_LoadError text of the current language.
    /// </summary>
    public class txt_im_history_LoadError : ResourcesBindingExtension {
        
        public txt_im_history_LoadError() {
            ResourceKey = "txt_im_history_LoadError";
        }
    }
}
