/*
 * ResourcesBindingExtension subclass whose parameterless constructor presets ResourceKey to
 * "Cfg_SysGeneric_LoadPeers".
 */
using GALVETIX.Localization;

namespace GALVETIX.Watch.WidgetFactory.Properties.Bindings
{
    public class Cfg_SysGeneric_LoadPeers : ResourcesBindingExtension
    {
        public Cfg_SysGeneric_LoadPeers()
        {
            ResourceKey = "Cfg_SysGeneric_LoadPeers";
        }
    }
}
