/*
 * ResourcesBindingExtension subclass whose parameterless constructor presets ResourceKey to
 * "Cfg_Cmd_CancelDelete".
 */
using GALVETIX.Localization;

namespace GALVETIX.Watch.WidgetFactory.Properties.Bindings
{
    public class Cfg_Cmd_CancelDelete : ResourcesBindingExtension
    {
        public Cfg_Cmd_CancelDelete()
        {
            ResourceKey = "Cfg_Cmd_CancelDelete";
        }
    }
}
