/*
 * Declares ten ResourcesBindingExtension subclasses for keys beginning with Reports_. Each has a
 * single parameterless constructor that sets the inherited ResourceKey to a literal matching its
 * class name, so the type alone determines the key.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings
{
    /// <summary>
    /// Reports_ChannelAvgUsage
    /// </summary>
    public class Reports_ChannelAvgUsage : ResourcesBindingExtension
    {
        public Reports_ChannelAvgUsage()
        { 
            ResourceKey = "Reports_ChannelAvgUsage";
        }
    }

    /// <summary>
    /// Reports_DiagEvents
    /// </summary>
    public class Reports_DiagEvents : ResourcesBindingExtension
    {
        public Reports_DiagEvents()
        { 
            ResourceKey = "Reports_DiagEvents";
        }
    }

    /// <summary>
    /// Reports_GroupActivity
    /// </summary>
    public class Reports_GroupActivity : ResourcesBindingExtension
    {
        public Reports_GroupActivity()
        { 
            // Reports_GroupActivity and Reports_GroupActivityTop5 hold separate literals; the Top5
            // variant is its own class, not a parameterised form of this one.
            ResourceKey = "Reports_GroupActivity";
        }
    }

    /// <summary>
    /// Reports_GroupActivityTop5
    /// </summary>
    public class Reports_GroupActivityTop5 : ResourcesBindingExtension
    {
        public Reports_GroupActivityTop5()
        { 
            ResourceKey = "Reports_GroupActivityTop5";
        }
    }

    /// <summary>
    /// Reports_RssiByThresholds
    /// </summary>
    public class Reports_RssiByThresholds : ResourcesBindingExtension
    {
        public Reports_RssiByThresholds()
        { 
            ResourceKey = "Reports_RssiByThresholds";
        }
    }
    /// <summary>
    /// Reports_RssiFriequencyByThresholds
    /// </summary>
    public class Reports_RssiFriequencyByThresholds : ResourcesBindingExtension
    {
        public Reports_RssiFriequencyByThresholds()
        { 
            // The literal matches the class name exactly, Reports_RssiFriequencyByThresholds, and
            // differs from Reports_RssiByThresholds only by the inserted word.
            ResourceKey = "Reports_RssiFriequencyByThresholds";
        }
    }
    /// <summary>
    /// Reports_SubscriberActivity
    /// </summary>
    public class Reports_SubscriberActivity : ResourcesBindingExtension
    {
        public Reports_SubscriberActivity()
        { 
            ResourceKey = "Reports_SubscriberActivity";
        }
    }
    /// <summary>
    /// Reports_SubscriberActivityTop5
    /// </summary>
    public class Reports_SubscriberActivityTop5 : ResourcesBindingExtension
    {
        public Reports_SubscriberActivityTop5()
        { 
            // As with the group pair, the Top5 subscriber key is a distinct class; no count is
            // passed in, so the five exists only in the key name.
            ResourceKey = "Reports_SubscriberActivityTop5";
        }
    }
    /// <summary>
    /// Reports_SubscriberDataActivity
    /// </summary>
    public class Reports_SubscriberDataActivity : ResourcesBindingExtension
    {
        public Reports_SubscriberDataActivity()
        { 
            ResourceKey = "Reports_SubscriberDataActivity";
        }
    }
    /// <summary>
    /// Reports_SubscriberVoiceActivity
    /// </summary>
    public class Reports_SubscriberVoiceActivity : ResourcesBindingExtension
    {
        public Reports_SubscriberVoiceActivity()
        { 
            // The subscriber data and voice activity keys differ only in their literal;
            // constructing either class yields an instance whose ResourceKey is already set.
            ResourceKey = "Reports_SubscriberVoiceActivity";
        }
    }
}
