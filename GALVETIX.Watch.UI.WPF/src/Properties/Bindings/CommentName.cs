namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    /// <summary>
    /// Binds to the CommentName text of the current language.
    /// </summary>
    public class CommentName : ResourcesBindingExtension {
        
        public CommentName() {
            ResourceKey = "CommentName";
        }
    }
}
