/*
 * ResourcesBindingExtension subclass whose parameterless constructor presets ResourceKey to
 * "Cfg_captureFail_header".
 */
using GALVETIX.Localization;

namespace GALVETIX.Watch.WidgetFactory.Properties.Bindings
{
    public class Cfg_captureFail_header : ResourcesBindingExtension
    {
        public Cfg_captureFail_header()
        {
            ResourceKey = "Cfg_captureFail_header";
        }
    }
}
