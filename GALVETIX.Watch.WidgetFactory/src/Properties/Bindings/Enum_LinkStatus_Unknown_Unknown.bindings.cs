/*
 * ResourcesBindingExtension subclass whose parameterless constructor presets its ResourceKey to
 * "Enum_LinkStatus_Unknown_Unknown".
 */
using GALVETIX.Localization;

namespace GALVETIX.Watch.WidgetFactory.Properties.Bindings
{
    public class Enum_LinkStatus_Unknown_Unknown : ResourcesBindingExtension
    {
        public Enum_LinkStatus_Unknown_Unknown()
        {
            ResourceKey = "Enum_LinkStatus_Unknown_Unknown";
        }
    }
}
