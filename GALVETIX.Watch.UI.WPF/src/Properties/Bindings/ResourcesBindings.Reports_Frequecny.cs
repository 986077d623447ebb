/*
 * Declares eight ResourcesBindingExtension subclasses for frequency-usage report keys. Four use
 * the prefix Reports_FrequecnyUsage_ and four use Reports_FrequencyUsage_. Each class's key
 * literal copies its own name letter for letter, so the two prefixes yield different key strings.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings
{  
    /// <summary>
    /// Reports_FrequecnyUsage_Activity
    /// </summary>
    public class Reports_FrequecnyUsage_Activity : ResourcesBindingExtension
    {
        public Reports_FrequecnyUsage_Activity()
        { 
            // A text search for Reports_FrequencyUsage_ will not find this key or the three after
            // it, because their literals spell the prefix as written here.
            ResourceKey = "Reports_FrequecnyUsage_Activity";
        }
    }
    /// <summary>
    /// Reports_FrequecnyUsage_Connection
    /// </summary>
    public class Reports_FrequecnyUsage_Connection : ResourcesBindingExtension
    {
        public Reports_FrequecnyUsage_Connection()
        { 
            ResourceKey = "Reports_FrequecnyUsage_Connection";
        }
    }
    /// <summary>
    /// Reports_FrequecnyUsage_Duration
    /// </summary>
    public class Reports_FrequecnyUsage_Duration : ResourcesBindingExtension
    {
        public Reports_FrequecnyUsage_Duration()
        { 
            ResourceKey = "Reports_FrequecnyUsage_Duration";
        }
    }
    /// <summary>
    /// Reports_FrequecnyUsage_Percent
    /// </summary>
    public class Reports_FrequecnyUsage_Percent : ResourcesBindingExtension
    {
        public Reports_FrequecnyUsage_Percent()
        { 
            ResourceKey = "Reports_FrequecnyUsage_Percent";
        }
    }
    
    /// <summary>
    /// Reports_FrequencyUsage_Intervals_Days
    /// </summary>
    public class Reports_FrequencyUsage_Intervals_Days : ResourcesBindingExtension
    {
        public Reports_FrequencyUsage_Intervals_Days()
        { 
            // The days, hours and minutes interval keys are separate classes, so picking the
            // interval means picking the class; no unit is passed in.
            ResourceKey = "Reports_FrequencyUsage_Intervals_Days";
        }
    }
    /// <summary>
    /// Reports_FrequencyUsage_Intervals_Hours
    /// </summary>
    public class Reports_FrequencyUsage_Intervals_Hours : ResourcesBindingExtension
    {
        public Reports_FrequencyUsage_Intervals_Hours()
        { 
            ResourceKey = "Reports_FrequencyUsage_Intervals_Hours";
        }
    }
    /// <summary>
    /// Reports_FrequencyUsage_Intervals_Minutes
    /// </summary>
    public class Reports_FrequencyUsage_Intervals_Minutes : ResourcesBindingExtension
    {
        public Reports_FrequencyUsage_Intervals_Minutes()
        { 
            ResourceKey = "Reports_FrequencyUsage_Intervals_Minutes";
        }
    }
    /// <summary>
    /// Reports_FrequencyUsage_State
    /// </summary>
    public class Reports_FrequencyUsage_State : ResourcesBindingExtension
    {
        public Reports_FrequencyUsage_State()
        { 
            // Reports_FrequencyUsage_State closes the file with the same single-assignment pattern
            // as the others.
            ResourceKey = "Reports_FrequencyUsage_State";
        }
    }
}
