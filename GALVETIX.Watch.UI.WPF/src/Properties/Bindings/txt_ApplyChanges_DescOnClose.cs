namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the txt_ApplyChanges_DescOnClose text of the current language.
    /// </summary>
    public class txt_ApplyChanges_DescOnClose : ResourcesBindingExtension {
        
        public txt_ApplyChanges_DescOnClose() {
            ResourceKey = "txt_ApplyChanges_DescOnClose";
        }
    }
}
