/*
 * ResourcesBindingExtension subclass whose parameterless constructor presets its ResourceKey to
 * the fixed resource key "Enum_LinkStatus_Warning_MotoTrboNoMnisOrMnisDisabled".
 */
using GALVETIX.Localization;

namespace GALVETIX.Watch.WidgetFactory.Properties.Bindings
{
    public class Enum_LinkStatus_Warning_MotoTrboNoMnisOrMnisDisabled : ResourcesBindingExtension
    {
        public Enum_LinkStatus_Warning_MotoTrboNoMnisOrMnisDisabled()
        {
            ResourceKey = "Enum_LinkStatus_Warning_MotoTrboNoMnisOrMnisDisabled";
        }
    }
}
