/*
 * ResourcesBindingExtension subclass whose parameterless constructor presets its ResourceKey to
 * "DiscardCancelMessageBox_header".
 */
using GALVETIX.Localization;

namespace GALVETIX.Watch.WidgetFactory.Properties.Bindings
{
    public class DiscardCancelMessageBox_header : ResourcesBindingExtension
    {
        public DiscardCancelMessageBox_header()
        {
            ResourceKey = "DiscardCancelMessageBox_header";
        }
    }
}
