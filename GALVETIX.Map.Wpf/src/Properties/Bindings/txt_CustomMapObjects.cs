/*
 * Supplies the key "txt_CustomMapObjects" by setting the inherited ResourceKey in its constructor.
 */
namespace GALVETIX.Map.Wpf.Properties.Bindings
{
        public class txt_CustomMapObjects : ResourcesBindingExtension
        {
            public txt_CustomMapObjects()
            {
            ResourceKey = "txt_CustomMapObjects";
        }

        }
}
