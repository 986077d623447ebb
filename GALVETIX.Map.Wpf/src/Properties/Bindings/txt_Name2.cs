/*
 * Supplies the key "txt_Name2" by setting the inherited ResourceKey in its constructor.
 */
namespace GALVETIX.Map.Wpf.Properties.Bindings
{
        public class txt_Name2 : ResourcesBindingExtension
        {
            public txt_Name2()
            {
            ResourceKey = "txt_Name2";
        }

        }
}
