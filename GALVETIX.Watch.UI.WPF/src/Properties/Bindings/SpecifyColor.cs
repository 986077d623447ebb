namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the SpecifyColor text of the current language.
    /// </summary>
    public class SpecifyColor : ResourcesBindingExtension {
        
        public SpecifyColor() {
            ResourceKey = "SpecifyColor";
        }
    }
}
