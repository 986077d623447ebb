namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the txt_ApplyChanges text of the current language.
    /// </summary>
    public class txt_ApplyChanges : ResourcesBindingExtension {
        
        public txt_ApplyChanges() {
            ResourceKey = "txt_ApplyChanges";
        }
    }
}
