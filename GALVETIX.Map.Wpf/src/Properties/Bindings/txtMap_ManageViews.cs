/*
 * Supplies the key "txtMap_ManageViews" by setting the inherited ResourceKey in its constructor.
 */
namespace GALVETIX.Map.Wpf.Properties.Bindings
{
        public class txtMap_ManageViews : ResourcesBindingExtension
        {
            public txtMap_ManageViews()
            {
            ResourceKey = "txtMap_ManageViews";
        }

        }
}
