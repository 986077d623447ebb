/*
 * Declares Time_Format_range, which sets the inherited ResourceKey to that name on construction.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings
{
    /// <summary>
    /// Time_Format_range
    /// </summary>
    public class Time_Format_range : ResourcesBindingExtension
    {
        public Time_Format_range()
        { 
            ResourceKey = "Time_Format_range";
        }
    }
}
