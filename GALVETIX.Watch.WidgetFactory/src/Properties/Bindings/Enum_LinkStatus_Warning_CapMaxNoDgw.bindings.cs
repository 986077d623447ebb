/*
 * ResourcesBindingExtension subclass whose parameterless constructor presets its ResourceKey to
 * key "Enum_LinkStatus_Warning_CapMaxNoDgw".
 */
using GALVETIX.Localization;

namespace GALVETIX.Watch.WidgetFactory.Properties.Bindings
{
    public class Enum_LinkStatus_Warning_CapMaxNoDgw : ResourcesBindingExtension
    {
        public Enum_LinkStatus_Warning_CapMaxNoDgw()
        {
            ResourceKey = "Enum_LinkStatus_Warning_CapMaxNoDgw";
        }
    }
}
