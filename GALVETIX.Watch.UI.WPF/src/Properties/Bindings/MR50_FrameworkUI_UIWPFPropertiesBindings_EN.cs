/*
 * Declares one small subclass of ResourcesBindingExtension per resource key, so that each key can
 * be named by a type of its own instead of by a loose string. Each class has only a public
 * parameterless constructor, which assigns ResourceKey a string literal identical to the class's
 * own name; everything done with that key is left to ResourcesBindingExtension. The classes share
 * no state and never refer to one another, so their order in the file and their grouping by name
 * prefix have no effect at run time. Class names in one namespace must be unique, and each key
 * equals its class name, so no two classes here carry the same key.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings
{
    /// <summary>
    /// The measurement-system classes run from here to the next group, four of them, each key being
    /// Enum_MeasurementSystemsEnum_ followed by a member name: Metric, Nautical, SystemDefault and
    /// US. In each constructor the base class's parameterless constructor runs first, so the
    /// literal assigned in the body replaces whatever ResourceKey held after base initialisation.
    /// </summary>
    public class Enum_MeasurementSystemsEnum_Metric: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_MeasurementSystemsEnum_Metric() { ResourceKey = "Enum_MeasurementSystemsEnum_Metric"; } }
    public class Enum_MeasurementSystemsEnum_Nautical: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_MeasurementSystemsEnum_Nautical() { ResourceKey = "Enum_MeasurementSystemsEnum_Nautical"; } }
    /// <summary>
    /// SystemDefault is a key like any other. Nothing in this class reads the machine's settings;
    /// it only stores the string Enum_MeasurementSystemsEnum_SystemDefault.
    /// </summary>
    public class Enum_MeasurementSystemsEnum_SystemDefault: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_MeasurementSystemsEnum_SystemDefault() { ResourceKey = "Enum_MeasurementSystemsEnum_SystemDefault"; } }
    public class Enum_MeasurementSystemsEnum_US: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_MeasurementSystemsEnum_US() { ResourceKey = "Enum_MeasurementSystemsEnum_US"; } }
    /// <summary>
    /// The peer-type classes run from here to Enum_PeerType_XRC, eight in all. Each splits as
    /// Enum_, then PeerType, then a member name: for example Enum_PeerType_Repeater gives PeerType
    /// and Repeater. To add a member, declare another class of the same one-line shape whose
    /// literal matches its class name exactly.
    /// </summary>
    public class Enum_PeerType_DigitalSatelliteReceiver: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_PeerType_DigitalSatelliteReceiver() { ResourceKey = "Enum_PeerType_DigitalSatelliteReceiver"; } }
    public class Enum_PeerType_DigitalVotingRepeater: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_PeerType_DigitalVotingRepeater() { ResourceKey = "Enum_PeerType_DigitalVotingRepeater"; } }
    public class Enum_PeerType_Enterprise: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_PeerType_Enterprise() { ResourceKey = "Enum_PeerType_Enterprise"; } }
    /// <summary>
    /// The literal keeps the class name's casing character for character. Under C# string equality,
    /// Enum_PeerType_MNIS would be a different string from the Enum_PeerType_Mnis set here, so a
    /// case change to either the class name or the literal breaks the one-to-one match.
    /// </summary>
    public class Enum_PeerType_Mnis: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_PeerType_Mnis() { ResourceKey = "Enum_PeerType_Mnis"; } }
    public class Enum_PeerType_Repeater: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_PeerType_Repeater() { ResourceKey = "Enum_PeerType_Repeater"; } }
    public class Enum_PeerType_Unknown: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_PeerType_Unknown() { ResourceKey = "Enum_PeerType_Unknown"; } }
    public class Enum_PeerType_Watch: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_PeerType_Watch() { ResourceKey = "Enum_PeerType_Watch"; } }
    /// <summary>
    /// The all-capitals XRC is copied into the key as it stands, just as Mnis two lines up keeps
    /// its mixed case.
    /// </summary>
    public class Enum_PeerType_XRC: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_PeerType_XRC() { ResourceKey = "Enum_PeerType_XRC"; } }
    /// <summary>
    /// The miscellaneous keys from here to connectionTime use no Enum_ prefix. C# allows a type
    /// name to start with a lower-case letter, and any reference to these types must use the same
    /// spelling, so txtHostOrIP cannot be written as TxtHostOrIP.
    /// </summary>
    public class txtHostOrIP: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public txtHostOrIP() { ResourceKey = "txtHostOrIP"; } }
    /// <summary>
    /// The key follows no prefix pattern at all. The only rule these classes keep is that the
    /// literal equals the class name, so ResetCmtToSwiftAgent stores exactly that text.
    /// </summary>
    public class ResetCmtToSwiftAgent: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public ResetCmtToSwiftAgent() { ResourceKey = "ResetCmtToSwiftAgent"; } }
    public class txtMessage: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public txtMessage() { ResourceKey = "txtMessage"; } }
    public class txtPeer: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public txtPeer() { ResourceKey = "txtPeer"; } }
    public class radioName: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public radioName() { ResourceKey = "radioName"; } }
    public class txtMaster: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public txtMaster() { ResourceKey = "txtMaster"; } }
    /// <summary>
    /// This key is plain camel case with no txt prefix. The key text has to follow the class name
    /// whatever its style.
    /// </summary>
    public class connectionTime: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public connectionTime() { ResourceKey = "connectionTime"; } }
    /// <summary>
    /// The three CapMaxElementType classes share the Enum_CapMaxElementType_ prefix and differ only
    /// in the trailing member: CapMaxDgw, CapMaxTc and CapMaxVgw. The trailing part repeats the
    /// CapMax word, and the literal carries that repetition unchanged.
    /// </summary>
    public class Enum_CapMaxElementType_CapMaxDgw: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_CapMaxElementType_CapMaxDgw() { ResourceKey = "Enum_CapMaxElementType_CapMaxDgw"; } }
    public class Enum_CapMaxElementType_CapMaxTc: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_CapMaxElementType_CapMaxTc() { ResourceKey = "Enum_CapMaxElementType_CapMaxTc"; } }
    public class Enum_CapMaxElementType_CapMaxVgw: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_CapMaxElementType_CapMaxVgw() { ResourceKey = "Enum_CapMaxElementType_CapMaxVgw"; } }
    /// <summary>
    /// Node is a general name. If another namespace imported by a using directive also declares a
    /// type called Node, an unqualified reference to it becomes ambiguous and must be written with
    /// its full namespace.
    /// </summary>
    public class Node: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Node() { ResourceKey = "Node"; } }
    public class rfSite: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public rfSite() { ResourceKey = "rfSite"; } }
    public class monitoringPort: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public monitoringPort() { ResourceKey = "monitoringPort"; } }
    /// <summary>
    /// This name mixes a lower-case prefix with an underscore before firmware. The literal repeats
    /// that mix exactly, since the key is the class name character for character.
    /// </summary>
    public class roipTooltip_firmware: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public roipTooltip_firmware() { ResourceKey = "roipTooltip_firmware"; } }
    public class txtIo: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public txtIo() { ResourceKey = "txtIo"; } }
    /// <summary>
    /// txtSerialNumber and txtUnlimited keep the txt prefix with no underscore, unlike the txt_im_
    /// and txt_SLA classes further down. Each prefix style is a separate key, and none is rewritten
    /// into another.
    /// </summary>
    public class txtSerialNumber: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public txtSerialNumber() { ResourceKey = "txtSerialNumber"; } }
    public class txtUnlimited: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public txtUnlimited() { ResourceKey = "txtUnlimited"; } }
    /// <summary>
    /// Enum_FilterIMStatuses_SLAAll shares its prefix with Enum_FilterIMStatuses_Deferred, which is
    /// declared much lower in the file. Because the classes are independent, keys with the same
    /// prefix need not sit next to each other.
    /// </summary>
    public class Enum_FilterIMStatuses_SLAAll: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_FilterIMStatuses_SLAAll() { ResourceKey = "Enum_FilterIMStatuses_SLAAll"; } }
    /// <summary>
    /// txtSlaFilterHeader writes Sla in mixed case, while the key above and the txt_SLA classes
    /// below use SLA in capitals. These are different strings and stay as written.
    /// </summary>
    public class txtSlaFilterHeader: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public txtSlaFilterHeader() { ResourceKey = "txtSlaFilterHeader"; } }
    /// <summary>
    /// The key is the class name, including the MapConfigControl_ prefix. This class sets no map
    /// name of its own; it only names the key DefaultMapName.
    /// </summary>
    public class MapConfigControl_DefaultMapName: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public MapConfigControl_DefaultMapName() { ResourceKey = "MapConfigControl_DefaultMapName"; } }
    /// <summary>
    /// The txt_im_ classes start here with three in a row. txt_im_ObjectTreeInfo and
    /// txt_im_OrderbyPriorityAsc use the same prefix further down, and position has no effect.
    /// </summary>
    public class txt_im_Add_Note: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public txt_im_Add_Note() { ResourceKey = "txt_im_Add_Note"; } }
    public class txt_im_Conditions: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public txt_im_Conditions() { ResourceKey = "txt_im_Conditions"; } }
    public class txt_im_history_from: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public txt_im_history_from() { ResourceKey = "txt_im_history_from"; } }
    /// <summary>
    /// The header and message classes for the add-email error form a pair with separate keys.
    /// Changing one key text leaves the other untouched.
    /// </summary>
    public class txt_AddEmail_Error_Header: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public txt_AddEmail_Error_Header() { ResourceKey = "txt_AddEmail_Error_Header"; } }
    public class txt_AddEmail_Error_Message: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public txt_AddEmail_Error_Message() { ResourceKey = "txt_AddEmail_Error_Message"; } }
    /// <summary>
    /// The status-event classes run from here to
    /// Enum_StatusEventTypesEnum_UserCreatedWithAdminRights, seventeen in all. The middle segment
    /// itself ends in Enum, so each key contains Enum twice, once as the leading prefix and once in
    /// StatusEventTypesEnum; the literal keeps both.
    /// </summary>
    public class Enum_StatusEventTypesEnum_BlockedUserTriesToLogin: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_StatusEventTypesEnum_BlockedUserTriesToLogin() { ResourceKey = "Enum_StatusEventTypesEnum_BlockedUserTriesToLogin"; } }
    public class Enum_StatusEventTypesEnum_ChannelsAreBusy: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_StatusEventTypesEnum_ChannelsAreBusy() { ResourceKey = "Enum_StatusEventTypesEnum_ChannelsAreBusy"; } }
    /// <summary>
    /// The member name EstablishedOrLost covers both outcomes in one key. No class here has a
    /// separate key for each outcome.
    /// </summary>
    public class Enum_StatusEventTypesEnum_ConnectionToEquipmentEstablishedOrLost: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_StatusEventTypesEnum_ConnectionToEquipmentEstablishedOrLost() { ResourceKey = "Enum_StatusEventTypesEnum_ConnectionToEquipmentEstablishedOrLost"; } }
    public class Enum_StatusEventTypesEnum_DatabaseWriteQueueOverflow: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_StatusEventTypesEnum_DatabaseWriteQueueOverflow() { ResourceKey = "Enum_StatusEventTypesEnum_DatabaseWriteQueueOverflow"; } }
    public class Enum_StatusEventTypesEnum_DiskSpaceChanged: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_StatusEventTypesEnum_DiskSpaceChanged() { ResourceKey = "Enum_StatusEventTypesEnum_DiskSpaceChanged"; } }
    public class Enum_StatusEventTypesEnum_FreeSpaceInTheDatabaseChanged: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_StatusEventTypesEnum_FreeSpaceInTheDatabaseChanged() { ResourceKey = "Enum_StatusEventTypesEnum_FreeSpaceInTheDatabaseChanged"; } }
    public class Enum_StatusEventTypesEnum_FrequentLossOfConnectionWithTheBase: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_StatusEventTypesEnum_FrequentLossOfConnectionWithTheBase() { ResourceKey = "Enum_StatusEventTypesEnum_FrequentLossOfConnectionWithTheBase"; } }
    /// <summary>
    /// HighCPUUsage is also the trailing member of Enum_DefaultDetectionRuleType_HighCPUUsage and
    /// Enum_IncidentTypeDescription_HighCPUUsage. They are three distinct keys, because the whole
    /// class name, prefix included, is the key.
    /// </summary>
    public class Enum_StatusEventTypesEnum_HighCPUUsage: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_StatusEventTypesEnum_HighCPUUsage() { ResourceKey = "Enum_StatusEventTypesEnum_HighCPUUsage"; } }
    /// <summary>
    /// MemoryUsageChanged is the memory member here, while the detection-rule group uses
    /// HighRAMUsage and the incident-description group uses HighMemoryUsage. The trailing names
    /// differ across groups and are kept as written.
    /// </summary>
    public class Enum_StatusEventTypesEnum_MemoryUsageChanged: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_StatusEventTypesEnum_MemoryUsageChanged() { ResourceKey = "Enum_StatusEventTypesEnum_MemoryUsageChanged"; } }
    public class Enum_StatusEventTypesEnum_InputOutputChanged: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_StatusEventTypesEnum_InputOutputChanged() { ResourceKey = "Enum_StatusEventTypesEnum_InputOutputChanged"; } }
    public class Enum_StatusEventTypesEnum_LoginAttemptLimitExceeded: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_StatusEventTypesEnum_LoginAttemptLimitExceeded() { ResourceKey = "Enum_StatusEventTypesEnum_LoginAttemptLimitExceeded"; } }
    /// <summary>
    /// The trailing member LongtermLossOfConnectionWithTheBase appears again with the
    /// DefaultDetectionRuleType and IncidentTypeDescription prefixes. Each class keeps its own full
    /// key.
    /// </summary>
    public class Enum_StatusEventTypesEnum_LongtermLossOfConnectionWithTheBase: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_StatusEventTypesEnum_LongtermLossOfConnectionWithTheBase() { ResourceKey = "Enum_StatusEventTypesEnum_LongtermLossOfConnectionWithTheBase"; } }
    /// <summary>
    /// The literal is the class name as it stands, RDACEvensHappened. The key text has to stay
    /// identical to the class name, so changing either one alone breaks the match.
    /// </summary>
    public class Enum_StatusEventTypesEnum_RDACEvensHappened: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_StatusEventTypesEnum_RDACEvensHappened() { ResourceKey = "Enum_StatusEventTypesEnum_RDACEvensHappened"; } }
    public class Enum_StatusEventTypesEnum_RDACStateActive: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_StatusEventTypesEnum_RDACStateActive() { ResourceKey = "Enum_StatusEventTypesEnum_RDACStateActive"; } }
    public class Enum_StatusEventTypesEnum_TheStateEquipmentHasChanged: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_StatusEventTypesEnum_TheStateEquipmentHasChanged() { ResourceKey = "Enum_StatusEventTypesEnum_TheStateEquipmentHasChanged"; } }
    public class Enum_StatusEventTypesEnum_TryingToLogInWithWrongPassword: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_StatusEventTypesEnum_TryingToLogInWithWrongPassword() { ResourceKey = "Enum_StatusEventTypesEnum_TryingToLogInWithWrongPassword"; } }
    public class Enum_StatusEventTypesEnum_UserCreatedWithAdminRights: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_StatusEventTypesEnum_UserCreatedWithAdminRights() { ResourceKey = "Enum_StatusEventTypesEnum_UserCreatedWithAdminRights"; } }
    /// <summary>
    /// This is another txt_im_ key, placed after the status-event group. It follows the same rule
    /// of key equal to class name, with no relation to its neighbours.
    /// </summary>
    public class txt_im_ObjectTreeInfo: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public txt_im_ObjectTreeInfo() { ResourceKey = "txt_im_ObjectTreeInfo"; } }
    /// <summary>
    /// The three Filtering_ classes, Peers, Systems and SystemsAndPeers, are separate keys. The
    /// combined one is its own string and is not built from the other two.
    /// </summary>
    public class Filtering_Peers: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Filtering_Peers() { ResourceKey = "Filtering_Peers"; } }
    public class Filtering_Systems: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Filtering_Systems() { ResourceKey = "Filtering_Systems"; } }
    public class Filtering_SystemsAndPeers: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Filtering_SystemsAndPeers() { ResourceKey = "Filtering_SystemsAndPeers"; } }
    /// <summary>
    /// btnCopyToClipboard has no underscore after btn, while btn_confirmNotification_tooltip
    /// further down has one. Both spellings are kept exactly, since each class name doubles as its
    /// key.
    /// </summary>
    public class btnCopyToClipboard: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public btnCopyToClipboard() { ResourceKey = "btnCopyToClipboard"; } }
    /// <summary>
    /// txtNumberOfEvents here and txt_NumberOfEvents further down differ only by one underscore.
    /// They are two classes with two different keys, and referring to one where the other was meant
    /// selects a different key.
    /// </summary>
    public class txtNumberOfEvents: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public txtNumberOfEvents() { ResourceKey = "txtNumberOfEvents"; } }
    /// <summary>
    /// The SLA-state classes run from here for five lines: AtRisk, Breached, Closed, Completed and
    /// Normal, all with the txt_SLA prefix. Each is an independent key with no ordering between
    /// them.
    /// </summary>
    public class txt_SLAAtRisk: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public txt_SLAAtRisk() { ResourceKey = "txt_SLAAtRisk"; } }
    public class txt_SLABreached: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public txt_SLABreached() { ResourceKey = "txt_SLABreached"; } }
    public class txt_SLAClosed: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public txt_SLAClosed() { ResourceKey = "txt_SLAClosed"; } }
    public class txt_SLACompleted: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public txt_SLACompleted() { ResourceKey = "txt_SLACompleted"; } }
    public class txt_SLANormal: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public txt_SLANormal() { ResourceKey = "txt_SLANormal"; } }
    /// <summary>
    /// The three RowType classes, RepeatersConnection, Session and WatchDown, share the
    /// Enum_RowType_ prefix. Each key splits into the type segment RowType and one member name.
    /// </summary>
    public class Enum_RowType_RepeatersConnection: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_RowType_RepeatersConnection() { ResourceKey = "Enum_RowType_RepeatersConnection"; } }
    public class Enum_RowType_Session: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_RowType_Session() { ResourceKey = "Enum_RowType_Session"; } }
    public class Enum_RowType_WatchDown: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_RowType_WatchDown() { ResourceKey = "Enum_RowType_WatchDown"; } }
    /// <summary>
    /// This is the underscore variant of txtNumberOfEvents above, with a key of its own:
    /// txt_NumberOfEvents.
    /// </summary>
    public class txt_NumberOfEvents: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public txt_NumberOfEvents() { ResourceKey = "txt_NumberOfEvents"; } }
    /// <summary>
    /// The NotifyClass classes run from here to Enum_NotifyClass_Voice, seven of them: Location,
    /// OptionBoard, Registration, System, Telemetry, TextMessages and Voice. Each key splits into
    /// the type segment NotifyClass and one of those member names.
    /// </summary>
    public class Enum_NotifyClass_Location: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_NotifyClass_Location() { ResourceKey = "Enum_NotifyClass_Location"; } }
    public class Enum_NotifyClass_OptionBoard: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_NotifyClass_OptionBoard() { ResourceKey = "Enum_NotifyClass_OptionBoard"; } }
    public class Enum_NotifyClass_Registration: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_NotifyClass_Registration() { ResourceKey = "Enum_NotifyClass_Registration"; } }
    /// <summary>
    /// Enum_NotifyClass_System is only a class in this namespace and a key string. Its name shares
    /// a word with the System namespace but has no link to it.
    /// </summary>
    public class Enum_NotifyClass_System: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_NotifyClass_System() { ResourceKey = "Enum_NotifyClass_System"; } }
    public class Enum_NotifyClass_Telemetry: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_NotifyClass_Telemetry() { ResourceKey = "Enum_NotifyClass_Telemetry"; } }
    public class Enum_NotifyClass_TextMessages: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_NotifyClass_TextMessages() { ResourceKey = "Enum_NotifyClass_TextMessages"; } }
    public class Enum_NotifyClass_Voice: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_NotifyClass_Voice() { ResourceKey = "Enum_NotifyClass_Voice"; } }
    /// <summary>
    /// Email_AuthorizeAndCheck is a single key with an Email_ prefix. Like every class here it
    /// carries only the string and performs no authorisation or check itself.
    /// </summary>
    public class Email_AuthorizeAndCheck: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Email_AuthorizeAndCheck() { ResourceKey = "Email_AuthorizeAndCheck"; } }
    /// <summary>
    /// The next three classes are notification keys: a tooltip, a hide-all button and a timer
    /// tooltip. Each mixes txt_ or btn_ prefixes with lower-case parts, copied verbatim into its
    /// key.
    /// </summary>
    public class btn_confirmNotification_tooltip: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public btn_confirmNotification_tooltip() { ResourceKey = "btn_confirmNotification_tooltip"; } }
    public class txt_btn_HideAllNotification: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public txt_btn_HideAllNotification() { ResourceKey = "txt_btn_HideAllNotification"; } }
    public class txt_notificationtimer_tooltip: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public txt_notificationtimer_tooltip() { ResourceKey = "txt_notificationtimer_tooltip"; } }
    /// <summary>
    /// The four DiagMototrboPeersWidget_ classes come in two pairs: ResetSettings and SetSettings,
    /// then SureResetSettings and SureSetSettings. The Sure variants are separate keys, not derived
    /// from the plain ones.
    /// </summary>
    public class DiagMototrboPeersWidget_ResetSettings: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public DiagMototrboPeersWidget_ResetSettings() { ResourceKey = "DiagMototrboPeersWidget_ResetSettings"; } }
    public class DiagMototrboPeersWidget_SetSettings: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public DiagMototrboPeersWidget_SetSettings() { ResourceKey = "DiagMototrboPeersWidget_SetSettings"; } }
    /// <summary>
    /// A Sure key differs from its plain counterpart only by the Sure word inside the name.
    /// Renaming the plain class does not change the Sure class's key.
    /// </summary>
    public class DiagMototrboPeersWidget_SureResetSettings: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public DiagMototrboPeersWidget_SureResetSettings() { ResourceKey = "DiagMototrboPeersWidget_SureResetSettings"; } }
    public class DiagMototrboPeersWidget_SureSetSettings: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public DiagMototrboPeersWidget_SureSetSettings() { ResourceKey = "DiagMototrboPeersWidget_SureSetSettings"; } }
    /// <summary>
    /// The lower-case by in OrderbyPriorityAsc is part of both the class name and the key. Both
    /// must keep it for the two to stay equal.
    /// </summary>
    public class txt_im_OrderbyPriorityAsc: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public txt_im_OrderbyPriorityAsc() { ResourceKey = "txt_im_OrderbyPriorityAsc"; } }
    /// <summary>
    /// The key names a format entry for a time span. This class holds only the key; any formatting
    /// that uses the text happens elsewhere.
    /// </summary>
    public class txtSystemOverviewTimespanFormat: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public txtSystemOverviewTimespanFormat() { ResourceKey = "txtSystemOverviewTimespanFormat"; } }
    /// <summary>
    /// txtAddMap is separate from MapConfigControl_DefaultMapName above; the two share no prefix
    /// and no key.
    /// </summary>
    public class txtAddMap: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public txtAddMap() { ResourceKey = "txtAddMap"; } }
    /// <summary>
    /// The Workflow classes run from here for four lines: Close, Defer, Reject and StartTask. They
    /// have no Enum_ prefix, so each key is just Workflow plus the action name.
    /// </summary>
    public class WorkflowClose: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public WorkflowClose() { ResourceKey = "WorkflowClose"; } }
    public class WorkflowDefer: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public WorkflowDefer() { ResourceKey = "WorkflowDefer"; } }
    public class WorkflowReject: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public WorkflowReject() { ResourceKey = "WorkflowReject"; } }
    public class WorkflowStartTask: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public WorkflowStartTask() { ResourceKey = "WorkflowStartTask"; } }
    /// <summary>
    /// This is the second Enum_FilterIMStatuses_ class, placed well below
    /// Enum_FilterIMStatuses_SLAAll. Position has no effect; only the equality of key and class
    /// name matters.
    /// </summary>
    public class Enum_FilterIMStatuses_Deferred: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_FilterIMStatuses_Deferred() { ResourceKey = "Enum_FilterIMStatuses_Deferred"; } }
    /// <summary>
    /// The detection-rule classes run from here to
    /// Enum_DefaultDetectionRuleType_UserCreatedWithAdminRights, eighteen in all, each with the
    /// Enum_DefaultDetectionRuleType_ prefix. Several trailing members, such as HighCPUUsage and
    /// UserCreatedWithAdminRights, also occur under other prefixes, and these stay separate keys.
    /// </summary>
    public class Enum_DefaultDetectionRuleType_BlockedUserLogin: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_DefaultDetectionRuleType_BlockedUserLogin() { ResourceKey = "Enum_DefaultDetectionRuleType_BlockedUserLogin"; } }
    public class Enum_DefaultDetectionRuleType_ConnectionLost: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_DefaultDetectionRuleType_ConnectionLost() { ResourceKey = "Enum_DefaultDetectionRuleType_ConnectionLost"; } }
    public class Enum_DefaultDetectionRuleType_ConnectionToDatabaseFailed: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_DefaultDetectionRuleType_ConnectionToDatabaseFailed() { ResourceKey = "Enum_DefaultDetectionRuleType_ConnectionToDatabaseFailed"; } }
    public class Enum_DefaultDetectionRuleType_ConnectionToDatabaseServerIsNotStable: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_DefaultDetectionRuleType_ConnectionToDatabaseServerIsNotStable() { ResourceKey = "Enum_DefaultDetectionRuleType_ConnectionToDatabaseServerIsNotStable"; } }
    /// <summary>
    /// DatabaseAlmostFull and DatabaseFull on the next line are two distinct keys. One name
    /// containing the other as a substring does not link their key strings.
    /// </summary>
    public class Enum_DefaultDetectionRuleType_DatabaseAlmostFull: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_DefaultDetectionRuleType_DatabaseAlmostFull() { ResourceKey = "Enum_DefaultDetectionRuleType_DatabaseAlmostFull"; } }
    public class Enum_DefaultDetectionRuleType_DatabaseFull: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_DefaultDetectionRuleType_DatabaseFull() { ResourceKey = "Enum_DefaultDetectionRuleType_DatabaseFull"; } }
    public class Enum_DefaultDetectionRuleType_DiskAlmostFull: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_DefaultDetectionRuleType_DiskAlmostFull() { ResourceKey = "Enum_DefaultDetectionRuleType_DiskAlmostFull"; } }
    public class Enum_DefaultDetectionRuleType_FailedLoginAttempt: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_DefaultDetectionRuleType_FailedLoginAttempt() { ResourceKey = "Enum_DefaultDetectionRuleType_FailedLoginAttempt"; } }
    public class Enum_DefaultDetectionRuleType_HighCPUUsage: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_DefaultDetectionRuleType_HighCPUUsage() { ResourceKey = "Enum_DefaultDetectionRuleType_HighCPUUsage"; } }
    public class Enum_DefaultDetectionRuleType_HighRAMUsage: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_DefaultDetectionRuleType_HighRAMUsage() { ResourceKey = "Enum_DefaultDetectionRuleType_HighRAMUsage"; } }
    public class Enum_DefaultDetectionRuleType_ImproveConnectionToRadioSystems: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_DefaultDetectionRuleType_ImproveConnectionToRadioSystems() { ResourceKey = "Enum_DefaultDetectionRuleType_ImproveConnectionToRadioSystems"; } }
    public class Enum_DefaultDetectionRuleType_LongtermLossOfConnectionWithTheBase: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_DefaultDetectionRuleType_LongtermLossOfConnectionWithTheBase() { ResourceKey = "Enum_DefaultDetectionRuleType_LongtermLossOfConnectionWithTheBase"; } }
    public class Enum_DefaultDetectionRuleType_MultipleLoginsBlocked: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_DefaultDetectionRuleType_MultipleLoginsBlocked() { ResourceKey = "Enum_DefaultDetectionRuleType_MultipleLoginsBlocked"; } }
    public class Enum_DefaultDetectionRuleType_NotStableConnectionToRadioSystems: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_DefaultDetectionRuleType_NotStableConnectionToRadioSystems() { ResourceKey = "Enum_DefaultDetectionRuleType_NotStableConnectionToRadioSystems"; } }
    /// <summary>
    /// The three RDAC classes here, ACLongFailure, EquipmentWorksUnstable and HardwareFailure, keep
    /// the capitalised RDAC exactly as in their class names, and the literal copies each one.
    /// </summary>
    public class Enum_DefaultDetectionRuleType_RDACACLongFailure: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_DefaultDetectionRuleType_RDACACLongFailure() { ResourceKey = "Enum_DefaultDetectionRuleType_RDACACLongFailure"; } }
    public class Enum_DefaultDetectionRuleType_RDACEquipmentWorksUnstable: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_DefaultDetectionRuleType_RDACEquipmentWorksUnstable() { ResourceKey = "Enum_DefaultDetectionRuleType_RDACEquipmentWorksUnstable"; } }
    public class Enum_DefaultDetectionRuleType_RDACHardwareFailure: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_DefaultDetectionRuleType_RDACHardwareFailure() { ResourceKey = "Enum_DefaultDetectionRuleType_RDACHardwareFailure"; } }
    public class Enum_DefaultDetectionRuleType_UserCreatedWithAdminRights: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_DefaultDetectionRuleType_UserCreatedWithAdminRights() { ResourceKey = "Enum_DefaultDetectionRuleType_UserCreatedWithAdminRights"; } }
    /// <summary>
    /// The incident-description classes run from here to
    /// Enum_IncidentTypeDescription_UserCreatedWithAdminRights, twenty in all. Each key is
    /// Enum_IncidentTypeDescription_ plus a member name, and the first five trailing names match
    /// the Enum_IncidentType_ classes at the end of the file.
    /// </summary>
    public class Enum_IncidentTypeDescription_BlockedUserTriesToLogin: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_IncidentTypeDescription_BlockedUserTriesToLogin() { ResourceKey = "Enum_IncidentTypeDescription_BlockedUserTriesToLogin"; } }
    public class Enum_IncidentTypeDescription_ChannelsAreBusy: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_IncidentTypeDescription_ChannelsAreBusy() { ResourceKey = "Enum_IncidentTypeDescription_ChannelsAreBusy"; } }
    public class Enum_IncidentTypeDescription_ConnectionToEquipmentEstablishedOrLost: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_IncidentTypeDescription_ConnectionToEquipmentEstablishedOrLost() { ResourceKey = "Enum_IncidentTypeDescription_ConnectionToEquipmentEstablishedOrLost"; } }
    public class Enum_IncidentTypeDescription_DatabaseWriteQueueOverflow: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_IncidentTypeDescription_DatabaseWriteQueueOverflow() { ResourceKey = "Enum_IncidentTypeDescription_DatabaseWriteQueueOverflow"; } }
    /// <summary>
    /// DiskSpaceIsRunningout keeps its casing in the key. The matching
    /// Enum_IncidentType_DiskSpaceIsRunningout at the end of the file repeats the same trailing
    /// text under a shorter prefix.
    /// </summary>
    public class Enum_IncidentTypeDescription_DiskSpaceIsRunningout: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_IncidentTypeDescription_DiskSpaceIsRunningout() { ResourceKey = "Enum_IncidentTypeDescription_DiskSpaceIsRunningout"; } }
    public class Enum_IncidentTypeDescription_EquipmentDisconnectLongTime: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_IncidentTypeDescription_EquipmentDisconnectLongTime() { ResourceKey = "Enum_IncidentTypeDescription_EquipmentDisconnectLongTime"; } }
    /// <summary>
    /// HasRunout and IsRunningout on the next line are two distinct keys that share the
    /// FreeSpaceInTheDatabase stem. Each class keeps its own literal.
    /// </summary>
    public class Enum_IncidentTypeDescription_FreeSpaceInTheDatabaseHasRunout: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_IncidentTypeDescription_FreeSpaceInTheDatabaseHasRunout() { ResourceKey = "Enum_IncidentTypeDescription_FreeSpaceInTheDatabaseHasRunout"; } }
    public class Enum_IncidentTypeDescription_FreeSpaceInTheDatabaseIsRunningout: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_IncidentTypeDescription_FreeSpaceInTheDatabaseIsRunningout() { ResourceKey = "Enum_IncidentTypeDescription_FreeSpaceInTheDatabaseIsRunningout"; } }
    public class Enum_IncidentTypeDescription_FrequentLossOfConnectionWithTheBase: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_IncidentTypeDescription_FrequentLossOfConnectionWithTheBase() { ResourceKey = "Enum_IncidentTypeDescription_FrequentLossOfConnectionWithTheBase"; } }
    public class Enum_IncidentTypeDescription_HighCPUUsage: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_IncidentTypeDescription_HighCPUUsage() { ResourceKey = "Enum_IncidentTypeDescription_HighCPUUsage"; } }
    public class Enum_IncidentTypeDescription_HighMemoryUsage: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_IncidentTypeDescription_HighMemoryUsage() { ResourceKey = "Enum_IncidentTypeDescription_HighMemoryUsage"; } }
    public class Enum_IncidentTypeDescription_LoginAttemptLimitExceeded: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_IncidentTypeDescription_LoginAttemptLimitExceeded() { ResourceKey = "Enum_IncidentTypeDescription_LoginAttemptLimitExceeded"; } }
    public class Enum_IncidentTypeDescription_LongtermLossOfConnectionWithTheBase: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_IncidentTypeDescription_LongtermLossOfConnectionWithTheBase() { ResourceKey = "Enum_IncidentTypeDescription_LongtermLossOfConnectionWithTheBase"; } }
    public class Enum_IncidentTypeDescription_RDACHardwareFailure: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_IncidentTypeDescription_RDACHardwareFailure() { ResourceKey = "Enum_IncidentTypeDescription_RDACHardwareFailure"; } }
    public class Enum_IncidentTypeDescription_RDACSelectedEventsHappened: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_IncidentTypeDescription_RDACSelectedEventsHappened() { ResourceKey = "Enum_IncidentTypeDescription_RDACSelectedEventsHappened"; } }
    public class Enum_IncidentTypeDescription_RDACStateActive: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_IncidentTypeDescription_RDACStateActive() { ResourceKey = "Enum_IncidentTypeDescription_RDACStateActive"; } }
    public class Enum_IncidentTypeDescription_StateOfEquipmentChanged: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_IncidentTypeDescription_StateOfEquipmentChanged() { ResourceKey = "Enum_IncidentTypeDescription_StateOfEquipmentChanged"; } }
    /// <summary>
    /// The trailing member SwiftAgentInputOutputChanged differs from InputOutputChanged in the
    /// status-event group. The two keys are unrelated strings even though the names overlap.
    /// </summary>
    public class Enum_IncidentTypeDescription_SwiftAgentInputOutputChanged: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_IncidentTypeDescription_SwiftAgentInputOutputChanged() { ResourceKey = "Enum_IncidentTypeDescription_SwiftAgentInputOutputChanged"; } }
    public class Enum_IncidentTypeDescription_TryingToLogInWithWrongPassword: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_IncidentTypeDescription_TryingToLogInWithWrongPassword() { ResourceKey = "Enum_IncidentTypeDescription_TryingToLogInWithWrongPassword"; } }
    public class Enum_IncidentTypeDescription_UserCreatedWithAdminRights: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_IncidentTypeDescription_UserCreatedWithAdminRights() { ResourceKey = "Enum_IncidentTypeDescription_UserCreatedWithAdminRights"; } }
    /// <summary>
    /// The incident-type classes run from here to the end of the namespace, five in all. Each pairs
    /// by trailing member name with an Enum_IncidentTypeDescription_ class above, but the pairs
    /// hold separate keys, so editing one does not change the other.
    /// </summary>
    public class Enum_IncidentType_BlockedUserTriesToLogin: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_IncidentType_BlockedUserTriesToLogin() { ResourceKey = "Enum_IncidentType_BlockedUserTriesToLogin"; } }
    public class Enum_IncidentType_ChannelsAreBusy: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_IncidentType_ChannelsAreBusy() { ResourceKey = "Enum_IncidentType_ChannelsAreBusy"; } }
    public class Enum_IncidentType_ConnectionToEquipmentEstablishedOrLost: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_IncidentType_ConnectionToEquipmentEstablishedOrLost() { ResourceKey = "Enum_IncidentType_ConnectionToEquipmentEstablishedOrLost"; } }
    public class Enum_IncidentType_DatabaseWriteQueueOverflow: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_IncidentType_DatabaseWriteQueueOverflow() { ResourceKey = "Enum_IncidentType_DatabaseWriteQueueOverflow"; } }
    /// <summary>
    /// This is the last class in the namespace. It follows the same shape as the rest: a
    /// parameterless constructor assigning a literal equal to the class name.
    /// </summary>
    public class Enum_IncidentType_DiskSpaceIsRunningout: GALVETIX.Watch.UI.WPF.Properties.Bindings.ResourcesBindingExtension { public Enum_IncidentType_DiskSpaceIsRunningout() { ResourceKey = "Enum_IncidentType_DiskSpaceIsRunningout"; } }
}
