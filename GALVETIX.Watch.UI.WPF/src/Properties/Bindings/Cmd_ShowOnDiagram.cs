/*
 * Binds a XAML property to the string held under the Cmd_ShowOnDiagram resource key.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_ShowOnDiagram : ResourcesBindingExtension {
        
        public Cmd_ShowOnDiagram() {
            ResourceKey = "Cmd_ShowOnDiagram";
        }
    }
}
