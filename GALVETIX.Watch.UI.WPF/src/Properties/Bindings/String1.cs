/*
 * Presets the inherited ResourceKey to "String1", the same text as the class name.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings
{
    public class String1 : ResourcesBindingExtension
    {
        public String1()
        {
            ResourceKey = "String1";
        }
    }
}
