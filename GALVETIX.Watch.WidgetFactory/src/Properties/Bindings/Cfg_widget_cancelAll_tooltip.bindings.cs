/*
 * ResourcesBindingExtension subclass whose parameterless constructor presets its ResourceKey to
 * "Cfg_widget_cancelAll_tooltip".
 */
using GALVETIX.Localization;

namespace GALVETIX.Watch.WidgetFactory.Properties.Bindings
{
    public class Cfg_widget_cancelAll_tooltip : ResourcesBindingExtension
    {
        public Cfg_widget_cancelAll_tooltip()
        {
            ResourceKey = "Cfg_widget_cancelAll_tooltip";
        }
    }
}
