/*
 * ResourcesBindingExtension subclass whose parameterless constructor presets ResourceKey to
 * "MessageBox_conflictHeader".
 */
using GALVETIX.Localization;

namespace GALVETIX.Watch.WidgetFactory.Properties.Bindings
{
    public class MessageBox_conflictHeader : ResourcesBindingExtension
    {
        public MessageBox_conflictHeader()
        {
            ResourceKey = "MessageBox_conflictHeader";
        }
    }
}
