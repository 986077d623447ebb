/*
 * ResourcesBindingExtension subclass; its constructor presets ResourceKey to
 * "txt_ValidationError".
 */
using GALVETIX.Localization;

namespace GALVETIX.Watch.WidgetFactory.Properties.Bindings
{
    public class txt_ValidationError : ResourcesBindingExtension
    {
        public txt_ValidationError()
        {
            ResourceKey = "txt_ValidationError";
        }
    }
}
