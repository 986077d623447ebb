/*
 * ResourcesBindingExtension subclass whose parameterless constructor presets ResourceKey to
 * "Dashboard_cRadios_tooltip".
 */
using GALVETIX.Localization;

namespace GALVETIX.Watch.WidgetFactory.Properties.Bindings
{
    public class Dashboard_cRadios_tooltip : ResourcesBindingExtension
    {
        public Dashboard_cRadios_tooltip()
        {
            ResourceKey = "Dashboard_cRadios_tooltip";
        }
    }
}
