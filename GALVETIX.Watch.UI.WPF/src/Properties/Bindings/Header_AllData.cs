namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the Header_AllData text of the current language.
    /// </summary>
    public class Header_AllData : ResourcesBindingExtension {
        
        public Header_AllData() {
            ResourceKey = "Header_AllData";
        }
    }
}
