namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the RuleName text of the current language.
    /// </summary>
    public class RuleName : ResourcesBindingExtension {
        
        public RuleName() {
            ResourceKey = "RuleName";
        }
    }
}
