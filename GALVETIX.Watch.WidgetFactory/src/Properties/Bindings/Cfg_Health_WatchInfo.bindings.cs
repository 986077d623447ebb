/*
 * ResourcesBindingExtension subclass whose parameterless constructor presets ResourceKey to
 * "Cfg_Health_WatchInfo".
 */
using GALVETIX.Localization;

namespace GALVETIX.Watch.WidgetFactory.Properties.Bindings
{
    public class Cfg_Health_WatchInfo : ResourcesBindingExtension
    {
        public Cfg_Health_WatchInfo()
        {
            ResourceKey = "Cfg_Health_WatchInfo";
        }
    }
}
