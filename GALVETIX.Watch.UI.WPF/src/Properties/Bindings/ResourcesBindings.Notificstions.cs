/*
 * Holds nine ResourcesBindingExtension subclasses for keys starting with Notifications_ or
 * NotifyClass_. Each consists solely of a parameterless constructor that sets the inherited
 * ResourceKey to a literal identical to the class name. The type therefore fixes the key, and
 * callers supply no argument.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings
{  
    /// <summary>
    /// Notifications_Enable
    /// </summary>
    public class Notifications_Enable : ResourcesBindingExtension
    {
        public Notifications_Enable()
        { 
            // These types share one namespace with the other bindings files, so a new class name
            // here must not clash with any class declared in them.
            ResourceKey = "Notifications_Enable";
        }

    }
    /// <summary>
    /// NotifyClass_Location
    /// </summary>
    public class NotifyClass_Location : ResourcesBindingExtension
    {
        /// <summary>
        /// No other constructor is declared, so instances can only be created without arguments,
        /// and every NotifyClass_Location carries the same key.
        /// </summary>
        public NotifyClass_Location()
        { 
            ResourceKey = "NotifyClass_Location";
        }

    }
    /// <summary>
    /// NotifyClass_OptionBoard
    /// </summary>
    public class NotifyClass_OptionBoard : ResourcesBindingExtension
    {
        public NotifyClass_OptionBoard()
        { 
            ResourceKey = "NotifyClass_OptionBoard";
        }

    }
    /// <summary>
    /// NotifyClass_RCM
    /// </summary>
    public class NotifyClass_RCM : ResourcesBindingExtension
    {
        public NotifyClass_RCM()
        { 
            ResourceKey = "NotifyClass_RCM";
        }

    }
    /// <summary>
    /// NotifyClass_Registration
    /// </summary>
    public class NotifyClass_Registration : ResourcesBindingExtension
    {
        public NotifyClass_Registration()
        { 
            ResourceKey = "NotifyClass_Registration";
        }

    }
    /// <summary>
    /// NotifyClass_System
    /// </summary>
    public class NotifyClass_System : ResourcesBindingExtension
    {
        public NotifyClass_System()
        { 
            ResourceKey = "NotifyClass_System";
        }

    }
    /// <summary>
    /// NotifyClass_Telemetry
    /// </summary>
    public class NotifyClass_Telemetry : ResourcesBindingExtension
    {
        public NotifyClass_Telemetry()
        { 
            ResourceKey = "NotifyClass_Telemetry";
        }

    }
    /// <summary>
    /// NotifyClass_TextMessages
    /// </summary>
    public class NotifyClass_TextMessages : ResourcesBindingExtension
    {
        public NotifyClass_TextMessages()
        { 
            ResourceKey = "NotifyClass_TextMessages";
        }

    }
    /// <summary>
    /// NotifyClass_Voice
    /// </summary>
    public class NotifyClass_Voice : ResourcesBindingExtension
    {
        public NotifyClass_Voice()
        { 
            // The literal keeps the class name's exact casing and underscores, NotifyClass_Voice,
            // so searching the code for the key finds this class.
            ResourceKey = "NotifyClass_Voice";
        }

    }
}
