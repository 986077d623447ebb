/// <summary>
/// Содержатся кастомные ресурсы
/// </summary>
namespace GALVETIX.Watch.Objects.Properties.Bindings
{
    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class NotifyChannelNumberChanged : ResourcesBindingExtension
    {
        /// <summary>
        /// Each class here only presets ResourceKey, so markup can use the class name without
        /// writing the key. The key is both the binding path on Resources.Instance and the name
        /// passed to ResourceManager in Value. It must match an existing resource name exactly,
        /// including case.
        /// </summary>
        public NotifyChannelNumberChanged()
            : base()
        {
            // This is set in the constructor, so an explicit ResourceKey attribute in markup,
            // applied after construction, overrides it. A wrong path does not throw: WPF leaves
            // the target without a value, and Value returns null for a name the ResourceManager
            // does not hold.
            this.ResourceKey = "NotifyChannelNumberChanged";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class NotifyChannelNumberChanged_desc : ResourcesBindingExtension
    {
        /// <summary>
        /// Keys ending in _desc are the longer description paired with the key without the suffix.
        /// The two are looked up independently, so either can be missing without affecting the
        /// other.
        /// </summary>
        public NotifyChannelNumberChanged_desc()
            : base()
        {
            this.ResourceKey = "NotifyChannelNumberChanged_desc";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class NotifyIPSiteActive : ResourcesBindingExtension
    {
        /// <summary>
        /// The key is taken verbatim, including the capitals in "IPSite". A key that differs only
        /// in case does not resolve.
        /// </summary>
        public NotifyIPSiteActive()
            : base()
        {
            this.ResourceKey = "NotifyIPSiteActive";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class NotifyIPSiteActive_desc : ResourcesBindingExtension
    {
        public NotifyIPSiteActive_desc()
            : base()
        {
            this.ResourceKey = "NotifyIPSiteActive_desc";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class NotifyIPSiteDown : ResourcesBindingExtension
    {
        /// <summary>
        /// This is the description companion to NotifyIPSiteDown. Renaming the resource means
        /// changing the class's key string, because nothing links the two at compile time.
        /// </summary>
        public NotifyIPSiteDown()
            : base()
        {
            this.ResourceKey = "NotifyIPSiteDown";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class NotifyIPSiteDown_desc : ResourcesBindingExtension
    {
        public NotifyIPSiteDown_desc()
            : base()
        {
            this.ResourceKey = "NotifyIPSiteDown_desc";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class NotifyIPSiteMonitorFailed : ResourcesBindingExtension
    {
        /// <summary>
        /// The class name and key are identical by convention only. Renaming the class alone leaves
        /// the key unchanged, and renaming the key alone breaks the lookup without a compile error.
        /// </summary>
        public NotifyIPSiteMonitorFailed()
            : base()
        {
            this.ResourceKey = "NotifyIPSiteMonitorFailed";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class NotifyIPSiteMonitorFailed_desc : ResourcesBindingExtension
    {
        public NotifyIPSiteMonitorFailed_desc()
            : base()
        {
            this.ResourceKey = "NotifyIPSiteMonitorFailed_desc";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class NotifyIPSiteMonitorStarted : ResourcesBindingExtension
    {
        public NotifyIPSiteMonitorStarted()
            : base()
        {
            this.ResourceKey = "NotifyIPSiteMonitorStarted";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class NotifyIPSiteMonitorStarted_desc : ResourcesBindingExtension
    {
        public NotifyIPSiteMonitorStarted_desc()
            : base()
        {
            this.ResourceKey = "NotifyIPSiteMonitorStarted_desc";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class NotifyPeerConnected : ResourcesBindingExtension
    {
        /// <summary>
        /// This is the peer-connection title. Its companion, NotifyPeerConnected_desc, is bound
        /// separately.
        /// </summary>
        public NotifyPeerConnected()
            : base()
        {
            this.ResourceKey = "NotifyPeerConnected";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class NotifyPeerConnected_desc : ResourcesBindingExtension
    {
        public NotifyPeerConnected_desc()
            : base()
        {
            this.ResourceKey = "NotifyPeerConnected_desc";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class NotifyPeerDisconnected : ResourcesBindingExtension
    {
        public NotifyPeerDisconnected()
            : base()
        {
            this.ResourceKey = "NotifyPeerDisconnected";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class NotifyPeerDisconnected_desc : ResourcesBindingExtension
    {
        public NotifyPeerDisconnected_desc()
            : base()
        {
            this.ResourceKey = "NotifyPeerDisconnected_desc";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class NotifyRepeaterStateChanged : ResourcesBindingExtension
    {
        /// <summary>
        /// The key resolves through the binding on Resources.Instance. The label updates when that
        /// source raises PropertyChanged for this exact name.
        /// </summary>
        public NotifyRepeaterStateChanged()
            : base()
        {
            this.ResourceKey = "NotifyRepeaterStateChanged";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class NotifyRepeaterStateChanged_desc : ResourcesBindingExtension
    {
        public NotifyRepeaterStateChanged_desc()
            : base()
        {
            this.ResourceKey = "NotifyRepeaterStateChanged_desc";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class NotifyTransmitPowerLevelChanged : ResourcesBindingExtension
    {
        /// <summary>
        /// This is the transmit power change title. The power level names themselves use the
        /// separate Enum_TransmitPowerLevelValues_* keys below.
        /// </summary>
        public NotifyTransmitPowerLevelChanged()
            : base()
        {
            this.ResourceKey = "NotifyTransmitPowerLevelChanged";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class NotifyTransmitPowerLevelChanged_desc : ResourcesBindingExtension
    {
        public NotifyTransmitPowerLevelChanged_desc()
            : base()
        {
            this.ResourceKey = "NotifyTransmitPowerLevelChanged_desc";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Notif_ConnectedPeers : ResourcesBindingExtension
    {
        /// <summary>
        /// The Notif_* keys use a shorter prefix than Notify*. The two prefixes are different
        /// resource names and are not interchangeable.
        /// </summary>
        public Notif_ConnectedPeers()
            : base()
        {
            this.ResourceKey = "Notif_ConnectedPeers";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Notif_Disabled : ResourcesBindingExtension
    {
        /// <summary>
        /// Notif_Disabled and Notif_Enabled are separate keys, so each state text can be translated
        /// on its own.
        /// </summary>
        public Notif_Disabled()
            : base()
        {
            this.ResourceKey = "Notif_Disabled";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Notif_DisconnectedPeers : ResourcesBindingExtension
    {
        public Notif_DisconnectedPeers()
            : base()
        {
            this.ResourceKey = "Notif_DisconnectedPeers";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Notif_Enabled : ResourcesBindingExtension
    {
        public Notif_Enabled()
            : base()
        {
            this.ResourceKey = "Notif_Enabled";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Notif_Hardware : ResourcesBindingExtension
    {
        public Notif_Hardware()
            : base()
        {
            this.ResourceKey = "Notif_Hardware";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Notif_Hibernate : ResourcesBindingExtension
    {
        public Notif_Hibernate()
            : base()
        {
            this.ResourceKey = "Notif_Hibernate";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Notif_Knockdown : ResourcesBindingExtension
    {
        public Notif_Knockdown()
            : base()
        {
            this.ResourceKey = "Notif_Knockdown";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Notif_Locked : ResourcesBindingExtension
    {
        public Notif_Locked()
            : base()
        {
            this.ResourceKey = "Notif_Locked";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Notif_Software : ResourcesBindingExtension
    {
        public Notif_Software()
            : base()
        {
            this.ResourceKey = "Notif_Software";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Notif_TPL_High : ResourcesBindingExtension
    {
        /// <summary>
        /// The TPL_High and TPL_Low keys keep their upper-case parts exactly, as used in the
        /// resource name.
        /// </summary>
        public Notif_TPL_High()
            : base()
        {
            this.ResourceKey = "Notif_TPL_High";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Notif_TPL_Low : ResourcesBindingExtension
    {
        public Notif_TPL_Low()
            : base()
        {
            this.ResourceKey = "Notif_TPL_Low";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Notif_Unknown : ResourcesBindingExtension
    {
        public Notif_Unknown()
            : base()
        {
            this.ResourceKey = "Notif_Unknown";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class WatchServerTimeStamp : ResourcesBindingExtension
    {
        /// <summary>
        /// Only the text under this key is bound here. Any time formatting happens elsewhere.
        /// </summary>
        public WatchServerTimeStamp()
            : base()
        {
            this.ResourceKey = "WatchServerTimeStamp";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class AllRadios_text : ResourcesBindingExtension
    {
        /// <summary>
        /// The _text suffix is part of the resource name, not a marker added by this class.
        /// </summary>
        public AllRadios_text()
            : base()
        {
            this.ResourceKey = "AllRadios_text";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Enum_TransmitPowerLevelValues_PWR_LVL_HIGH : ResourcesBindingExtension
    {
        /// <summary>
        /// The key repeats the enum member name PWR_LVL_HIGH with its underscores. Splitting the
        /// name on underscores does not give the type and member cleanly.
        /// </summary>
        public Enum_TransmitPowerLevelValues_PWR_LVL_HIGH()
            : base()
        {
            this.ResourceKey = "Enum_TransmitPowerLevelValues_PWR_LVL_HIGH";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Enum_TransmitPowerLevelValues_PWR_LVL_LOW : ResourcesBindingExtension
    {
        public Enum_TransmitPowerLevelValues_PWR_LVL_LOW()
            : base()
        {
            this.ResourceKey = "Enum_TransmitPowerLevelValues_PWR_LVL_LOW";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Notify_BlackoutBody : ResourcesBindingExtension
    {
        /// <summary>
        /// Body and subject are separate keys (Notify_BlackoutBody, Notify_BlackoutSubj). Changing
        /// one does not affect the other.
        /// </summary>
        public Notify_BlackoutBody()
            : base()
        {
            this.ResourceKey = "Notify_BlackoutBody";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Notify_BlackoutSubj : ResourcesBindingExtension
    {
        public Notify_BlackoutSubj()
            : base()
        {
            this.ResourceKey = "Notify_BlackoutSubj";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Agent_Analog : ResourcesBindingExtension
    {
        /// <summary>
        /// The Agent_* keys keep mixed casing exactly as spelled, such as Agent_firmwareVer and
        /// Agent_serial. The lookup is case-sensitive, so the casing must not be normalised.
        /// </summary>
        public Agent_Analog()
            : base()
        {
            this.ResourceKey = "Agent_Analog";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Agent_ChannelNo : ResourcesBindingExtension
    {
        public Agent_ChannelNo()
            : base()
        {
            this.ResourceKey = "Agent_ChannelNo";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Agent_Digital : ResourcesBindingExtension
    {
        public Agent_Digital()
            : base()
        {
            this.ResourceKey = "Agent_Digital";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Agent_firmwareVer : ResourcesBindingExtension
    {
        public Agent_firmwareVer()
            : base()
        {
            this.ResourceKey = "Agent_firmwareVer";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Agent_IP : ResourcesBindingExtension
    {
        public Agent_IP()
            : base()
        {
            this.ResourceKey = "Agent_IP";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Agent_ModelNumber : ResourcesBindingExtension
    {
        public Agent_ModelNumber()
            : base()
        {
            this.ResourceKey = "Agent_ModelNumber";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Agent_Name : ResourcesBindingExtension
    {
        public Agent_Name()
            : base()
        {
            this.ResourceKey = "Agent_Name";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Agent_ObLink : ResourcesBindingExtension
    {
        public Agent_ObLink()
            : base()
        {
            this.ResourceKey = "Agent_ObLink";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Agent_Port : ResourcesBindingExtension
    {
        public Agent_Port()
            : base()
        {
            this.ResourceKey = "Agent_Port";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Agent_RadioLink : ResourcesBindingExtension
    {
        public Agent_RadioLink()
            : base()
        {
            this.ResourceKey = "Agent_RadioLink";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Agent_RFBand : ResourcesBindingExtension
    {
        public Agent_RFBand()
            : base()
        {
            this.ResourceKey = "Agent_RFBand";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Agent_serial : ResourcesBindingExtension
    {
        public Agent_serial()
            : base()
        {
            this.ResourceKey = "Agent_serial";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Agent_str_connected : ResourcesBindingExtension
    {
        /// <summary>
        /// Agent_str_connected and Agent_str_notConnected form a pair. The code does not enforce
        /// that both exist, and a missing one shows as an empty value.
        /// </summary>
        public Agent_str_connected()
            : base()
        {
            this.ResourceKey = "Agent_str_connected";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Agent_str_notConnected : ResourcesBindingExtension
    {
        public Agent_str_notConnected()
            : base()
        {
            this.ResourceKey = "Agent_str_notConnected";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Agent_type : ResourcesBindingExtension
    {
        public Agent_type()
            : base()
        {
            this.ResourceKey = "Agent_type";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Agent_zone : ResourcesBindingExtension
    {
        public Agent_zone()
            : base()
        {
            this.ResourceKey = "Agent_zone";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Enum_SubscriberType_AllowAll : ResourcesBindingExtension
    {
        /// <summary>
        /// The Enum_SubscriberType_* keys follow Enum_&lt;TypeName&gt;_&lt;MemberName&gt;. A new
        /// member needs both a resource and a class like this to be usable from markup.
        /// </summary>
        public Enum_SubscriberType_AllowAll()
            : base()
        {
            this.ResourceKey = "Enum_SubscriberType_AllowAll";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Enum_SubscriberType_Mask : ResourcesBindingExtension
    {
        public Enum_SubscriberType_Mask()
            : base()
        {
            this.ResourceKey = "Enum_SubscriberType_Mask";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Enum_SubscriberType_Range : ResourcesBindingExtension
    {
        public Enum_SubscriberType_Range()
            : base()
        {
            this.ResourceKey = "Enum_SubscriberType_Range";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Enum_SubscriberType_Single : ResourcesBindingExtension
    {
        public Enum_SubscriberType_Single()
            : base()
        {
            this.ResourceKey = "Enum_SubscriberType_Single";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Enum_DateRangeType_Before : ResourcesBindingExtension
    {
        /// <summary>
        /// The Enum_DateRangeType_* keys follow the same Enum_&lt;TypeName&gt;_&lt;MemberName&gt;
        /// rule, one class per member.
        /// </summary>
        public Enum_DateRangeType_Before()
            : base()
        {
            this.ResourceKey = "Enum_DateRangeType_Before";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Enum_DateRangeType_Between : ResourcesBindingExtension
    {
        public Enum_DateRangeType_Between()
            : base()
        {
            this.ResourceKey = "Enum_DateRangeType_Between";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Enum_DateRangeType_Since : ResourcesBindingExtension
    {
        public Enum_DateRangeType_Since()
            : base()
        {
            this.ResourceKey = "Enum_DateRangeType_Since";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Enum_TimeParamsType_AllTime : ResourcesBindingExtension
    {
        /// <summary>
        /// The Enum_TimeParamsType_* keys are distinct from the Enum_DateRangeType_* keys, even
        /// though both describe time selections.
        /// </summary>
        public Enum_TimeParamsType_AllTime()
            : base()
        {
            this.ResourceKey = "Enum_TimeParamsType_AllTime";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Enum_TimeParamsType_DateRange : ResourcesBindingExtension
    {
        public Enum_TimeParamsType_DateRange()
            : base()
        {
            this.ResourceKey = "Enum_TimeParamsType_DateRange";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Enum_TimeParamsType_DateTimeRange : ResourcesBindingExtension
    {
        public Enum_TimeParamsType_DateTimeRange()
            : base()
        {
            this.ResourceKey = "Enum_TimeParamsType_DateTimeRange";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Time_range : ResourcesBindingExtension
    {
        public Time_range()
            : base()
        {
            this.ResourceKey = "Time_range";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class StringSite : ResourcesBindingExtension
    {
        /// <summary>
        /// The short keys StringSite, StringPeer and StringSlot are resource names in their own
        /// right, not composed from other keys.
        /// </summary>
        public StringSite()
            : base()
        {
            this.ResourceKey = "StringSite";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class StringPeer : ResourcesBindingExtension
    {
        public StringPeer()
            : base()
        {
            this.ResourceKey = "StringPeer";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class StringSlot : ResourcesBindingExtension
    {
        public StringSlot()
            : base()
        {
            this.ResourceKey = "StringSlot";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class License_InvalidLicenseCaption : ResourcesBindingExtension
    {
        /// <summary>
        /// This key provides the caption text only.
        /// </summary>
        public License_InvalidLicenseCaption()
            : base()
        {
            this.ResourceKey = "License_InvalidLicenseCaption";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Enum_WorkHoursType_SameEachDay : ResourcesBindingExtension
    {
        public Enum_WorkHoursType_SameEachDay()
            : base()
        {
            this.ResourceKey = "Enum_WorkHoursType_SameEachDay";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Enum_WorkHoursType_TwentyFourXSeven : ResourcesBindingExtension
    {
        /// <summary>
        /// The member name TwentyFourXSeven is used verbatim as part of the key.
        /// </summary>
        public Enum_WorkHoursType_TwentyFourXSeven()
            : base()
        {
            this.ResourceKey = "Enum_WorkHoursType_TwentyFourXSeven";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Enum_WorkHoursType_VaryByDay : ResourcesBindingExtension
    {
        public Enum_WorkHoursType_VaryByDay()
            : base()
        {
            this.ResourceKey = "Enum_WorkHoursType_VaryByDay";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class WorkHours_Caption : ResourcesBindingExtension
    {
        public WorkHours_Caption()
            : base()
        {
            this.ResourceKey = "WorkHours_Caption";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Enum_RadioLinkType_GPIO : ResourcesBindingExtension
    {
        /// <summary>
        /// The Enum_RadioLinkType_* keys keep GPIO in upper case, as in the resource name.
        /// </summary>
        public Enum_RadioLinkType_GPIO()
            : base()
        {
            this.ResourceKey = "Enum_RadioLinkType_GPIO";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Enum_RadioLinkType_None : ResourcesBindingExtension
    {
        public Enum_RadioLinkType_None()
            : base()
        {
            this.ResourceKey = "Enum_RadioLinkType_None";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Enum_RadioLinkType_OptionBoard : ResourcesBindingExtension
    {
        public Enum_RadioLinkType_OptionBoard()
            : base()
        {
            this.ResourceKey = "Enum_RadioLinkType_OptionBoard";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Enum_RCMCallSources_NaiApplication : ResourcesBindingExtension
    {
        /// <summary>
        /// The Enum_RCMCallSources_* keys repeat the enum type name in its plural form. The key
        /// must use that exact name.
        /// </summary>
        public Enum_RCMCallSources_NaiApplication()
            : base()
        {
            this.ResourceKey = "Enum_RCMCallSources_NaiApplication";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Enum_RCMCallSources_PhonePatch : ResourcesBindingExtension
    {
        public Enum_RCMCallSources_PhonePatch()
            : base()
        {
            this.ResourceKey = "Enum_RCMCallSources_PhonePatch";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Enum_RCMCallSources_Radio : ResourcesBindingExtension
    {
        public Enum_RCMCallSources_Radio()
            : base()
        {
            this.ResourceKey = "Enum_RCMCallSources_Radio";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Enum_RCMCallSources_RemoteSite : ResourcesBindingExtension
    {
        public Enum_RCMCallSources_RemoteSite()
            : base()
        {
            this.ResourceKey = "Enum_RCMCallSources_RemoteSite";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Enum_RCMCallSources_Unknown : ResourcesBindingExtension
    {
        public Enum_RCMCallSources_Unknown()
            : base()
        {
            this.ResourceKey = "Enum_RCMCallSources_Unknown";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Notify_EnterpriseMonitoringActive : ResourcesBindingExtension
    {
        /// <summary>
        /// The Notify_Enterprise* keys come in Active/Down pairs for monitoring and for service.
        /// Each pair member is bound separately.
        /// </summary>
        public Notify_EnterpriseMonitoringActive()
            : base()
        {
            this.ResourceKey = "Notify_EnterpriseMonitoringActive";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Notify_EnterpriseMonitoringDown : ResourcesBindingExtension
    {
        public Notify_EnterpriseMonitoringDown()
            : base()
        {
            this.ResourceKey = "Notify_EnterpriseMonitoringDown";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Notify_EnterpriseServiceActive : ResourcesBindingExtension
    {
        public Notify_EnterpriseServiceActive()
            : base()
        {
            this.ResourceKey = "Notify_EnterpriseServiceActive";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Notify_EnterpriseServiceDown : ResourcesBindingExtension
    {
        public Notify_EnterpriseServiceDown()
            : base()
        {
            this.ResourceKey = "Notify_EnterpriseServiceDown";
        }
    }

    /// <summary>
    /// Расширение разметки WPF, которое используется для привязки ресурсов
    /// </summary>
    public class Agent_RadioConnected : ResourcesBindingExtension
    {
        /// <summary>
        /// Agent_RadioConnected is distinct from Agent_str_connected. The two keys resolve to
        /// separate resource entries.
        /// </summary>
        public Agent_RadioConnected()
            : base()
        {
            this.ResourceKey = "Agent_RadioConnected";
        }
    }
}
