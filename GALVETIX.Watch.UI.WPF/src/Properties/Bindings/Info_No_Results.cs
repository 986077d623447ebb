namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the Info_No_Results text of the current language.
    /// </summary>
    public class Info_No_Results : ResourcesBindingExtension {
        
        public Info_No_Results() {
            ResourceKey = "Info_No_Results";
        }
    }
}
