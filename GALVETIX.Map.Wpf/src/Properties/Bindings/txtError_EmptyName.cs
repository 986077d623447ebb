/*
 * Supplies the key "txtError_EmptyName" by setting the inherited ResourceKey in its constructor.
 */
namespace GALVETIX.Map.Wpf.Properties.Bindings
{
        public class txtError_EmptyName : ResourcesBindingExtension
        {
            public txtError_EmptyName()
            {
            ResourceKey = "txtError_EmptyName";
        }

        }
}
