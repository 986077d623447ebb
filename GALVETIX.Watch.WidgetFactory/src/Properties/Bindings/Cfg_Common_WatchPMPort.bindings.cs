/*
 * ResourcesBindingExtension subclass whose parameterless constructor presets ResourceKey to
 * "Cfg_Common_WatchPMPort".
 */
using GALVETIX.Localization;

namespace GALVETIX.Watch.WidgetFactory.Properties.Bindings
{
    public class Cfg_Common_WatchPMPort : ResourcesBindingExtension
    {
        public Cfg_Common_WatchPMPort()
        {
            ResourceKey = "Cfg_Common_WatchPMPort";
        }
    }
}
