/*
 * ResourcesBindingExtension subclass whose parameterless constructor presets its ResourceKey to
 * the fixed key "Enum_LinkStatus_Error_RemovedFromEnterprise".
 */
using GALVETIX.Localization;

namespace GALVETIX.Watch.WidgetFactory.Properties.Bindings
{
    public class Enum_LinkStatus_Error_RemovedFromEnterprise : ResourcesBindingExtension
    {
        public Enum_LinkStatus_Error_RemovedFromEnterprise()
        {
            ResourceKey = "Enum_LinkStatus_Error_RemovedFromEnterprise";
        }
    }
}
