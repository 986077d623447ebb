/*
 * Declares Repeater_Alarms, whose constructor sets the inherited ResourceKey to its own name.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings
{
    /// <summary>
    /// Repeater_Alarms
    /// </summary>
    public class Repeater_Alarms : ResourcesBindingExtension
    {
        public Repeater_Alarms()
        { 
            ResourceKey = "Repeater_Alarms";
        }
    }
}
