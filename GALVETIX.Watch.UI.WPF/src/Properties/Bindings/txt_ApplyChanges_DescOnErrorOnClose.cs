namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the txt_ApplyChanges_DescOnErrorOnClose text of the current language.
    /// </summary>
    public class txt_ApplyChanges_DescOnErrorOnClose : ResourcesBindingExtension {
        
        public txt_ApplyChanges_DescOnErrorOnClose() {
            ResourceKey = "txt_ApplyChanges_DescOnErrorOnClose";
        }
    }
}
