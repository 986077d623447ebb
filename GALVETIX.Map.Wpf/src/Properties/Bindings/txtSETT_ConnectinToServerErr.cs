/*
 * Supplies the key "txtSETT_ConnectinToServerErr" by setting the inherited ResourceKey in its
 * constructor.
 */
namespace GALVETIX.Map.Wpf.Properties.Bindings
{
        public class txtSETT_ConnectinToServerErr : ResourcesBindingExtension
        {
            public txtSETT_ConnectinToServerErr()
            {
            ResourceKey = "txtSETT_ConnectinToServerErr";
        }

        }
}
