/*
 * ResourcesBindingExtension subclass; its constructor presets ResourceKey to "Cfg_widget_apply".
 */
using GALVETIX.Localization;

namespace GALVETIX.Watch.WidgetFactory.Properties.Bindings
{
    public class Cfg_widget_apply : ResourcesBindingExtension
    {
        public Cfg_widget_apply()
        {
            ResourceKey = "Cfg_widget_apply";
        }
    }
}
