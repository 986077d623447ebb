/*
 * Declares seventeen more ResourcesBindingExtension subclasses under the Report_ prefix, covering
 * band, start, stop, duration, event and page-number keys. As in the other files, each class's
 * parameterless constructor assigns the inherited ResourceKey a literal equal to the class name,
 * and nothing else happens in these types.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings
{  
    /// <summary>
    /// Report_Band_Radio
    /// </summary>
    public class Report_Band_Radio : ResourcesBindingExtension
    {
        public Report_Band_Radio()
        { 
            // The Report_Band_ keys mix casing, as in Band_ARS and Band_voice; each literal copies
            // its class name exactly, so keep that casing when adding a key.
            ResourceKey = "Report_Band_Radio";
        }

    }
    /// <summary>
    /// Report_Perc
    /// </summary>
    public class Report_Perc : ResourcesBindingExtension
    {
        public Report_Perc()
        { 
            // Report_Perc and Report_TotalPerc from ResourcesBindings.Reports.Values.cs are
            // separate keys despite their similar names.
            ResourceKey = "Report_Perc";
        }

    }
    /// <summary>
    /// Report_Stop
    /// </summary>
    public class Report_Stop : ResourcesBindingExtension
    {
        public Report_Stop()
        { 
            ResourceKey = "Report_Stop";
        }
    }

    /// <summary>
    /// Report_ActivityDuringBlackout
    /// </summary>
    public class Report_ActivityDuringBlackout : ResourcesBindingExtension
    {
        public Report_ActivityDuringBlackout()
        { 
            ResourceKey = "Report_ActivityDuringBlackout";
        }
    }

    /// <summary>
    /// Report_TotalOtherDuration
    /// </summary>
    public class Report_TotalOtherDuration : ResourcesBindingExtension
    {
        public Report_TotalOtherDuration()
        {
            // Report_TotalOtherDuration is declared here while Report_TotalOtherPackages is in the
            // values file; both share the namespace, so the split does not affect use.
            ResourceKey = "Report_TotalOtherDuration";
        }
    }

    /// <summary>
    /// Report_Band_ARS
    /// </summary>
    public class Report_Band_ARS : ResourcesBindingExtension
    {
        public Report_Band_ARS()
        { 
            ResourceKey = "Report_Band_ARS";
        }

    }
    /// <summary>
    /// Report_Band_GPS
    /// </summary>
    public class Report_Band_GPS : ResourcesBindingExtension
    {
        public Report_Band_GPS()
        { 
            ResourceKey = "Report_Band_GPS";
        }

    }
    /// <summary>
    /// Report_Band_Group
    /// </summary>
    public class Report_Band_Group : ResourcesBindingExtension
    {
        public Report_Band_Group()
        { 
            ResourceKey = "Report_Band_Group";
        }

    }
    /// <summary>
    /// Report_Others
    /// </summary>
    public class Report_Others : ResourcesBindingExtension
    {
        public Report_Others()
        { 
            // Report_Others sits outside the Band_ group even though Report_Band_otherProtocols is
            // inside it; each key is the exact class name, so these are unrelated strings.
            ResourceKey = "Report_Others";
        }

    }
    /// <summary>
    /// Report_Band_totalPerc
    /// </summary>
    public class Report_Band_totalPerc : ResourcesBindingExtension
    {
        public Report_Band_totalPerc()
        { 
            ResourceKey = "Report_Band_totalPerc";
        }

    }
    /// <summary>
    /// Report_Band_voice
    /// </summary>
    public class Report_Band_voice : ResourcesBindingExtension
    {
        public Report_Band_voice()
        { 
            ResourceKey = "Report_Band_voice";
        }

    }
    /// <summary>
    /// Report_Band_otherProtocols
    /// </summary>
    public class Report_Band_otherProtocols : ResourcesBindingExtension
    {
        public Report_Band_otherProtocols()
        { 
            ResourceKey = "Report_Band_otherProtocols";
        }

    }

    /// <summary>
    /// Report_Duration
    /// </summary>
    public class Report_Duration : ResourcesBindingExtension
    {
        public Report_Duration()
        { 
            // The base constructor finishes first, so this line sets the final ResourceKey for
            // Report_Duration regardless of any base default.
            ResourceKey = "Report_Duration";
        }
    }

    /// <summary>
    /// Report_Start
    /// </summary>
    public class Report_Start : ResourcesBindingExtension
    {
        public Report_Start()
        { 
            // Report_Start and Report_StartTime are distinct types with distinct keys; neither
            // constructor refers to the other.
            ResourceKey = "Report_Start";
        }

    }
    /// <summary>
    /// Report_StartTime
    /// </summary>
    public class Report_StartTime : ResourcesBindingExtension
    {
        public Report_StartTime()
        { 
            ResourceKey = "Report_StartTime";
        }

    }

    /// <summary>
    /// Report_Event
    /// </summary>
    public class Report_Event : ResourcesBindingExtension
    {
        public Report_Event()
        { 
            ResourceKey = "Report_Event";
        }
    }

    /// <summary>
    /// Report_PageNumberFormat
    /// </summary>
    public class Report_PageNumberFormat : ResourcesBindingExtension
    {
        public Report_PageNumberFormat()
        { 
            // This class stores only the key text, not a formatted page number; no arguments are
            // supplied or formatted here.
            ResourceKey = "Report_PageNumberFormat";
        }
    }
}
