/*
 * Supplies the key "txtMap_Nautical" by setting the inherited ResourceKey in its constructor.
 */
namespace GALVETIX.Map.Wpf.Properties.Bindings
{
        public class txtMap_Nautical : ResourcesBindingExtension
        {
            public txtMap_Nautical()
            {
            ResourceKey = "txtMap_Nautical";
        }

        }
}
