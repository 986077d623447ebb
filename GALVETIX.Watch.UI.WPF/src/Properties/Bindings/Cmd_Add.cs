/*
 * XAML markup extension whose binding path and lookup key are Cmd_Add.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Cmd_Add : ResourcesBindingExtension {
        
        public Cmd_Add() {
            ResourceKey = "Cmd_Add";
        }
    }
}
