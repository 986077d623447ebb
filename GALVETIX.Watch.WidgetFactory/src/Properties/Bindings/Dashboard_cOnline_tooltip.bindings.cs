/*
 * ResourcesBindingExtension subclass whose parameterless constructor presets ResourceKey to
 * "Dashboard_cOnline_tooltip".
 */
using GALVETIX.Localization;

namespace GALVETIX.Watch.WidgetFactory.Properties.Bindings
{
    public class Dashboard_cOnline_tooltip : ResourcesBindingExtension
    {
        public Dashboard_cOnline_tooltip()
        {
            ResourceKey = "Dashboard_cOnline_tooltip";
        }
    }
}
