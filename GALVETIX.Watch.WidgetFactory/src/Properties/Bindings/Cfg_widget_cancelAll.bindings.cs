/*
 * ResourcesBindingExtension subclass whose parameterless constructor presets ResourceKey to
 * "Cfg_widget_cancelAll".
 */
using GALVETIX.Localization;

namespace GALVETIX.Watch.WidgetFactory.Properties.Bindings
{
    public class Cfg_widget_cancelAll : ResourcesBindingExtension
    {
        public Cfg_widget_cancelAll()
        {
            ResourceKey = "Cfg_widget_cancelAll";
        }
    }
}
