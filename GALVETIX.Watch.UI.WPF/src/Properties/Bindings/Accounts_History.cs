/*
 * Binds a XAML property to the string held under the Accounts_History resource key.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings {
    
    
    public class Accounts_History : ResourcesBindingExtension {
        
        public Accounts_History() {
            ResourceKey = "Accounts_History";
        }
    }
}
