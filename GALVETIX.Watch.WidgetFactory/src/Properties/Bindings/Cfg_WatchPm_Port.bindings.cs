/*
 * ResourcesBindingExtension subclass; its constructor presets ResourceKey to "Cfg_WatchPm_Port".
 */
using GALVETIX.Localization;

namespace GALVETIX.Watch.WidgetFactory.Properties.Bindings
{
    public class Cfg_WatchPm_Port : ResourcesBindingExtension
    {
        public Cfg_WatchPm_Port()
        {
            ResourceKey = "Cfg_WatchPm_Port";
        }
    }
}
