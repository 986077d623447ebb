namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the txtAliasesSettings text of the current language.
    /// </summary>
    public class txtAliasesSettings : ResourcesBindingExtension {
        
        public txtAliasesSettings() {
            ResourceKey = "txtAliasesSettings";
        }
    }
}
