/*
 * Supplies the key "txt_Name" by setting the inherited ResourceKey in its constructor.
 */
namespace GALVETIX.Map.Wpf.Properties.Bindings
{
        public class txt_Name : ResourcesBindingExtension
        {
            public txt_Name()
            {
            ResourceKey = "txt_Name";
        }

        }
}
