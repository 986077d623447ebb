/*
 * Presets the inherited ResourceKey to "String2", the same text as the class name.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings
{
    public class String2 : ResourcesBindingExtension
    {
        public String2()
        {
            ResourceKey = "String2";
        }
    }
}
