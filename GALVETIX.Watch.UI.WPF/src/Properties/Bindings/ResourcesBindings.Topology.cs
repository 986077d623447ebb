/*
 * Declares eight ResourcesBindingExtension subclasses whose keys start with TOPOLOGY_. Each class
 * consists of a parameterless constructor. That constructor writes a literal identical to its
 * class name, mixed casing included, into the inherited ResourceKey.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings
{
    /// <summary>
    /// TOPOLOGY_AlarmName
    /// </summary>
    public class TOPOLOGY_AlarmName : ResourcesBindingExtension
    {
        public TOPOLOGY_AlarmName()
        { 
            ResourceKey = "TOPOLOGY_AlarmName";
        }
    }
    /// <summary>
    /// TOPOLOGY_lastInfo
    /// </summary>
    public class TOPOLOGY_lastInfo : ResourcesBindingExtension
    {
        public TOPOLOGY_lastInfo()
        { 
            // The literal keeps the lowercase lastInfo after the upper-case prefix, exactly as the
            // class is named.
            ResourceKey = "TOPOLOGY_lastInfo";
        }
    }
    /// <summary>
    /// TOPOLOGY_MnisFault
    /// </summary>
    public class TOPOLOGY_MnisFault : ResourcesBindingExtension
    {
        public TOPOLOGY_MnisFault()
        { 
            ResourceKey = "TOPOLOGY_MnisFault";
        }
    }
    /// <summary>
    /// TOPOLOGY_NoIssues
    /// </summary>
    public class TOPOLOGY_NoIssues : ResourcesBindingExtension
    {
        public TOPOLOGY_NoIssues()
        { 
            ResourceKey = "TOPOLOGY_NoIssues";
        }
    }
    /// <summary>
    /// TOPOLOGY_peerDisconnectedString
    /// </summary>
    public class TOPOLOGY_peerDisconnectedString : ResourcesBindingExtension
    {
        public TOPOLOGY_peerDisconnectedString()
        { 
            // Despite the String suffix, the class stores no text of its own; it only carries the
            // key TOPOLOGY_peerDisconnectedString.
            ResourceKey = "TOPOLOGY_peerDisconnectedString";
        }
    }
    /// <summary>
    /// TOPOLOGY_rdacConnectionLost
    /// </summary>
    public class TOPOLOGY_rdacConnectionLost : ResourcesBindingExtension
    {
        public TOPOLOGY_rdacConnectionLost()
        { 
            ResourceKey = "TOPOLOGY_rdacConnectionLost";
        }
    }
    /// <summary>
    /// TOPOLOGY_State
    /// </summary>
    public class TOPOLOGY_State : ResourcesBindingExtension
    {
        public TOPOLOGY_State()
        { 
            ResourceKey = "TOPOLOGY_State";
        }
    }
    /// <summary>
    /// TOPOLOGY_Tooltip_MoreDetails
    /// </summary>
    public class TOPOLOGY_Tooltip_MoreDetails : ResourcesBindingExtension
    {
        public TOPOLOGY_Tooltip_MoreDetails()
        { 
            // As a plain subclass with no extra members, TOPOLOGY_Tooltip_MoreDetails can be used
            // wherever its base type is accepted.
            ResourceKey = "TOPOLOGY_Tooltip_MoreDetails";
        }
    }
}
