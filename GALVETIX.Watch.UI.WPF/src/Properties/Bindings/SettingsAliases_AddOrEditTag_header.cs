namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the SettingsAliases_AddOrEditTag_header text of the current language.
    /// </summary>
    public class SettingsAliases_AddOrEditTag_header : ResourcesBindingExtension {
        
        public SettingsAliases_AddOrEditTag_header() {
            ResourceKey = "SettingsAliases_AddOrEditTag_header";
        }
    }
}
