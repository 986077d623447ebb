namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the Text_Channels_LabelPattern text of the current language.
    /// </summary>
    public class Text_Channels_LabelPattern : ResourcesBindingExtension {
        
        public Text_Channels_LabelPattern() {
            ResourceKey = "Text_Channels_LabelPattern";
        }
    }
}
