/*
 * Supplies the key "txt_FinishEditing" by setting the inherited ResourceKey in its constructor.
 */
namespace GALVETIX.Map.Wpf.Properties.Bindings
{
        public class txt_FinishEditing : ResourcesBindingExtension
        {
            public txt_FinishEditing()
            {
            ResourceKey = "txt_FinishEditing";
        }

        }
}
