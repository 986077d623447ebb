namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the txt_datailedView text of the current language.
    /// </summary>
    public class txt_datailedView : ResourcesBindingExtension {
        
        public txt_datailedView() {
            ResourceKey = "txt_datailedView";
        }
    }
}
