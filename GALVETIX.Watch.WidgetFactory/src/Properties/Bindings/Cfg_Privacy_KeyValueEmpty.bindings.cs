/*
 * ResourcesBindingExtension subclass whose parameterless constructor presets ResourceKey to
 * "Cfg_Privacy_KeyValueEmpty".
 */
using GALVETIX.Localization;

namespace GALVETIX.Watch.WidgetFactory.Properties.Bindings
{
    public class Cfg_Privacy_KeyValueEmpty : ResourcesBindingExtension
    {
        public Cfg_Privacy_KeyValueEmpty()
        {
            ResourceKey = "Cfg_Privacy_KeyValueEmpty";
        }
    }
}
