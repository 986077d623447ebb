/*
 * Supplies the key "txtError_Ruler" by setting the inherited ResourceKey in its constructor.
 */
namespace GALVETIX.Map.Wpf.Properties.Bindings
{
        public class txtError_Ruler : ResourcesBindingExtension
        {
            public txtError_Ruler()
            {
            ResourceKey = "txtError_Ruler";
        }

        }
}
