namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the Text_Load_LabelPattern text of the current language.
    /// </summary>
    public class Text_Load_LabelPattern : ResourcesBindingExtension {
        
        public Text_Load_LabelPattern() {
            ResourceKey = "Text_Load_LabelPattern";
        }
    }
}
