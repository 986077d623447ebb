/*
 * Defines many ResourcesBindingExtension subclasses, one for each resource key string. Each class
 * has only a parameterless constructor. That constructor assigns a string literal to the inherited
 * ResourceKey property, and in every class the literal is exactly the class name. The classes
 * share no state, add no fields or methods, and can be created in any order and any number of
 * times. Anything beyond storing the key comes from ResourcesBindingExtension itself.
 */
using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace GALVETIX.Watch.UI.WPF.Properties.Bindings
{
    /// <summary>
    /// Each class below has the same shape: a public, non-sealed type deriving from
    /// ResourcesBindingExtension, whose only member is a parameterless constructor. Because the
    /// constructor takes no arguments, an instance can be made from the type alone, and the key
    /// comes with the type.
    /// </summary>
    public class Enum_IncidentType_EquipmentDisconnectLongTime : ResourcesBindingExtension
    {
        /// <summary>
        /// C# runs the ResourcesBindingExtension constructor before this body. Whatever that base
        /// constructor leaves in ResourceKey is therefore replaced here, so each instance leaves
        /// construction holding this class's key.
        /// </summary>
        public Enum_IncidentType_EquipmentDisconnectLongTime() {
            // The key is a string literal copied from the class name, not computed from it.
            // Renaming the class leaves this text unchanged, so a rename must edit both places by
            // hand to keep the name and the key equal, as every class in this namespace does.
            this.ResourceKey = "Enum_IncidentType_EquipmentDisconnectLongTime"; } }

    /// <summary>
    /// This key and the next differ only in their last segment, HasRunout versus IsRunningout. Each
    /// is a separate literal in a separate class, so each instance hands over only its own string.
    /// </summary>
    public class Enum_IncidentType_FreeSpaceInTheDatabaseHasRunout : ResourcesBindingExtension
    {
        public Enum_IncidentType_FreeSpaceInTheDatabaseHasRunout() {
            this.ResourceKey = "Enum_IncidentType_FreeSpaceInTheDatabaseHasRunout"; } }

    public class Enum_IncidentType_FreeSpaceInTheDatabaseIsRunningout : ResourcesBindingExtension
    {
        public Enum_IncidentType_FreeSpaceInTheDatabaseIsRunningout() {
            this.ResourceKey = "Enum_IncidentType_FreeSpaceInTheDatabaseIsRunningout"; } }

    /// <summary>
    /// Keys in the Enum_IncidentType group have the form Enum_, then IncidentType, then a member
    /// word, joined by underscores. For this class that gives
    /// Enum_IncidentType_FrequentLossOfConnectionWithTheBase, the same text as the class name.
    /// </summary>
    public class Enum_IncidentType_FrequentLossOfConnectionWithTheBase : ResourcesBindingExtension
    {
        public Enum_IncidentType_FrequentLossOfConnectionWithTheBase() {
            this.ResourceKey = "Enum_IncidentType_FrequentLossOfConnectionWithTheBase"; } }

    /// <summary>
    /// Acronyms keep their capitals inside the key, so the literal is
    /// Enum_IncidentType_HighCPUUsage. String equality in C# is ordinal by default, so a spelling
    /// such as HighCpuUsage would not equal this literal.
    /// </summary>
    public class Enum_IncidentType_HighCPUUsage : ResourcesBindingExtension
    {
        public Enum_IncidentType_HighCPUUsage() {
            this.ResourceKey = "Enum_IncidentType_HighCPUUsage"; } }

    public class Enum_IncidentType_HighMemoryUsage : ResourcesBindingExtension
    {
        public Enum_IncidentType_HighMemoryUsage() {
            this.ResourceKey = "Enum_IncidentType_HighMemoryUsage"; } }

    public class Enum_IncidentType_LoginAttemptLimitExceeded : ResourcesBindingExtension
    {
        public Enum_IncidentType_LoginAttemptLimitExceeded() {
            this.ResourceKey = "Enum_IncidentType_LoginAttemptLimitExceeded"; } }

    public class Enum_IncidentType_LongtermLossOfConnectionWithTheBase : ResourcesBindingExtension
    {
        public Enum_IncidentType_LongtermLossOfConnectionWithTheBase() {
            this.ResourceKey = "Enum_IncidentType_LongtermLossOfConnectionWithTheBase"; } }

    /// <summary>
    /// The three RDAC classes share the Enum_IncidentType prefix with the rest of this group. The
    /// acronym sits directly before the member word, as in Enum_IncidentType_RDACStateActive.
    /// </summary>
    public class Enum_IncidentType_RDACHardwareFailure : ResourcesBindingExtension
    {
        public Enum_IncidentType_RDACHardwareFailure() {
            this.ResourceKey = "Enum_IncidentType_RDACHardwareFailure"; } }

    public class Enum_IncidentType_RDACSelectedEventsHappened : ResourcesBindingExtension
    {
        public Enum_IncidentType_RDACSelectedEventsHappened() {
            this.ResourceKey = "Enum_IncidentType_RDACSelectedEventsHappened"; } }

    public class Enum_IncidentType_RDACStateActive : ResourcesBindingExtension
    {
        public Enum_IncidentType_RDACStateActive() {
            this.ResourceKey = "Enum_IncidentType_RDACStateActive"; } }

    public class Enum_IncidentType_StateOfEquipmentChanged : ResourcesBindingExtension
    {
        public Enum_IncidentType_StateOfEquipmentChanged() {
            this.ResourceKey = "Enum_IncidentType_StateOfEquipmentChanged"; } }

    public class Enum_IncidentType_SwiftAgentInputOutputChanged : ResourcesBindingExtension
    {
        public Enum_IncidentType_SwiftAgentInputOutputChanged() {
            this.ResourceKey = "Enum_IncidentType_SwiftAgentInputOutputChanged"; } }

    public class Enum_IncidentType_TryingToLogInWithWrongPassword : ResourcesBindingExtension
    {
        public Enum_IncidentType_TryingToLogInWithWrongPassword() {
            this.ResourceKey = "Enum_IncidentType_TryingToLogInWithWrongPassword"; } }

    public class Enum_IncidentType_UserCreatedWithAdminRights : ResourcesBindingExtension
    {
        public Enum_IncidentType_UserCreatedWithAdminRights() {
            this.ResourceKey = "Enum_IncidentType_UserCreatedWithAdminRights"; } }

    /// <summary>
    /// Not every key uses the Enum_ scheme: this one starts with txt and has no underscore
    /// separators. The same rule still holds, and the literal txtPeriodOfEmergenceFormat equals the
    /// class name.
    /// </summary>
    public class txtPeriodOfEmergenceFormat : ResourcesBindingExtension
    {
        public txtPeriodOfEmergenceFormat() {
            this.ResourceKey = "txtPeriodOfEmergenceFormat"; } }

    /// <summary>
    /// The middle segment here itself ends in Enum, so the key contains Enum twice:
    /// Enum_ReportFrequencyUsageStatusEnum_Activity. The constructor stores it word for word, and
    /// nothing strips or rewrites any part of the string.
    /// </summary>
    public class Enum_ReportFrequencyUsageStatusEnum_Activity : ResourcesBindingExtension
    {
        public Enum_ReportFrequencyUsageStatusEnum_Activity() {
            this.ResourceKey = "Enum_ReportFrequencyUsageStatusEnum_Activity"; } }

    public class Enum_ReportFrequencyUsageStatusEnum_Connection : ResourcesBindingExtension
    {
        public Enum_ReportFrequencyUsageStatusEnum_Connection() {
            this.ResourceKey = "Enum_ReportFrequencyUsageStatusEnum_Connection"; } }

    public class txtChooseNotifyProfile : ResourcesBindingExtension
    {
        public txtChooseNotifyProfile() {
            this.ResourceKey = "txtChooseNotifyProfile"; } }

    /// <summary>
    /// Type names such as txtTenant start with a lowercase letter because the name spells the key
    /// exactly and the key starts lowercase. Changing the casing of only one of them would break
    /// their equality.
    /// </summary>
    public class txtTenant : ResourcesBindingExtension
    {
        public txtTenant() {
            this.ResourceKey = "txtTenant"; } }

    /// <summary>
    /// The OAuthProviders keys follow the three-part form, giving Enum_OAuthProviders_Gmail and
    /// Enum_OAuthProviders_Office365. Digits inside the last segment are kept as ordinary
    /// characters.
    /// </summary>
    public class Enum_OAuthProviders_Gmail : ResourcesBindingExtension
    {
        public Enum_OAuthProviders_Gmail() {
            this.ResourceKey = "Enum_OAuthProviders_Gmail"; } }

    public class Enum_OAuthProviders_Office365 : ResourcesBindingExtension
    {
        public Enum_OAuthProviders_Office365() {
            this.ResourceKey = "Enum_OAuthProviders_Office365"; } }

    /// <summary>
    /// Pop3AuthType and SmtpAuthType both have Anonymous, Login, NTLM and OAuth2 members. The
    /// middle segment keeps them apart, as in Enum_Pop3AuthType_Login versus
    /// Enum_SmtpAuthType_Login, so neither the class names nor the keys collide.
    /// </summary>
    public class Enum_Pop3AuthType_Anonymous : ResourcesBindingExtension
    {
        public Enum_Pop3AuthType_Anonymous() {
            this.ResourceKey = "Enum_Pop3AuthType_Anonymous"; } }

    public class Enum_Pop3AuthType_Login : ResourcesBindingExtension
    {
        public Enum_Pop3AuthType_Login() {
            this.ResourceKey = "Enum_Pop3AuthType_Login"; } }

    public class Enum_Pop3AuthType_NTLM : ResourcesBindingExtension
    {
        public Enum_Pop3AuthType_NTLM() {
            this.ResourceKey = "Enum_Pop3AuthType_NTLM"; } }

    public class Enum_Pop3AuthType_OAuth2 : ResourcesBindingExtension
    {
        public Enum_Pop3AuthType_OAuth2() {
            this.ResourceKey = "Enum_Pop3AuthType_OAuth2"; } }

    /// <summary>
    /// Eight SmtpAuthType classes follow, four more than the Pop3AuthType set. Auto, ClearText,
    /// CramMd5 and Plain have no Pop3AuthType counterpart in this namespace.
    /// </summary>
    public class Enum_SmtpAuthType_Anonymous : ResourcesBindingExtension
    {
        public Enum_SmtpAuthType_Anonymous() {
            this.ResourceKey = "Enum_SmtpAuthType_Anonymous"; } }

    public class Enum_SmtpAuthType_Auto : ResourcesBindingExtension
    {
        public Enum_SmtpAuthType_Auto() {
            this.ResourceKey = "Enum_SmtpAuthType_Auto"; } }

    public class Enum_SmtpAuthType_ClearText : ResourcesBindingExtension
    {
        public Enum_SmtpAuthType_ClearText() {
            this.ResourceKey = "Enum_SmtpAuthType_ClearText"; } }

    public class Enum_SmtpAuthType_CramMd5 : ResourcesBindingExtension
    {
        public Enum_SmtpAuthType_CramMd5() {
            this.ResourceKey = "Enum_SmtpAuthType_CramMd5"; } }

    public class Enum_SmtpAuthType_Login : ResourcesBindingExtension
    {
        public Enum_SmtpAuthType_Login() {
            this.ResourceKey = "Enum_SmtpAuthType_Login"; } }

    public class Enum_SmtpAuthType_NTLM : ResourcesBindingExtension
    {
        public Enum_SmtpAuthType_NTLM() {
            this.ResourceKey = "Enum_SmtpAuthType_NTLM"; } }

    public class Enum_SmtpAuthType_OAuth2 : ResourcesBindingExtension
    {
        public Enum_SmtpAuthType_OAuth2() {
            this.ResourceKey = "Enum_SmtpAuthType_OAuth2"; } }

    public class Enum_SmtpAuthType_Plain : ResourcesBindingExtension
    {
        public Enum_SmtpAuthType_Plain() {
            this.ResourceKey = "Enum_SmtpAuthType_Plain"; } }

    /// <summary>
    /// The SmtpEncrypt keys come in three classes: Explicit, Implicit and None. Each instance
    /// stores only its own literal, so there is no shared table to update when one is added or
    /// removed.
    /// </summary>
    public class Enum_SmtpEncrypt_Explicit : ResourcesBindingExtension
    {
        public Enum_SmtpEncrypt_Explicit() {
            this.ResourceKey = "Enum_SmtpEncrypt_Explicit"; } }

    public class Enum_SmtpEncrypt_Implicit : ResourcesBindingExtension
    {
        public Enum_SmtpEncrypt_Implicit() {
            this.ResourceKey = "Enum_SmtpEncrypt_Implicit"; } }

    public class Enum_SmtpEncrypt_None : ResourcesBindingExtension
    {
        public Enum_SmtpEncrypt_None() {
            this.ResourceKey = "Enum_SmtpEncrypt_None"; } }

    public class txtCalls : ResourcesBindingExtension
    {
        public txtCalls() {
            this.ResourceKey = "txtCalls"; } }

    public class txtStates : ResourcesBindingExtension
    {
        public txtStates() {
            this.ResourceKey = "txtStates"; } }

    /// <summary>
    /// Email_AuthProvider is a single key with one underscore. It is separate from the
    /// Enum_OAuthProviders keys above even though their words overlap, because only the exact text
    /// of a key counts.
    /// </summary>
    public class Email_AuthProvider : ResourcesBindingExtension
    {
        public Email_AuthProvider() {
            this.ResourceKey = "Email_AuthProvider"; } }

    /// <summary>
    /// Lowercase segments such as im stay lowercase inside the literal txt_im_Commented. The key
    /// mixes casing exactly as the class name does, letter for letter.
    /// </summary>
    public class txt_im_Commented : ResourcesBindingExtension
    {
        public txt_im_Commented() {
            this.ResourceKey = "txt_im_Commented"; } }

    public class txtCommandPort : ResourcesBindingExtension
    {
        public txtCommandPort() {
            this.ResourceKey = "txtCommandPort"; } }

    public class txtOnlyHealthConnection : ResourcesBindingExtension
    {
        public txtOnlyHealthConnection() {
            this.ResourceKey = "txtOnlyHealthConnection"; } }

    /// <summary>
    /// txtRssiLevelFrom and txtRssiLevelTo are two separate keys. Each class stores only one of
    /// them, so code that needs both strings must create both types.
    /// </summary>
    public class txtRssiLevelFrom : ResourcesBindingExtension
    {
        public txtRssiLevelFrom() {
            this.ResourceKey = "txtRssiLevelFrom"; } }

    public class txtRssiLevelTo : ResourcesBindingExtension
    {
        public txtRssiLevelTo() {
            this.ResourceKey = "txtRssiLevelTo"; } }

    /// <summary>
    /// The Topology_Tooltip keys use two underscore-separated prefixes before the final word, as in
    /// Topology_Tooltip_OriginalScale. These prefixes are ordinary text and have no meaning to this
    /// constructor.
    /// </summary>
    public class Topology_Tooltip_CenterWatchServer : ResourcesBindingExtension
    {
        public Topology_Tooltip_CenterWatchServer() {
            this.ResourceKey = "Topology_Tooltip_CenterWatchServer"; } }

    public class Topology_Tooltip_OriginalScale : ResourcesBindingExtension
    {
        public Topology_Tooltip_OriginalScale() {
            this.ResourceKey = "Topology_Tooltip_OriginalScale"; } }

    public class txt_im_history_emptyRecipients : ResourcesBindingExtension
    {
        public txt_im_history_emptyRecipients() {
            this.ResourceKey = "txt_im_history_emptyRecipients"; } }

    public class txtHealthDisabled : ResourcesBindingExtension
    {
        public txtHealthDisabled() {
            this.ResourceKey = "txtHealthDisabled"; } }

    public class txtHealthStatus : ResourcesBindingExtension
    {
        public txtHealthStatus() {
            this.ResourceKey = "txtHealthStatus"; } }

    /// <summary>
    /// Despite its name, the key SlotNameWithDots contains no dot characters. Every key here is
    /// limited to letters, digits and underscores, because it must also be a valid C# class name.
    /// </summary>
    public class SlotNameWithDots : ResourcesBindingExtension
    {
        public SlotNameWithDots() {
            this.ResourceKey = "SlotNameWithDots"; } }

    /// <summary>
    /// Enum_NotifyClass_RCM has an all-uppercase last segment. The three-part scheme imposes no
    /// casing on the member word, and the constructor does not normalize it.
    /// </summary>
    public class Enum_NotifyClass_RCM : ResourcesBindingExtension
    {
        public Enum_NotifyClass_RCM() {
            this.ResourceKey = "Enum_NotifyClass_RCM"; } }

    public class txt_error_SystemOverview_timefilter : ResourcesBindingExtension
    {
        public txt_error_SystemOverview_timefilter() {
            this.ResourceKey = "txt_error_SystemOverview_timefilter"; } }

    public class txtTooltipPulseGraphCaption : ResourcesBindingExtension
    {
        public txtTooltipPulseGraphCaption() {
            this.ResourceKey = "txtTooltipPulseGraphCaption"; } }

    public class Tooltip_SectionActivity : ResourcesBindingExtension
    {
        public Tooltip_SectionActivity() {
            this.ResourceKey = "Tooltip_SectionActivity"; } }

    /// <summary>
    /// The suffixes _false and _true in these two keys are text, not boolean values. The class
    /// names keep them lowercase because the key strings do.
    /// </summary>
    public class redundancyIsWorking_false : ResourcesBindingExtension
    {
        public redundancyIsWorking_false() {
            this.ResourceKey = "redundancyIsWorking_false"; } }

    public class redundancyIsWorking_true : ResourcesBindingExtension
    {
        public redundancyIsWorking_true() {
            this.ResourceKey = "redundancyIsWorking_true"; } }

    /// <summary>
    /// redundancyMode_active and redundancyMode_passive share the prefix redundancyMode, which is
    /// also the full key of a separate class below. A shared prefix does not make one key part of
    /// another; each class stores its whole string.
    /// </summary>
    public class redundancyMode_active : ResourcesBindingExtension
    {
        public redundancyMode_active() {
            this.ResourceKey = "redundancyMode_active"; } }

    public class redundancyMode_passive : ResourcesBindingExtension
    {
        public redundancyMode_passive() {
            this.ResourceKey = "redundancyMode_passive"; } }

    /// <summary>
    /// mainServers starts lowercase, like the redundancy keys around it. C# allows lowercase type
    /// names, so the class can match the key unchanged.
    /// </summary>
    public class mainServers : ResourcesBindingExtension
    {
        public mainServers() {
            this.ResourceKey = "mainServers"; } }

    public class redundancyMode : ResourcesBindingExtension
    {
        public redundancyMode() {
            this.ResourceKey = "redundancyMode"; } }

    public class redundancyStatus : ResourcesBindingExtension
    {
        public redundancyStatus() {
            this.ResourceKey = "redundancyStatus"; } }

    public class txtTotalMemory : ResourcesBindingExtension
    {
        public txtTotalMemory() {
            this.ResourceKey = "txtTotalMemory"; } }

    /// <summary>
    /// txtDatabaseSize, txtDataFiles and txtLogFiles are three independent keys. No class here
    /// groups or lists them, so each is reached only through its own type.
    /// </summary>
    public class txtDatabaseSize : ResourcesBindingExtension
    {
        public txtDatabaseSize() {
            this.ResourceKey = "txtDatabaseSize"; } }

    public class txtDataFiles : ResourcesBindingExtension
    {
        public txtDataFiles() {
            this.ResourceKey = "txtDataFiles"; } }

    public class txtLogFiles : ResourcesBindingExtension
    {
        public txtLogFiles() {
            this.ResourceKey = "txtLogFiles"; } }

    /// <summary>
    /// The FilterIMStatuses group has five members: Archived, InWork, New, SLAInProgress and
    /// SLASuccess. Each key is Enum_FilterIMStatuses_ followed by the member, as in
    /// Enum_FilterIMStatuses_New.
    /// </summary>
    public class Enum_FilterIMStatuses_Archived : ResourcesBindingExtension
    {
        public Enum_FilterIMStatuses_Archived() {
            this.ResourceKey = "Enum_FilterIMStatuses_Archived"; } }

    public class Enum_FilterIMStatuses_InWork : ResourcesBindingExtension
    {
        public Enum_FilterIMStatuses_InWork() {
            this.ResourceKey = "Enum_FilterIMStatuses_InWork"; } }

    public class Enum_FilterIMStatuses_New : ResourcesBindingExtension
    {
        public Enum_FilterIMStatuses_New() {
            this.ResourceKey = "Enum_FilterIMStatuses_New"; } }

    public class Enum_FilterIMStatuses_SLAInProgress : ResourcesBindingExtension
    {
        public Enum_FilterIMStatuses_SLAInProgress() {
            this.ResourceKey = "Enum_FilterIMStatuses_SLAInProgress"; } }

    public class Enum_FilterIMStatuses_SLASuccess : ResourcesBindingExtension
    {
        public Enum_FilterIMStatuses_SLASuccess() {
            this.ResourceKey = "Enum_FilterIMStatuses_SLASuccess"; } }

    /// <summary>
    /// txt_NotAssigned and txt_btn_NotAssigned end in the same word but are different strings. The
    /// btn segment is part of the key text, not a modifier applied to another key.
    /// </summary>
    public class txt_NotAssigned : ResourcesBindingExtension
    {
        public txt_NotAssigned() {
            this.ResourceKey = "txt_NotAssigned"; } }

    public class txt_btn_AssignedToMe : ResourcesBindingExtension
    {
        public txt_btn_AssignedToMe() {
            this.ResourceKey = "txt_btn_AssignedToMe"; } }

    public class txt_btn_NotAssigned : ResourcesBindingExtension
    {
        public txt_btn_NotAssigned() {
            this.ResourceKey = "txt_btn_NotAssigned"; } }

    public class txt_PrioritiesIMAll : ResourcesBindingExtension
    {
        public txt_PrioritiesIMAll() {
            this.ResourceKey = "txt_PrioritiesIMAll"; } }

    /// <summary>
    /// The three txt_Sla_Result keys end in NotCompleted, Overdue and Success. Sla is mixed case
    /// here, unlike SLA in the FilterIMStatuses keys, and the two spellings are not equal strings.
    /// </summary>
    public class txt_Sla_Result_NotCompleted : ResourcesBindingExtension
    {
        public txt_Sla_Result_NotCompleted() {
            this.ResourceKey = "txt_Sla_Result_NotCompleted"; } }

    public class txt_Sla_Result_Overdue : ResourcesBindingExtension
    {
        public txt_Sla_Result_Overdue() {
            this.ResourceKey = "txt_Sla_Result_Overdue"; } }

    public class txt_Sla_Result_Success : ResourcesBindingExtension
    {
        public txt_Sla_Result_Success() {
            this.ResourceKey = "txt_Sla_Result_Success"; } }

    public class txt_StatusesIMAll : ResourcesBindingExtension
    {
        public txt_StatusesIMAll() {
            this.ResourceKey = "txt_StatusesIMAll"; } }

    public class txt_StatusesIMTabAll : ResourcesBindingExtension
    {
        public txt_StatusesIMTabAll() {
            this.ResourceKey = "txt_StatusesIMTabAll"; } }

    public class txt_StatusesIMTabSelect : ResourcesBindingExtension
    {
        public txt_StatusesIMTabSelect() {
            this.ResourceKey = "txt_StatusesIMTabSelect"; } }

    /// <summary>
    /// AvailablePhysicalMemoryMb and the following txtAvailablePhysicalMemoryMb are separate keys.
    /// The txt prefix is part of the literal, so dropping it gives the other class's key.
    /// </summary>
    public class AvailablePhysicalMemoryMb : ResourcesBindingExtension
    {
        public AvailablePhysicalMemoryMb() {
            this.ResourceKey = "AvailablePhysicalMemoryMb"; } }

    public class txtAvailablePhysicalMemoryMb : ResourcesBindingExtension
    {
        public txtAvailablePhysicalMemoryMb() {
            this.ResourceKey = "txtAvailablePhysicalMemoryMb"; } }

    public class txtHealthBuildVersion : ResourcesBindingExtension
    {
        public txtHealthBuildVersion() {
            this.ResourceKey = "txtHealthBuildVersion"; } }

    /// <summary>
    /// The QueuedGrid keys are five separate strings that differ only by suffix: Protocol, Type,
    /// Source, Target and System, each in its own class.
    /// </summary>
    public class QueuedGrid_Protocol : ResourcesBindingExtension
    {
        public QueuedGrid_Protocol() {
            this.ResourceKey = "QueuedGrid_Protocol"; } }

    public class QueuedGrid_Type : ResourcesBindingExtension
    {
        public QueuedGrid_Type() {
            this.ResourceKey = "QueuedGrid_Type"; } }

    public class QueuedGrid_Source : ResourcesBindingExtension
    {
        public QueuedGrid_Source() {
            this.ResourceKey = "QueuedGrid_Source"; } }

    public class QueuedGrid_Target : ResourcesBindingExtension
    {
        public QueuedGrid_Target() {
            this.ResourceKey = "QueuedGrid_Target"; } }

    public class QueuedGrid_System : ResourcesBindingExtension
    {
        public QueuedGrid_System() {
            this.ResourceKey = "QueuedGrid_System"; } }

    /// <summary>
    /// Cmd_MaintenanceMode and Enum_StatusEventTypesEnum_MaintenanceModeChanged share the words
    /// MaintenanceMode but use different prefixes. Each therefore remains its own distinct key and
    /// type.
    /// </summary>
    public class Cmd_MaintenanceMode : ResourcesBindingExtension
    {
        public Cmd_MaintenanceMode() {
            this.ResourceKey = "Cmd_MaintenanceMode"; } }

    public class Enum_StatusEventTypesEnum_MaintenanceModeChanged : ResourcesBindingExtension
    {
        public Enum_StatusEventTypesEnum_MaintenanceModeChanged() {
            this.ResourceKey = "Enum_StatusEventTypesEnum_MaintenanceModeChanged"; } }

    /// <summary>
    /// Digits are allowed after the first character of a C# identifier, which is why keys such as
    /// Enum_RelativeTimePreset_Rt1Day can also serve as class names. A key starting with a digit
    /// could not be held this way.
    /// </summary>
    public class Enum_RelativeTimePreset_Rt1Day : ResourcesBindingExtension
    {
        public Enum_RelativeTimePreset_Rt1Day() {
            this.ResourceKey = "Enum_RelativeTimePreset_Rt1Day"; } }

    public class Enum_RelativeTimePreset_Rt1Month : ResourcesBindingExtension
    {
        public Enum_RelativeTimePreset_Rt1Month() {
            this.ResourceKey = "Enum_RelativeTimePreset_Rt1Month"; } }

    public class Enum_RelativeTimePreset_Rt1Week : ResourcesBindingExtension
    {
        public Enum_RelativeTimePreset_Rt1Week() {
            this.ResourceKey = "Enum_RelativeTimePreset_Rt1Week"; } }

    public class Enum_RelativeTimePreset_Rt8Hour : ResourcesBindingExtension
    {
        public Enum_RelativeTimePreset_Rt8Hour() {
            this.ResourceKey = "Enum_RelativeTimePreset_Rt8Hour"; } }

    public class PeerDescr : ResourcesBindingExtension
    {
        public PeerDescr() {
            this.ResourceKey = "PeerDescr"; } }

    /// <summary>
    /// The ViewState group has six keys, each prefixed with Enum_ViewState_: Connected, Connecting,
    /// Disconnected, Disconnecting, NotOnServer and Unset.
    /// </summary>
    public class Enum_ViewState_Connected : ResourcesBindingExtension
    {
        public Enum_ViewState_Connected() {
            this.ResourceKey = "Enum_ViewState_Connected"; } }

    public class Enum_ViewState_Connecting : ResourcesBindingExtension
    {
        public Enum_ViewState_Connecting() {
            this.ResourceKey = "Enum_ViewState_Connecting"; } }

    public class Enum_ViewState_Disconnected : ResourcesBindingExtension
    {
        public Enum_ViewState_Disconnected() {
            this.ResourceKey = "Enum_ViewState_Disconnected"; } }

    public class Enum_ViewState_Disconnecting : ResourcesBindingExtension
    {
        public Enum_ViewState_Disconnecting() {
            this.ResourceKey = "Enum_ViewState_Disconnecting"; } }

    public class Enum_ViewState_NotOnServer : ResourcesBindingExtension
    {
        public Enum_ViewState_NotOnServer() {
            this.ResourceKey = "Enum_ViewState_NotOnServer"; } }

    public class Enum_ViewState_Unset : ResourcesBindingExtension
    {
        public Enum_ViewState_Unset() {
            this.ResourceKey = "Enum_ViewState_Unset"; } }

    public class txtOnlyGoodRssiLevel : ResourcesBindingExtension
    {
        public txtOnlyGoodRssiLevel() {
            this.ResourceKey = "txtOnlyGoodRssiLevel"; } }

    /// <summary>
    /// Header_Incident and Header_MaintenanceMode share the Header_ prefix. That prefix is only
    /// text in the literal and gives no behavior in this constructor.
    /// </summary>
    public class Header_Incident : ResourcesBindingExtension
    {
        public Header_Incident() {
            this.ResourceKey = "Header_Incident"; } }

    public class Header_MaintenanceMode : ResourcesBindingExtension
    {
        public Header_MaintenanceMode() {
            this.ResourceKey = "Header_MaintenanceMode"; } }

    public class txt_MaintenanceModeApplied : ResourcesBindingExtension
    {
        public txt_MaintenanceModeApplied() {
            this.ResourceKey = "txt_MaintenanceModeApplied"; } }

    public class txt_MaintenanceModeDuration : ResourcesBindingExtension
    {
        public txt_MaintenanceModeDuration() {
            this.ResourceKey = "txt_MaintenanceModeDuration"; } }

    /// <summary>
    /// ACVoltage and ACVolt, further below, are distinct keys even though one is a prefix of the
    /// other. Equality compares the whole string, so neither matches the other.
    /// </summary>
    public class ACVoltage : ResourcesBindingExtension
    {
        public ACVoltage() {
            this.ResourceKey = "ACVoltage"; } }

    /// <summary>
    /// RssiSlot1dBm keeps the unit letters dBm in their mixed casing. A key spelled RssiSlot1DBm
    /// would be a different string and a different class name.
    /// </summary>
    public class RssiSlot1dBm : ResourcesBindingExtension
    {
        public RssiSlot1dBm() {
            this.ResourceKey = "RssiSlot1dBm"; } }

    public class RssiSlot2dBm : ResourcesBindingExtension
    {
        public RssiSlot2dBm() {
            this.ResourceKey = "RssiSlot2dBm"; } }

    public class txtACVoltage : ResourcesBindingExtension
    {
        public txtACVoltage() {
            this.ResourceKey = "txtACVoltage"; } }

    public class txtACVoltageFrom : ResourcesBindingExtension
    {
        public txtACVoltageFrom() {
            this.ResourceKey = "txtACVoltageFrom"; } }

    public class txtOnlyBadACVoltage : ResourcesBindingExtension
    {
        public txtOnlyBadACVoltage() {
            this.ResourceKey = "txtOnlyBadACVoltage"; } }

    public class txtOnlyGoodACVoltage : ResourcesBindingExtension
    {
        public txtOnlyGoodACVoltage() {
            this.ResourceKey = "txtOnlyGoodACVoltage"; } }

    public class isMasterRepeater : ResourcesBindingExtension
    {
        public isMasterRepeater() {
            this.ResourceKey = "isMasterRepeater"; } }

    public class Filtering_CapMaxSystems : ResourcesBindingExtension
    {
        public Filtering_CapMaxSystems() {
            this.ResourceKey = "Filtering_CapMaxSystems"; } }

    public class ACVolt : ResourcesBindingExtension
    {
        public ACVolt() {
            this.ResourceKey = "ACVolt"; } }

    /// <summary>
    /// txtACVoltageHigherThan and txtACVoltageLessThan join the earlier txtACVoltageFrom,
    /// txtOnlyBadACVoltage and txtOnlyGoodACVoltage. All are separate types, and each owns exactly
    /// one key.
    /// </summary>
    public class txtACVoltageHigherThan : ResourcesBindingExtension
    {
        public txtACVoltageHigherThan() {
            this.ResourceKey = "txtACVoltageHigherThan"; } }

    public class txtACVoltageLessThan : ResourcesBindingExtension
    {
        public txtACVoltageLessThan() {
            this.ResourceKey = "txtACVoltageLessThan"; } }

    public class txt_MaintenanceMode_ToolTip : ResourcesBindingExtension
    {
        public txt_MaintenanceMode_ToolTip() {
            this.ResourceKey = "txt_MaintenanceMode_ToolTip"; } }

    public class txtState : ResourcesBindingExtension
    {
        public txtState() {
            this.ResourceKey = "txtState"; } }

    public class txtRedundancyActive : ResourcesBindingExtension
    {
        public txtRedundancyActive() {
            this.ResourceKey = "txtRedundancyActive"; } }

    public class txtMaintenanceModeDescr : ResourcesBindingExtension
    {
        public txtMaintenanceModeDescr() {
            this.ResourceKey = "txtMaintenanceModeDescr"; } }

    public class txtOnlyHealthConnectionDescr : ResourcesBindingExtension
    {
        public txtOnlyHealthConnectionDescr() {
            this.ResourceKey = "txtOnlyHealthConnectionDescr"; } }

    public class txtRedundancyActiveDescr : ResourcesBindingExtension
    {
        public txtRedundancyActiveDescr() {
            this.ResourceKey = "txtRedundancyActiveDescr"; } }

    /// <summary>
    /// txtUnlicensedDescr closes a run of Descr keys. Each Descr key is distinct from its short
    /// form, as in txtRedundancyActive versus txtRedundancyActiveDescr.
    /// </summary>
    public class txtUnlicensedDescr : ResourcesBindingExtension
    {
        public txtUnlicensedDescr() {
            this.ResourceKey = "txtUnlicensedDescr"; } }

    /// <summary>
    /// The enable and disable rule keys each come in three forms: the plain text, a ToolTip variant
    /// and a txtSure variant. That makes six classes in all.
    /// </summary>
    public class txtDisableAllRule : ResourcesBindingExtension
    {
        public txtDisableAllRule() {
            this.ResourceKey = "txtDisableAllRule"; } }

    public class txtDisableAllRuleToolTip : ResourcesBindingExtension
    {
        public txtDisableAllRuleToolTip() {
            this.ResourceKey = "txtDisableAllRuleToolTip"; } }

    public class txtEnableAllRule : ResourcesBindingExtension
    {
        public txtEnableAllRule() {
            this.ResourceKey = "txtEnableAllRule"; } }

    public class txtEnableAllRuleToolTip : ResourcesBindingExtension
    {
        public txtEnableAllRuleToolTip() {
            this.ResourceKey = "txtEnableAllRuleToolTip"; } }

    public class txtSureDisableAllRule : ResourcesBindingExtension
    {
        public txtSureDisableAllRule() {
            this.ResourceKey = "txtSureDisableAllRule"; } }

    public class txtSureEnableAllRule : ResourcesBindingExtension
    {
        public txtSureEnableAllRule() {
            this.ResourceKey = "txtSureEnableAllRule"; } }

    public class Report_TimeInQueue : ResourcesBindingExtension
    {
        public Report_TimeInQueue() {
            this.ResourceKey = "Report_TimeInQueue"; } }

    public class txt_queuedCalls : ResourcesBindingExtension
    {
        public txt_queuedCalls() {
            this.ResourceKey = "txt_queuedCalls"; } }

    public class txtRedundancyStandby : ResourcesBindingExtension
    {
        public txtRedundancyStandby() {
            this.ResourceKey = "txtRedundancyStandby"; } }

    public class txtRedundancyStandbyDescr : ResourcesBindingExtension
    {
        public txtRedundancyStandbyDescr() {
            this.ResourceKey = "txtRedundancyStandbyDescr"; } }

    public class txtConnectedDescr : ResourcesBindingExtension
    {
        public txtConnectedDescr() {
            this.ResourceKey = "txtConnectedDescr"; } }

    public class txtImStartBtn : ResourcesBindingExtension
    {
        public txtImStartBtn() {
            this.ResourceKey = "txtImStartBtn"; } }

    public class txtImStopBtn : ResourcesBindingExtension
    {
        public txtImStopBtn() {
            this.ResourceKey = "txtImStopBtn"; } }

    /// <summary>
    /// Report_RadioId capitalizes Radio, while Report_radioAlias and Report_siteAlias start their
    /// second segment lowercase. Each literal keeps its own casing exactly.
    /// </summary>
    public class Report_RadioId : ResourcesBindingExtension
    {
        public Report_RadioId() {
            this.ResourceKey = "Report_RadioId"; } }

    public class Report_radioAlias : ResourcesBindingExtension
    {
        public Report_radioAlias() {
            this.ResourceKey = "Report_radioAlias"; } }

    public class Report_siteAlias : ResourcesBindingExtension
    {
        public Report_siteAlias() {
            this.ResourceKey = "Report_siteAlias"; } }

    /// <summary>
    /// The trailing 2 in Report_GroupAlias2 is part of the key text. The class name and the literal
    /// both include it, so they stay equal.
    /// </summary>
    public class Report_GroupAlias2 : ResourcesBindingExtension
    {
        public Report_GroupAlias2() {
            this.ResourceKey = "Report_GroupAlias2"; } }

    public class Report_Groups : ResourcesBindingExtension
    {
        public Report_Groups() {
            this.ResourceKey = "Report_Groups"; } }

    /// <summary>
    /// The SystemTypes group holds CapacityPlus, ConnectPlus, IPSite and LinkedCapacityPlus. The
    /// prefix Enum_SystemTypes_ is repeated in full inside each literal.
    /// </summary>
    public class Enum_SystemTypes_CapacityPlus : ResourcesBindingExtension
    {
        public Enum_SystemTypes_CapacityPlus() {
            this.ResourceKey = "Enum_SystemTypes_CapacityPlus"; } }

    public class Enum_SystemTypes_ConnectPlus : ResourcesBindingExtension
    {
        public Enum_SystemTypes_ConnectPlus() {
            this.ResourceKey = "Enum_SystemTypes_ConnectPlus"; } }

    public class Enum_SystemTypes_IPSite : ResourcesBindingExtension
    {
        public Enum_SystemTypes_IPSite() {
            this.ResourceKey = "Enum_SystemTypes_IPSite"; } }

    public class Enum_SystemTypes_LinkedCapacityPlus : ResourcesBindingExtension
    {
        public Enum_SystemTypes_LinkedCapacityPlus() {
            this.ResourceKey = "Enum_SystemTypes_LinkedCapacityPlus"; } }

    public class txtPrimaryInactive : ResourcesBindingExtension
    {
        public txtPrimaryInactive() {
            this.ResourceKey = "txtPrimaryInactive"; } }

    /// <summary>
    /// txtSecondaryAcrtive is spelled the same way in the class name and the literal. Changing the
    /// spelling in only one place would leave the type storing a key that no longer matches its
    /// name.
    /// </summary>
    public class txtSecondaryAcrtive : ResourcesBindingExtension
    {
        public txtSecondaryAcrtive() {
            this.ResourceKey = "txtSecondaryAcrtive"; } }

    public class txtSecondaryInactive : ResourcesBindingExtension
    {
        public txtSecondaryInactive() {
            this.ResourceKey = "txtSecondaryInactive"; } }

    /// <summary>
    /// The keys from txtFirmwareVersion to txtSecondary each live in their own class. Adding
    /// another key means adding one more class whose name equals its new literal.
    /// </summary>
    public class txtFirmwareVersion : ResourcesBindingExtension
    {
        public txtFirmwareVersion() {
            this.ResourceKey = "txtFirmwareVersion"; } }

    public class txtGatewayState : ResourcesBindingExtension
    {
        public txtGatewayState() {
            this.ResourceKey = "txtGatewayState"; } }

    public class txtNetworkId : ResourcesBindingExtension
    {
        public txtNetworkId() {
            this.ResourceKey = "txtNetworkId"; } }

    public class txtSystemType : ResourcesBindingExtension
    {
        public txtSystemType() {
            this.ResourceKey = "txtSystemType"; } }

    public class txtApplicationId : ResourcesBindingExtension
    {
        public txtApplicationId() {
            this.ResourceKey = "txtApplicationId"; } }

    public class txtCaiGroup : ResourcesBindingExtension
    {
        public txtCaiGroup() {
            this.ResourceKey = "txtCaiGroup"; } }

    public class txtCaiNetworkId : ResourcesBindingExtension
    {
        public txtCaiNetworkId() {
            this.ResourceKey = "txtCaiNetworkId"; } }

    public class txtGatewayType : ResourcesBindingExtension
    {
        public txtGatewayType() {
            this.ResourceKey = "txtGatewayType"; } }

    public class txtPrimary : ResourcesBindingExtension
    {
        public txtPrimary() {
            this.ResourceKey = "txtPrimary"; } }

    public class txtSecondary : ResourcesBindingExtension
    {
        public txtSecondary() {
            this.ResourceKey = "txtSecondary"; } }

    public class txtRangesSettings : ResourcesBindingExtension
    {
        public txtRangesSettings() {
            this.ResourceKey = "txtRangesSettings"; } }

    /// <summary>
    /// The SettingsRanges keys start with SettingsRanges_ followed by a lowercase segment, such as
    /// pnRanges or rssiRanges. That lowercase start is copied into both the class name and the
    /// literal.
    /// </summary>
    public class SettingsRanges_pnRanges : ResourcesBindingExtension
    {
        public SettingsRanges_pnRanges() {
            this.ResourceKey = "SettingsRanges_pnRanges"; } }

    public class SettingsRanges_rssiRanges : ResourcesBindingExtension
    {
        public SettingsRanges_rssiRanges() {
            this.ResourceKey = "SettingsRanges_rssiRanges"; } }

    /// <summary>
    /// Site2 and RestoreDefaults2 end in a digit that belongs to the key. The class names carry the
    /// same digit, which keeps each name equal to its literal.
    /// </summary>
    public class Site2 : ResourcesBindingExtension
    {
        public Site2() {
            this.ResourceKey = "Site2"; } }

    public class SettingsRanges_pnHeader : ResourcesBindingExtension
    {
        public SettingsRanges_pnHeader() {
            this.ResourceKey = "SettingsRanges_pnHeader"; } }

    public class RestoreDefaults2 : ResourcesBindingExtension
    {
        public RestoreDefaults2() {
            this.ResourceKey = "RestoreDefaults2"; } }

    public class txtApply : ResourcesBindingExtension
    {
        public txtApply() {
            this.ResourceKey = "txtApply"; } }

    /// <summary>
    /// SettingsRanges_rssiHeader matches the form of SettingsRanges_pnHeader above, with a
    /// lowercase second segment. As in every class here, the constructor only assigns this literal
    /// to ResourceKey.
    /// </summary>
    public class SettingsRanges_rssiHeader : ResourcesBindingExtension
    {
        public SettingsRanges_rssiHeader() {
            this.ResourceKey = "SettingsRanges_rssiHeader"; } }
}
