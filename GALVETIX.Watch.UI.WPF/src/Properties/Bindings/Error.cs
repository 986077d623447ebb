namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the Error text of the current language.
    /// </summary>
    public class Error : ResourcesBindingExtension {
        
        public Error() {
            ResourceKey = "Error";
        }
    }
}
