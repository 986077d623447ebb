namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the Error_ServerCannotConnect text of the current language.
    /// </summary>
    public class Error_ServerCannotConnect : ResourcesBindingExtension {
        
        public Error_ServerCannotConnect() {
            ResourceKey = "Error_ServerCannotConnect";
        }
    }
}
