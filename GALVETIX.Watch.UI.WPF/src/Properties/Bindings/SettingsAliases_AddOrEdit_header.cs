namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the SettingsAliases_AddOrEdit_header text of the current language.
    /// </summary>
    public class SettingsAliases_AddOrEdit_header : ResourcesBindingExtension {
        
        public SettingsAliases_AddOrEdit_header() {
            ResourceKey = "SettingsAliases_AddOrEdit_header";
        }
    }
}
