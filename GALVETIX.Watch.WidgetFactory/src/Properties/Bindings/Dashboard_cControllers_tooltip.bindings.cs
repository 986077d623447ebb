/*
 * ResourcesBindingExtension subclass whose parameterless constructor presets its ResourceKey to
 * "Dashboard_cControllers_tooltip".
 */
using GALVETIX.Localization;

namespace GALVETIX.Watch.WidgetFactory.Properties.Bindings
{
    public class Dashboard_cControllers_tooltip : ResourcesBindingExtension
    {
        public Dashboard_cControllers_tooltip()
        {
            ResourceKey = "Dashboard_cControllers_tooltip";
        }
    }
}
