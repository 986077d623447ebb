/*
 * ResourcesBindingExtension subclass; its constructor presets ResourceKey to "Enum_LinkStatus_Ok".
 */
using GALVETIX.Localization;

namespace GALVETIX.Watch.WidgetFactory.Properties.Bindings
{
    public class Enum_LinkStatus_Ok : ResourcesBindingExtension
    {
        public Enum_LinkStatus_Ok()
        {
            ResourceKey = "Enum_LinkStatus_Ok";
        }
    }
}
