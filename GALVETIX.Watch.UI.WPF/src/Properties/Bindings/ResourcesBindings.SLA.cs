/*
 * Declares six ResourcesBindingExtension subclasses for SLA_ keys. Each consists of a
 * parameterless constructor that assigns the inherited ResourceKey the literal matching its class
 * name, and stores no other values.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings
{
    /// <summary>
    /// SLA_Enable
    /// </summary>
    public class SLA_Enable : ResourcesBindingExtension
    {
        public SLA_Enable()
        { 
            ResourceKey = "SLA_Enable";
        }
    }
    /// <summary>
    /// SLA_EventDuration
    /// </summary>
    public class SLA_EventDuration : ResourcesBindingExtension
    {
        public SLA_EventDuration()
        {
            // Only the key string is set; no duration value is stored or checked in this class.
            ResourceKey = "SLA_EventDuration";
        }
    }
    /// <summary>
    /// SLA_EventsToTrigger
    /// </summary>
    public class SLA_EventsToTrigger : ResourcesBindingExtension
    {
        public SLA_EventsToTrigger()
        {
            ResourceKey = "SLA_EventsToTrigger";
        }
    }
    /// <summary>
    /// SLA_ThresholdValue
    /// </summary>
    public class SLA_ThresholdValue : ResourcesBindingExtension
    {
        public SLA_ThresholdValue()
        {
            // Like the other classes in this file, this one takes no arguments, so the key stays
            // "SLA_ThresholdValue" for every instance.
            ResourceKey = "SLA_ThresholdValue";
        }
    }
    /// <summary>
    /// SLA_TimeToFirstReaction
    /// </summary>
    public class SLA_TimeToFirstReaction : ResourcesBindingExtension
    {
        public SLA_TimeToFirstReaction()
        {
            ResourceKey = "SLA_TimeToFirstReaction";
        }
    }
    /// <summary>
    /// SLA_TimeToResolution
    /// </summary>
    public class SLA_TimeToResolution : ResourcesBindingExtension
    {
        public SLA_TimeToResolution()
        {
            // SLA_TimeToFirstReaction and SLA_TimeToResolution are separate keys; swapping the
            // classes swaps which key an instance carries.
            ResourceKey = "SLA_TimeToResolution";
        }
    }
    
}
