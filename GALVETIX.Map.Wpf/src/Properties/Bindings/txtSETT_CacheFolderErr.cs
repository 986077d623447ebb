/*
 * Supplies the key "txtSETT_CacheFolderErr" by setting the inherited ResourceKey in its
 * constructor.
 */
namespace GALVETIX.Map.Wpf.Properties.Bindings
{
        public class txtSETT_CacheFolderErr : ResourcesBindingExtension
        {
            public txtSETT_CacheFolderErr()
            {
            ResourceKey = "txtSETT_CacheFolderErr";
        }

        }
}
