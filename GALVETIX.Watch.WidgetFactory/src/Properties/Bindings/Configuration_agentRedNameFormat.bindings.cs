/*
 * ResourcesBindingExtension subclass whose parameterless constructor presets its ResourceKey to
 * "Configuration_agentRedNameFormat".
 */
using GALVETIX.Localization;

namespace GALVETIX.Watch.WidgetFactory.Properties.Bindings
{
    public class Configuration_agentRedNameFormat : ResourcesBindingExtension
    {
        public Configuration_agentRedNameFormat()
        {
            ResourceKey = "Configuration_agentRedNameFormat";
        }
    }
}
