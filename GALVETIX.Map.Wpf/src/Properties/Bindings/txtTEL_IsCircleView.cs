/*
 * Supplies the key "txtTEL_IsCircleView" by setting the inherited ResourceKey in its constructor.
 */
namespace GALVETIX.Map.Wpf.Properties.Bindings
{
        public class txtTEL_IsCircleView : ResourcesBindingExtension
        {
            public txtTEL_IsCircleView()
            {
            ResourceKey = "txtTEL_IsCircleView";
        }

        }
}
