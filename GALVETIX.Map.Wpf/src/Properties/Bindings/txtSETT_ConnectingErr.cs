/*
 * Supplies the key "txtSETT_ConnectingErr" by setting the inherited ResourceKey in its
 * constructor.
 */
namespace GALVETIX.Map.Wpf.Properties.Bindings
{
        public class txtSETT_ConnectingErr : ResourcesBindingExtension
        {
            public txtSETT_ConnectingErr()
            {
            ResourceKey = "txtSETT_ConnectingErr";
        }

        }
}
