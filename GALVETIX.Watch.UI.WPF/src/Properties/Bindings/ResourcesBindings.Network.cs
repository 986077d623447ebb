/*
 * Declares ten subclasses of ResourcesBindingExtension whose keys begin with Network_. Each class
 * adds no members beyond a parameterless constructor. That constructor assigns the inherited
 * ResourceKey a string literal equal to the class's own name. Choosing the class therefore chooses
 * the key, and whatever the base class does with ResourceKey applies to that string.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings
{  
    /// <summary>
    /// Network_Channels
    /// </summary>
    public class Network_Channels : ResourcesBindingExtension
    {
        public Network_Channels()
        { 
            // The key is a literal rather than nameof(Network_Channels), so renaming the class
            // leaves the key unchanged; edit both if they must stay equal.
            ResourceKey = "Network_Channels";
        }

    }
    /// <summary>
    /// Network_Endpoint
    /// </summary>
    public class Network_Endpoint : ResourcesBindingExtension
    {
        public Network_Endpoint()
        { 
            // The base constructor has already run before this body, so this assignment replaces
            // any ResourceKey value the base set.
            ResourceKey = "Network_Endpoint";
        }

    }
    /// <summary>
    /// Network_Level
    /// </summary>
    public class Network_Level : ResourcesBindingExtension
    {
        public Network_Level()
        { 
            ResourceKey = "Network_Level";
        }

    }
    /// <summary>
    /// Network_Master
    /// </summary>
    public class Network_Master : ResourcesBindingExtension
    {
        public Network_Master()
        { 
            ResourceKey = "Network_Master";
        }

    }
    /// <summary>
    /// Network_PeerID
    /// </summary>
    public class Network_PeerID : ResourcesBindingExtension
    {
        public Network_PeerID()
        { 
            ResourceKey = "Network_PeerID";
        }

    }
    /// <summary>
    /// Network_Repeater
    /// </summary>
    public class Network_Repeater : ResourcesBindingExtension
    {
        public Network_Repeater()
        { 
            ResourceKey = "Network_Repeater";
        }

    }
    /// <summary>
    /// Network_SiteID
    /// </summary>
    public class Network_SiteID : ResourcesBindingExtension
    {
        public Network_SiteID()
        { 
            ResourceKey = "Network_SiteID";
        }

    }
    /// <summary>
    /// Network_System
    /// </summary>
    public class Network_System : ResourcesBindingExtension
    {
        public Network_System()
        { 
            ResourceKey = "Network_System";
        }

    }
    /// <summary>
    /// Network_Type
    /// </summary>
    public class Network_Type : ResourcesBindingExtension
    {
        public Network_Type()
        { 
            ResourceKey = "Network_Type";
        }

    }
    /// <summary>
    /// Network_User
    /// </summary>
    public class Network_User : ResourcesBindingExtension
    {
        public Network_User()
        { 
            // Changing this literal changes the key carried by every Network_User instance, while
            // code that creates the class by name is unaffected.
            ResourceKey = "Network_User";
        }

    }
}
