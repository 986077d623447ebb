namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the txt_ApplyChanges_DescOnError text of the current language.
    /// </summary>
    public class txt_ApplyChanges_DescOnError : ResourcesBindingExtension {
        
        public txt_ApplyChanges_DescOnError() {
            ResourceKey = "txt_ApplyChanges_DescOnError";
        }
    }
}
