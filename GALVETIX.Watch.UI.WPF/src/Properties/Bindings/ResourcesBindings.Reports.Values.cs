/*
 * Declares thirty-nine ResourcesBindingExtension subclasses whose keys start with Report_. Each
 * differs from the others only in the string literal its parameterless constructor writes into the
 * inherited ResourceKey, and that literal equals the class name. The classes keep no state of
 * their own and call nothing else. Whatever behaviour a binding has comes from the base class
 * acting on that key.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings
{  
    /// <summary>
    /// Report_Alias
    /// </summary>
    public class Report_Alias : ResourcesBindingExtension
    {
        /// <summary>
        /// The constructor takes no parameters, so the key cannot be chosen per instance; to get a
        /// different key, use or add a different class.
        /// </summary>
        public Report_Alias()
        { 
            // In C# the base constructor runs before this line, so ResourceKey ends up as
            // "Report_Alias" even if the base class assigned a default.
            ResourceKey = "Report_Alias";
        }
    }

    /// <summary>
    /// Report_AverageVoiceDuration
    /// </summary>
    public class Report_AverageVoiceDuration : ResourcesBindingExtension
    {
        public Report_AverageVoiceDuration()
        { 
            // Keys are written out as literals, not built with nameof, so renaming the class, say
            // to Report_AvgVoiceDuration, would leave this key as it is.
            ResourceKey = "Report_AverageVoiceDuration";
        }
    }

    /// <summary>
    /// Report_AvgRssi
    /// </summary>
    public class Report_AvgRssi : ResourcesBindingExtension
    {
        public Report_AvgRssi()
        { 
            // Each key in this file is distinct; two classes assigning the same literal would
            // carry identical keys under different type names.
            ResourceKey = "Report_AvgRssi";
        }
    }

    /// <summary>
    /// Report_EndTime
    /// </summary>
    public class Report_EndTime : ResourcesBindingExtension
    {
        public Report_EndTime()
        { 
            // Report_EndTime is declared here, while Report_StartTime is declared with the other
            // Report_ classes in ResourcesBindings.Reports.cs; both files share one namespace.
            ResourceKey = "Report_EndTime";
        }
    }

    /// <summary>
    /// Report_EventType
    /// </summary>
    public class Report_EventType : ResourcesBindingExtension
    {
        public Report_EventType()
        { 
            // No other member is declared and the class is not partial, so this constructor is all
            // the class adds to its base.
            ResourceKey = "Report_EventType";
        }
    }
    /// <summary>
    /// Report_GpsLatitude
    /// </summary>
    public class Report_GpsLatitude : ResourcesBindingExtension
    {
        public Report_GpsLatitude()
        { 
            // Changing this literal changes the key for every Report_GpsLatitude instance, since
            // all of them run this same assignment.
            ResourceKey = "Report_GpsLatitude";
        }
    }
    /// <summary>
    /// Report_GpsLongitude
    /// </summary>
    public class Report_GpsLongitude : ResourcesBindingExtension
    {
        public Report_GpsLongitude()
        { 
            ResourceKey = "Report_GpsLongitude";
        }
    }
    /// <summary>
    /// Report_GpsRadius
    /// </summary>
    public class Report_GpsRadius : ResourcesBindingExtension
    {
        public Report_GpsRadius()
        { 
            ResourceKey = "Report_GpsRadius";
        }
    }
    /// <summary>
    /// Report_GroupAlias
    /// </summary>
    public class Report_GroupAlias : ResourcesBindingExtension
    {
        public Report_GroupAlias()
        { 
            // Report_GroupAlias and Report_GroupId differ only in their key literals; the rest of
            // their code is identical.
            ResourceKey = "Report_GroupAlias";
        }
    }
    /// <summary>
    /// Report_GroupId
    /// </summary>
    public class Report_GroupId : ResourcesBindingExtension
    {
        public Report_GroupId()
        { 
            ResourceKey = "Report_GroupId";
        }
    }
    /// <summary>
    /// Report_Id
    /// </summary>
    public class Report_Id : ResourcesBindingExtension
    {
        public Report_Id()
        { 
            ResourceKey = "Report_Id";
        }
    }
    /// <summary>
    /// Report_IsSuccessful
    /// </summary>
    public class Report_IsSuccessful : ResourcesBindingExtension
    {
        public Report_IsSuccessful()
        { 
            ResourceKey = "Report_IsSuccessful";
        }
    }
    /// <summary>
    /// Report_OrigTarget
    /// </summary>
    public class Report_OrigTarget : ResourcesBindingExtension
    {
        public Report_OrigTarget()
        { 
            ResourceKey = "Report_OrigTarget";
        }
    }

    /// <summary>
    /// Report_PartyRelation
    /// </summary>
    public class Report_PartyRelation : ResourcesBindingExtension
    {
        public Report_PartyRelation()
        { 
            ResourceKey = "Report_PartyRelation";
        }
    }
    /// <summary>
    /// Report_PeerAlias
    /// </summary>
    public class Report_PeerAlias : ResourcesBindingExtension
    {
        public Report_PeerAlias()
        { 
            ResourceKey = "Report_PeerAlias";
        }
    }

    /// <summary>
    /// Report_Protocol
    /// </summary>
    public class Report_Protocol : ResourcesBindingExtension
    {
        public Report_Protocol()
        { 
            // Report_Protocol and Report_ProtocolSubType are separate types with separate keys;
            // neither derives from the other, and both derive directly from
            // ResourcesBindingExtension.
            ResourceKey = "Report_Protocol";
        }
    }
    /// <summary>
    /// Report_ProtocolSubType
    /// </summary>
    public class Report_ProtocolSubType : ResourcesBindingExtension
    {
        public Report_ProtocolSubType()
        { 
            ResourceKey = "Report_ProtocolSubType";
        }
    }
    /// <summary>
    /// Report_RcmSource
    /// </summary>
    public class Report_RcmSource : ResourcesBindingExtension
    {
        public Report_RcmSource()
        { 
            ResourceKey = "Report_RcmSource";
        }
    }
    /// <summary>
    /// Report_SiteId
    /// </summary>
    public class Report_SiteId : ResourcesBindingExtension
    {
        public Report_SiteId()
        { 
            ResourceKey = "Report_SiteId";
        }
    }
    /// <summary>
    /// Report_SlotId
    /// </summary>
    public class Report_SlotId : ResourcesBindingExtension
    {
        public Report_SlotId()
        { 
            ResourceKey = "Report_SlotId";
        }
    }
    /// <summary>
    /// Report_SourceAlias
    /// </summary>
    public class Report_SourceAlias : ResourcesBindingExtension
    {
        public Report_SourceAlias()
        { 
            ResourceKey = "Report_SourceAlias";
        }
    }
    /// <summary>
    /// Report_SourceId
    /// </summary>
    public class Report_SourceId : ResourcesBindingExtension
    {
        public Report_SourceId()
        { 
            ResourceKey = "Report_SourceId";
        }
    }
    /// <summary>
    /// Report_SourceDiagEvent
    /// </summary>
    public class Report_SourceDiagEvent : ResourcesBindingExtension
    {
        public Report_SourceDiagEvent()
        { 
            // The source and target variants, Report_SourceDiagEvent and Report_TargetDiagEvent,
            // follow the same pattern and differ only in their key text.
            ResourceKey = "Report_SourceDiagEvent";
        }
    }


    /// <summary>
    /// Report_SystemAlias
    /// </summary>
    public class Report_SystemAlias : ResourcesBindingExtension
    {
        public Report_SystemAlias()
        { 
            // In C#, declaration order inside a namespace has no effect, so new classes can go
            // anywhere in the file without changing behaviour.
            ResourceKey = "Report_SystemAlias";
        }
    }
    /// <summary>
    /// Report_SystemName
    /// </summary>
    public class Report_SystemName : ResourcesBindingExtension
    {
        public Report_SystemName()
        { 
            ResourceKey = "Report_SystemName";
        }
    }


    /// <summary>
    /// Report_TargetAlias
    /// </summary>
    public class Report_TargetAlias : ResourcesBindingExtension
    {
        public Report_TargetAlias()
        { 
            // Another class named Report_TargetAlias in any of the bindings files would not
            // compile, because they all share this namespace and none is partial.
            ResourceKey = "Report_TargetAlias";
        }
    }
    /// <summary>
    /// Report_TargetDiagEvent
    /// </summary>
    public class Report_TargetDiagEvent : ResourcesBindingExtension
    {
        public Report_TargetDiagEvent()
        { 
            ResourceKey = "Report_TargetDiagEvent";
        }
    }
    /// <summary>
    /// Report_TargetId
    /// </summary>
    public class Report_TargetId : ResourcesBindingExtension
    {
        public Report_TargetId()
        { 
            ResourceKey = "Report_TargetId";
        }
    }
    /// <summary>
    /// Report_TimeStamp
    /// </summary>
    public class Report_TimeStamp : ResourcesBindingExtension
    {
        public Report_TimeStamp()
        { 
            ResourceKey = "Report_TimeStamp";
        }
    }
    /// <summary>
    /// Report_TmsMessageText
    /// </summary>
    public class Report_TmsMessageText : ResourcesBindingExtension
    {
        public Report_TmsMessageText()
        {
            // The literal is a compile-time constant, so the key is fixed at build time and is
            // identical for every instance.
            ResourceKey = "Report_TmsMessageText";
        }
    }
    /// <summary>
    /// Report_TotalArsDuration
    /// </summary>
    public class Report_TotalArsDuration : ResourcesBindingExtension
    {
        public Report_TotalArsDuration()
        { 
            ResourceKey = "Report_TotalArsDuration";
        }
    }
    /// <summary>
    /// Report_TotalArsPackages
    /// </summary>
    public class Report_TotalArsPackages : ResourcesBindingExtension
    {
        public Report_TotalArsPackages()
        { 
            // Report_TotalArsPackages mirrors Report_TotalGpsPackages and
            // Report_TotalOtherPackages; each consists of one constructor and one assignment.
            ResourceKey = "Report_TotalArsPackages";
        }
    }
    /// <summary>
    /// Report_TotalDurationPerc
    /// </summary>
    public class Report_TotalDurationPerc : ResourcesBindingExtension
    {
        public Report_TotalDurationPerc()
        { 
            ResourceKey = "Report_TotalDurationPerc";
        }
    }
    /// <summary>
    /// Report_TotalGpsDuration
    /// </summary>
    public class Report_TotalGpsDuration : ResourcesBindingExtension
    {
        public Report_TotalGpsDuration()
        { 
            ResourceKey = "Report_TotalGpsDuration";
        }
    }
    /// <summary>
    /// Report_TotalGpsPackages
    /// </summary>
    public class Report_TotalGpsPackages : ResourcesBindingExtension
    {
        public Report_TotalGpsPackages()
        { 
            ResourceKey = "Report_TotalGpsPackages";
        }
    }
    /// <summary>
    /// Report_TotalOtherPackages
    /// </summary>
    public class Report_TotalOtherPackages : ResourcesBindingExtension
    {
        public Report_TotalOtherPackages()
        { 
            ResourceKey = "Report_TotalOtherPackages";
        }
    
    }
    /// <summary>
    /// Report_TotalPerc
    /// </summary>
    public class Report_TotalPerc : ResourcesBindingExtension
    {
        public Report_TotalPerc()
        { 
            // Report_TotalPerc and Report_TotalDurationPerc are different keys, and choosing the
            // wrong class silently gives the other key, since both compile and construct the same
            // way.
            ResourceKey = "Report_TotalPerc";
        }
    }

    /// <summary>
    /// Report_TotalVoiceCalls
    /// </summary>
    public class Report_TotalVoiceCalls : ResourcesBindingExtension
    {
        public Report_TotalVoiceCalls()
        { 
            ResourceKey = "Report_TotalVoiceCalls";
        }
    }
    /// <summary>
    /// Report_TotalVoiceUsage
    /// </summary>
    public class Report_TotalVoiceUsage : ResourcesBindingExtension
    {
        public Report_TotalVoiceUsage()
        { 
            // This is the last Report_ key in this file; the remaining Report_ classes follow in
            // ResourcesBindings.Reports.cs.
            ResourceKey = "Report_TotalVoiceUsage";
        }
    }
}
