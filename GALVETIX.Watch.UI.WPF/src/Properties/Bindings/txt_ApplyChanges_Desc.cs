namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the txt_ApplyChanges_Desc text of the current language.
    /// </summary>
    public class txt_ApplyChanges_Desc : ResourcesBindingExtension {
        
        public txt_ApplyChanges_Desc() {
            ResourceKey = "txt_ApplyChanges_Desc";
        }
    }
}
