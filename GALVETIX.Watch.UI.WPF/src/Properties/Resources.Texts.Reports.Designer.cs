namespace GALVETIX.Watch.UI.WPF.Properties {
    public partial class Resources {

        public static string Enum_TileOperabilityEnum_Period {
            get {
                return ResourceManager.GetString("Enum_TileOperabilityEnum_Period", resourceCulture);
            }
        }

        public static string Enum_TimeFrame_Auto {
            get {
                return ResourceManager.GetString("Enum_TimeFrame_Auto", resourceCulture);
            }
        }

        public static string Enum_TimeFrame_Day {
            get {
                return ResourceManager.GetString("Enum_TimeFrame_Day", resourceCulture);
            }
        }

        public static string Enum_TimeFrame_Hour {
            get {
                return ResourceManager.GetString("Enum_TimeFrame_Hour", resourceCulture);
            }
        }

        public static string Enum_TimeFrame_Hours2 {
            get {
                return ResourceManager.GetString("Enum_TimeFrame_Hours2", resourceCulture);
            }
        }

        public static string Enum_TimeFrame_Hours4 {
            get {
                return ResourceManager.GetString("Enum_TimeFrame_Hours4", resourceCulture);
            }
        }

        public static string Enum_TimeFrame_Minute {
            get {
                return ResourceManager.GetString("Enum_TimeFrame_Minute", resourceCulture);
            }
        }

        public static string Enum_TimeFrame_Minutes15 {
            get {
                return ResourceManager.GetString("Enum_TimeFrame_Minutes15", resourceCulture);
            }
        }

        public static string Enum_TimeFrame_Minutes30 {
            get {
                return ResourceManager.GetString("Enum_TimeFrame_Minutes30", resourceCulture);
            }
        }

        public static string Enum_TimeFrame_Minutes45 {
            get {
                return ResourceManager.GetString("Enum_TimeFrame_Minutes45", resourceCulture);
            }
        }

        public static string Enum_TimeFrame_Minutes5 {
            get {
                return ResourceManager.GetString("Enum_TimeFrame_Minutes5", resourceCulture);
            }
        }

        public static string Enum_TimeFrame_Week {
            get {
                return ResourceManager.GetString("Enum_TimeFrame_Week", resourceCulture);
            }
        }

        public static string Enum_TimeParamsType_AllTime {
            get {
                return ResourceManager.GetString("Enum_TimeParamsType_AllTime", resourceCulture);
            }
        }

        public static string Enum_TimeParamsType_DateRange {
            get {
                return ResourceManager.GetString("Enum_TimeParamsType_DateRange", resourceCulture);
            }
        }

        public static string Enum_TimeParamsType_DateTimeRange {
            get {
                return ResourceManager.GetString("Enum_TimeParamsType_DateTimeRange", resourceCulture);
            }
        }

        public static string Enum_TransmitPowerLevelValues_PWR_LVL_HIGH {
            get {
                return ResourceManager.GetString("Enum_TransmitPowerLevelValues_PWR_LVL_HIGH", resourceCulture);
            }
        }

        public static string Enum_TransmitPowerLevelValues_PWR_LVL_LOW {
            get {
                return ResourceManager.GetString("Enum_TransmitPowerLevelValues_PWR_LVL_LOW", resourceCulture);
            }
        }

        public static string Enum_WatchSystemType_CapacityMax {
            get {
                return ResourceManager.GetString("Enum_WatchSystemType_CapacityMax", resourceCulture);
            }
        }

        public static string Enum_WatchSystemType_CapacityPlus {
            get {
                return ResourceManager.GetString("Enum_WatchSystemType_CapacityPlus", resourceCulture);
            }
        }

        public static string Enum_WatchSystemType_ConnectPlus {
            get {
                return ResourceManager.GetString("Enum_WatchSystemType_ConnectPlus", resourceCulture);
            }
        }

        public static string Enum_WatchSystemType_ERDM {
            get {
                return ResourceManager.GetString("Enum_WatchSystemType_ERDM", resourceCulture);
            }
        }

        public static string Enum_WatchSystemType_IPSite {
            get {
                return ResourceManager.GetString("Enum_WatchSystemType_IPSite", resourceCulture);
            }
        }

        public static string Enum_WatchSystemType_LinkedCapacityPlus {
            get {
                return ResourceManager.GetString("Enum_WatchSystemType_LinkedCapacityPlus", resourceCulture);
            }
        }

        public static string Enum_WatchSystemType_Unknown {
            get {
                return ResourceManager.GetString("Enum_WatchSystemType_Unknown", resourceCulture);
            }
        }

        public static string Enum_WorkHoursType_SameEachDay {
            get {
                return ResourceManager.GetString("Enum_WorkHoursType_SameEachDay", resourceCulture);
            }
        }

        public static string Enum_WorkHoursType_TwentyFourXSeven {
            get {
                return ResourceManager.GetString("Enum_WorkHoursType_TwentyFourXSeven", resourceCulture);
            }
        }

        public static string Enum_WorkHoursType_VaryByDay {
            get {
                return ResourceManager.GetString("Enum_WorkHoursType_VaryByDay", resourceCulture);
            }
        }

        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }

        public static string Error_ServerCannotConnect {
            get {
                return ResourceManager.GetString("Error_ServerCannotConnect", resourceCulture);
            }
        }

        public static string Filter_ConditionValidation_NeedAtLeastOneElement {
            get {
                return ResourceManager.GetString("Filter_ConditionValidation_NeedAtLeastOneElement", resourceCulture);
            }
        }

        public static string Filter_Time_SelectPrompt {
            get {
                return ResourceManager.GetString("Filter_Time_SelectPrompt", resourceCulture);
            }
        }

        public static string Filtering_AllChannelsBusyThresholdByChannelCount {
            get {
                return ResourceManager.GetString("Filtering_AllChannelsBusyThresholdByChannelCount", resourceCulture);
            }
        }

        public static string Filtering_blackoutThreshold {
            get {
                return ResourceManager.GetString("Filtering_blackoutThreshold", resourceCulture);
            }
        }

        public static string Filtering_blackoutThresholdPrompt {
            get {
                return ResourceManager.GetString("Filtering_blackoutThresholdPrompt", resourceCulture);
            }
        }

        public static string Filtering_blackoutThresholdUnit {
            get {
                return ResourceManager.GetString("Filtering_blackoutThresholdUnit", resourceCulture);
            }
        }

        public static string Filtering_Categories {
            get {
                return ResourceManager.GetString("Filtering_Categories", resourceCulture);
            }
        }

        public static string Filtering_Channels {
            get {
                return ResourceManager.GetString("Filtering_Channels", resourceCulture);
            }
        }

        public static string Filtering_CmdAdd {
            get {
                return ResourceManager.GetString("Filtering_CmdAdd", resourceCulture);
            }
        }

        public static string Filtering_CmdAddAll {
            get {
                return ResourceManager.GetString("Filtering_CmdAddAll", resourceCulture);
            }
        }

        public static string Filtering_CmdRemove {
            get {
                return ResourceManager.GetString("Filtering_CmdRemove", resourceCulture);
            }
        }

        public static string Filtering_CmdRemoveAll {
            get {
                return ResourceManager.GetString("Filtering_CmdRemoveAll", resourceCulture);
            }
        }

        public static string Filtering_Conditions {
            get {
                return ResourceManager.GetString("Filtering_Conditions", resourceCulture);
            }
        }

        public static string Filtering_InvalidCharactersError {
            get {
                return ResourceManager.GetString("Filtering_InvalidCharactersError", resourceCulture);
            }
        }

        public static string Filtering_Messages {
            get {
                return ResourceManager.GetString("Filtering_Messages", resourceCulture);
            }
        }

        public static string Filtering_MessagesRcm {
            get {
                return ResourceManager.GetString("Filtering_MessagesRcm", resourceCulture);
            }
        }

        public static string Filtering_NewFilterName {
            get {
                return ResourceManager.GetString("Filtering_NewFilterName", resourceCulture);
            }
        }

        public static string Filtering_Quantity_ByQueriedChannelsCount {
            get {
                return ResourceManager.GetString("Filtering_Quantity_ByQueriedChannelsCount", resourceCulture);
            }
        }

        public static string Filtering_Quantity_SpecifiedChannelsCount {
            get {
                return ResourceManager.GetString("Filtering_Quantity_SpecifiedChannelsCount", resourceCulture);
            }
        }

        public static string Filtering_QueryAllAndUndefined {
            get {
                return ResourceManager.GetString("Filtering_QueryAllAndUndefined", resourceCulture);
            }
        }

        public static string Filtering_QueryAllExceptAvailable {
            get {
                return ResourceManager.GetString("Filtering_QueryAllExceptAvailable", resourceCulture);
            }
        }

        public static string Filtering_QueryOnlyUndefined {
            get {
                return ResourceManager.GetString("Filtering_QueryOnlyUndefined", resourceCulture);
            }
        }

        public static string Filtering_range1YearForAnalysis {
            get {
                return ResourceManager.GetString("Filtering_range1YearForAnalysis", resourceCulture);
            }
        }

        public static string Filtering_RemoveFilter {
            get {
                return ResourceManager.GetString("Filtering_RemoveFilter", resourceCulture);
            }
        }

        public static string Filtering_ServerAndSystems {
            get {
                return ResourceManager.GetString("Filtering_ServerAndSystems", resourceCulture);
            }
        }

        public static string Filtering_SubscriberMaskError {
            get {
                return ResourceManager.GetString("Filtering_SubscriberMaskError", resourceCulture);
            }
        }

        public static string Filtering_SubscriberMaskHelp {
            get {
                return ResourceManager.GetString("Filtering_SubscriberMaskHelp", resourceCulture);
            }
        }

        public static string Filtering_Subscribers_AllowAll {
            get {
                return ResourceManager.GetString("Filtering_Subscribers_AllowAll", resourceCulture);
            }
        }

        public static string Filtering_SubscribersSource {
            get {
                return ResourceManager.GetString("Filtering_SubscribersSource", resourceCulture);
            }
        }

        public static string Filtering_SubscribersTarget {
            get {
                return ResourceManager.GetString("Filtering_SubscribersTarget", resourceCulture);
            }
        }

        public static string Filtering_Time_SelectPrompt {
            get {
                return ResourceManager.GetString("Filtering_Time_SelectPrompt", resourceCulture);
            }
        }

        public static string Filtering_TimeSpan {
            get {
                return ResourceManager.GetString("Filtering_TimeSpan", resourceCulture);
            }
        }

        public static string Filtering_Wildcard_Percent {
            get {
                return ResourceManager.GetString("Filtering_Wildcard_Percent", resourceCulture);
            }
        }

        public static string Filtering_Wildcard_Underscore {
            get {
                return ResourceManager.GetString("Filtering_Wildcard_Underscore", resourceCulture);
            }
        }

        public static string Filtering_Wildcards {
            get {
                return ResourceManager.GetString("Filtering_Wildcards", resourceCulture);
            }
        }

        public static string Filtering_WorkHours {
            get {
                return ResourceManager.GetString("Filtering_WorkHours", resourceCulture);
            }
        }

        public static string Filteting_Presets {
            get {
                return ResourceManager.GetString("Filteting_Presets", resourceCulture);
            }
        }

        public static string Format_InvalidLicense {
            get {
                return ResourceManager.GetString("Format_InvalidLicense", resourceCulture);
            }
        }

        public static string Format_Peer {
            get {
                return ResourceManager.GetString("Format_Peer", resourceCulture);
            }
        }

        public static string Format_Site {
            get {
                return ResourceManager.GetString("Format_Site", resourceCulture);
            }
        }

        public static string Format_Slot {
            get {
                return ResourceManager.GetString("Format_Slot", resourceCulture);
            }
        }

        public static string Format_System {
            get {
                return ResourceManager.GetString("Format_System", resourceCulture);
            }
        }

        public static string Health_Port {
            get {
                return ResourceManager.GetString("Health_Port", resourceCulture);
            }
        }

        public static string Health_Protocol {
            get {
                return ResourceManager.GetString("Health_Protocol", resourceCulture);
            }
        }

        public static string Info {
            get {
                return ResourceManager.GetString("Info", resourceCulture);
            }
        }

        public static string Info_No_Results {
            get {
                return ResourceManager.GetString("Info_No_Results", resourceCulture);
            }
        }

        public static string label_Threshold_level {
            get {
                return ResourceManager.GetString("label_Threshold_level", resourceCulture);
            }
        }

        public static string License_InvalidLicense {
            get {
                return ResourceManager.GetString("License_InvalidLicense", resourceCulture);
            }
        }

        public static string LoadState_Error {
            get {
                return ResourceManager.GetString("LoadState_Error", resourceCulture);
            }
        }

        public static string LoadState_Loaded {
            get {
                return ResourceManager.GetString("LoadState_Loaded", resourceCulture);
            }
        }

        public static string LoadState_Loading {
            get {
                return ResourceManager.GetString("LoadState_Loading", resourceCulture);
            }
        }

        public static string LoadState_Unloaded {
            get {
                return ResourceManager.GetString("LoadState_Unloaded", resourceCulture);
            }
        }

        public static string Localization_FormTitle {
            get {
                return ResourceManager.GetString("Localization_FormTitle", resourceCulture);
            }
        }

        public static string Network_Channels {
            get {
                return ResourceManager.GetString("Network_Channels", resourceCulture);
            }
        }

        public static string Network_Endpoint {
            get {
                return ResourceManager.GetString("Network_Endpoint", resourceCulture);
            }
        }

        public static string Network_Level {
            get {
                return ResourceManager.GetString("Network_Level", resourceCulture);
            }
        }

        public static string Network_Master {
            get {
                return ResourceManager.GetString("Network_Master", resourceCulture);
            }
        }

        public static string Network_PeerID {
            get {
                return ResourceManager.GetString("Network_PeerID", resourceCulture);
            }
        }

        public static string Network_Repeater {
            get {
                return ResourceManager.GetString("Network_Repeater", resourceCulture);
            }
        }

        public static string Network_SiteID {
            get {
                return ResourceManager.GetString("Network_SiteID", resourceCulture);
            }
        }

        public static string Network_System {
            get {
                return ResourceManager.GetString("Network_System", resourceCulture);
            }
        }

        public static string Network_Type {
            get {
                return ResourceManager.GetString("Network_Type", resourceCulture);
            }
        }

        public static string Network_User {
            get {
                return ResourceManager.GetString("Network_User", resourceCulture);
            }
        }

        public static string Notifications_Enable {
            get {
                return ResourceManager.GetString("Notifications_Enable", resourceCulture);
            }
        }

        public static string NotifyClass_Location {
            get {
                return ResourceManager.GetString("NotifyClass_Location", resourceCulture);
            }
        }

        public static string NotifyClass_OptionBoard {
            get {
                return ResourceManager.GetString("NotifyClass_OptionBoard", resourceCulture);
            }
        }

        public static string NotifyClass_RCM {
            get {
                return ResourceManager.GetString("NotifyClass_RCM", resourceCulture);
            }
        }

        public static string NotifyClass_Registration {
            get {
                return ResourceManager.GetString("NotifyClass_Registration", resourceCulture);
            }
        }

        public static string NotifyClass_System {
            get {
                return ResourceManager.GetString("NotifyClass_System", resourceCulture);
            }
        }

        public static string NotifyClass_Telemetry {
            get {
                return ResourceManager.GetString("NotifyClass_Telemetry", resourceCulture);
            }
        }

        public static string NotifyClass_TextMessages {
            get {
                return ResourceManager.GetString("NotifyClass_TextMessages", resourceCulture);
            }
        }

        public static string NotifyClass_Voice {
            get {
                return ResourceManager.GetString("NotifyClass_Voice", resourceCulture);
            }
        }

        public static string Repeater_Alarms {
            get {
                return ResourceManager.GetString("Repeater_Alarms", resourceCulture);
            }
        }

        public static string Report_ActivityDuringBlackout {
            get {
                return ResourceManager.GetString("Report_ActivityDuringBlackout", resourceCulture);
            }
        }

        public static string Report_Alias {
            get {
                return ResourceManager.GetString("Report_Alias", resourceCulture);
            }
        }

        public static string Report_AverageVoiceDuration {
            get {
                return ResourceManager.GetString("Report_AverageVoiceDuration", resourceCulture);
            }
        }

        public static string Report_AvgRssi {
            get {
                return ResourceManager.GetString("Report_AvgRssi", resourceCulture);
            }
        }

        public static string Report_Band_ARS {
            get {
                return ResourceManager.GetString("Report_Band_ARS", resourceCulture);
            }
        }

        public static string Report_Band_GPS {
            get {
                return ResourceManager.GetString("Report_Band_GPS", resourceCulture);
            }
        }

        public static string Report_Band_Group {
            get {
                return ResourceManager.GetString("Report_Band_Group", resourceCulture);
            }
        }

        public static string Report_Band_otherProtocols {
            get {
                return ResourceManager.GetString("Report_Band_otherProtocols", resourceCulture);
            }
        }

        public static string Report_Band_Radio {
            get {
                return ResourceManager.GetString("Report_Band_Radio", resourceCulture);
            }
        }

        public static string Report_Band_totalPerc {
            get {
                return ResourceManager.GetString("Report_Band_totalPerc", resourceCulture);
            }
        }

        public static string Report_Band_voice {
            get {
                return ResourceManager.GetString("Report_Band_voice", resourceCulture);
            }
        }

        public static string Report_Duration {
            get {
                return ResourceManager.GetString("Report_Duration", resourceCulture);
            }
        }

        public static string Report_EndTime {
            get {
                return ResourceManager.GetString("Report_EndTime", resourceCulture);
            }
        }

        public static string Report_Event {
            get {
                return ResourceManager.GetString("Report_Event", resourceCulture);
            }
        }

        public static string Report_EventType {
            get {
                return ResourceManager.GetString("Report_EventType", resourceCulture);
            }
        }

        public static string Report_GpsLatitude {
            get {
                return ResourceManager.GetString("Report_GpsLatitude", resourceCulture);
            }
        }

        public static string Report_GpsLongitude {
            get {
                return ResourceManager.GetString("Report_GpsLongitude", resourceCulture);
            }
        }

        public static string Report_GpsRadius {
            get {
                return ResourceManager.GetString("Report_GpsRadius", resourceCulture);
            }
        }

        public static string Report_GroupAlias {
            get {
                return ResourceManager.GetString("Report_GroupAlias", resourceCulture);
            }
        }

        public static string Report_GroupId {
            get {
                return ResourceManager.GetString("Report_GroupId", resourceCulture);
            }
        }

        public static string Report_Id {
            get {
                return ResourceManager.GetString("Report_Id", resourceCulture);
            }
        }

        public static string Report_IsSuccessful {
            get {
                return ResourceManager.GetString("Report_IsSuccessful", resourceCulture);
            }
        }

        public static string Report_OrigTarget {
            get {
                return ResourceManager.GetString("Report_OrigTarget", resourceCulture);
            }
        }

        public static string Report_Others {
            get {
                return ResourceManager.GetString("Report_Others", resourceCulture);
            }
        }

        public static string Report_PageNumberFormat {
            get {
                return ResourceManager.GetString("Report_PageNumberFormat", resourceCulture);
            }
        }

        public static string Report_PartyRelation {
            get {
                return ResourceManager.GetString("Report_PartyRelation", resourceCulture);
            }
        }

        public static string Report_PeerAlias {
            get {
                return ResourceManager.GetString("Report_PeerAlias", resourceCulture);
            }
        }

        public static string Report_Perc {
            get {
                return ResourceManager.GetString("Report_Perc", resourceCulture);
            }
        }

        public static string Report_Protocol {
            get {
                return ResourceManager.GetString("Report_Protocol", resourceCulture);
            }
        }

        public static string Report_ProtocolSubType {
            get {
                return ResourceManager.GetString("Report_ProtocolSubType", resourceCulture);
            }
        }

        public static string Report_RcmSource {
            get {
                return ResourceManager.GetString("Report_RcmSource", resourceCulture);
            }
        }

        public static string Report_SiteId {
            get {
                return ResourceManager.GetString("Report_SiteId", resourceCulture);
            }
        }

        public static string Report_SlotId {
            get {
                return ResourceManager.GetString("Report_SlotId", resourceCulture);
            }
        }

        public static string Report_SourceAlias {
            get {
                return ResourceManager.GetString("Report_SourceAlias", resourceCulture);
            }
        }

        public static string Report_SourceDiagEvent {
            get {
                return ResourceManager.GetString("Report_SourceDiagEvent", resourceCulture);
            }
        }

        public static string Report_SourceId {
            get {
                return ResourceManager.GetString("Report_SourceId", resourceCulture);
            }
        }

        public static string Report_Start {
            get {
                return ResourceManager.GetString("Report_Start", resourceCulture);
            }
        }

        public static string Report_StartTime {
            get {
                return ResourceManager.GetString("Report_StartTime", resourceCulture);
            }
        }

        public static string Report_Stop {
            get {
                return ResourceManager.GetString("Report_Stop", resourceCulture);
            }
        }

        public static string Report_SystemAlias {
            get {
                return ResourceManager.GetString("Report_SystemAlias", resourceCulture);
            }
        }

        public static string Report_SystemName {
            get {
                return ResourceManager.GetString("Report_SystemName", resourceCulture);
            }
        }

        public static string Report_TargetAlias {
            get {
                return ResourceManager.GetString("Report_TargetAlias", resourceCulture);
            }
        }

        public static string Report_TargetDiagEvent {
            get {
                return ResourceManager.GetString("Report_TargetDiagEvent", resourceCulture);
            }
        }

        public static string Report_TargetId {
            get {
                return ResourceManager.GetString("Report_TargetId", resourceCulture);
            }
        }

        public static string Report_TimeStamp {
            get {
                return ResourceManager.GetString("Report_TimeStamp", resourceCulture);
            }
        }

        public static string Report_TmsMessageText {
            get {
                return ResourceManager.GetString("Report_TmsMessageText", resourceCulture);
            }
        }

        public static string Report_TotalArsDuration {
            get {
                return ResourceManager.GetString("Report_TotalArsDuration", resourceCulture);
            }
        }

        public static string Report_TotalArsPackages {
            get {
                return ResourceManager.GetString("Report_TotalArsPackages", resourceCulture);
            }
        }

        public static string Report_TotalDurationPerc {
            get {
                return ResourceManager.GetString("Report_TotalDurationPerc", resourceCulture);
            }
        }

        public static string Report_TotalGpsDuration {
            get {
                return ResourceManager.GetString("Report_TotalGpsDuration", resourceCulture);
            }
        }

        public static string Report_TotalGpsPackages {
            get {
                return ResourceManager.GetString("Report_TotalGpsPackages", resourceCulture);
            }
        }

        public static string Report_TotalOtherDuration {
            get {
                return ResourceManager.GetString("Report_TotalOtherDuration", resourceCulture);
            }
        }

        public static string Report_TotalOtherPackages {
            get {
                return ResourceManager.GetString("Report_TotalOtherPackages", resourceCulture);
            }
        }

        public static string Report_TotalPerc {
            get {
                return ResourceManager.GetString("Report_TotalPerc", resourceCulture);
            }
        }

        public static string Report_TotalVoiceCalls {
            get {
                return ResourceManager.GetString("Report_TotalVoiceCalls", resourceCulture);
            }
        }

        public static string Report_TotalVoiceUsage {
            get {
                return ResourceManager.GetString("Report_TotalVoiceUsage", resourceCulture);
            }
        }

        public static string ReportingMode_RadiosActivity {
            get {
                return ResourceManager.GetString("ReportingMode_RadiosActivity", resourceCulture);
            }
        }

        public static string Reports_ChannelAvgUsage {
            get {
                return ResourceManager.GetString("Reports_ChannelAvgUsage", resourceCulture);
            }
        }

        public static string Reports_DiagEvents {
            get {
                return ResourceManager.GetString("Reports_DiagEvents", resourceCulture);
            }
        }

        public static string Reports_FrequecnyUsage_Activity {
            get {
                return ResourceManager.GetString("Reports_FrequecnyUsage_Activity", resourceCulture);
            }
        }

        public static string Reports_FrequecnyUsage_Connection {
            get {
                return ResourceManager.GetString("Reports_FrequecnyUsage_Connection", resourceCulture);
            }
        }

        public static string Reports_FrequecnyUsage_Duration {
            get {
                return ResourceManager.GetString("Reports_FrequecnyUsage_Duration", resourceCulture);
            }
        }

        public static string Reports_FrequecnyUsage_Percent {
            get {
                return ResourceManager.GetString("Reports_FrequecnyUsage_Percent", resourceCulture);
            }
        }

        public static string Reports_FrequencyUsage_Intervals_Days {
            get {
                return ResourceManager.GetString("Reports_FrequencyUsage_Intervals_Days", resourceCulture);
            }
        }

        public static string Reports_FrequencyUsage_Intervals_Hours {
            get {
                return ResourceManager.GetString("Reports_FrequencyUsage_Intervals_Hours", resourceCulture);
            }
        }

        public static string Reports_FrequencyUsage_Intervals_Minutes {
            get {
                return ResourceManager.GetString("Reports_FrequencyUsage_Intervals_Minutes", resourceCulture);
            }
        }

        public static string Reports_FrequencyUsage_State {
            get {
                return ResourceManager.GetString("Reports_FrequencyUsage_State", resourceCulture);
            }
        }

        public static string Reports_GroupActivity {
            get {
                return ResourceManager.GetString("Reports_GroupActivity", resourceCulture);
            }
        }

        public static string Reports_GroupActivityTop5 {
            get {
                return ResourceManager.GetString("Reports_GroupActivityTop5", resourceCulture);
            }
        }

        public static string Reports_RssiByThresholds {
            get {
                return ResourceManager.GetString("Reports_RssiByThresholds", resourceCulture);
            }
        }

        public static string Reports_RssiFriequencyByThresholds {
            get {
                return ResourceManager.GetString("Reports_RssiFriequencyByThresholds", resourceCulture);
            }
        }

        public static string Reports_SubscriberActivity {
            get {
                return ResourceManager.GetString("Reports_SubscriberActivity", resourceCulture);
            }
        }

        public static string Reports_SubscriberActivityTop5 {
            get {
                return ResourceManager.GetString("Reports_SubscriberActivityTop5", resourceCulture);
            }
        }

        public static string Reports_SubscriberDataActivity {
            get {
                return ResourceManager.GetString("Reports_SubscriberDataActivity", resourceCulture);
            }
        }

        public static string Reports_SubscriberVoiceActivity {
            get {
                return ResourceManager.GetString("Reports_SubscriberVoiceActivity", resourceCulture);
            }
        }

        public static string ResultCode_Format_CantOpenFolder {
            get {
                return ResourceManager.GetString("ResultCode_Format_CantOpenFolder", resourceCulture);
            }
        }

        public static string RssiLevel_Bad {
            get {
                return ResourceManager.GetString("RssiLevel_Bad", resourceCulture);
            }
        }

        public static string RssiLevel_Good {
            get {
                return ResourceManager.GetString("RssiLevel_Good", resourceCulture);
            }
        }

        public static string RssiLevel_Poor {
            get {
                return ResourceManager.GetString("RssiLevel_Poor", resourceCulture);
            }
        }

        public static string RssiLevel_Satisfactory {
            get {
                return ResourceManager.GetString("RssiLevel_Satisfactory", resourceCulture);
            }
        }

        public static string RssiLevel_VeryGood {
            get {
                return ResourceManager.GetString("RssiLevel_VeryGood", resourceCulture);
            }
        }

        public static string SLA_Enable {
            get {
                return ResourceManager.GetString("SLA_Enable", resourceCulture);
            }
        }

        public static string SLA_EventDuration {
            get {
                return ResourceManager.GetString("SLA_EventDuration", resourceCulture);
            }
        }

        public static string SLA_EventsToTrigger {
            get {
                return ResourceManager.GetString("SLA_EventsToTrigger", resourceCulture);
            }
        }

        public static string SLA_ThresholdValue {
            get {
                return ResourceManager.GetString("SLA_ThresholdValue", resourceCulture);
            }
        }

        public static string SLA_TimeToFirstReaction {
            get {
                return ResourceManager.GetString("SLA_TimeToFirstReaction", resourceCulture);
            }
        }

        public static string SLA_TimeToResolution {
            get {
                return ResourceManager.GetString("SLA_TimeToResolution", resourceCulture);
            }
        }

        public static string SwiftAgent_Gateway {
            get {
                return ResourceManager.GetString("SwiftAgent_Gateway", resourceCulture);
            }
        }

        public static string SwiftAgent_Radio {
            get {
                return ResourceManager.GetString("SwiftAgent_Radio", resourceCulture);
            }
        }

        public static string text_AllMessages {
            get {
                return ResourceManager.GetString("text_AllMessages", resourceCulture);
            }
        }

        public static string text_ArsMessages {
            get {
                return ResourceManager.GetString("text_ArsMessages", resourceCulture);
            }
        }

        public static string text_channels {
            get {
                return ResourceManager.GetString("text_channels", resourceCulture);
            }
        }

        public static string Enum_ChannelsSeriesType_Busy {
            get {
                return ResourceManager.GetString("Enum_ChannelsSeriesType_Busy", resourceCulture);
            }
        }

        public static string Enum_ChannelsSeriesType_Disconnected {
            get {
                return ResourceManager.GetString("Enum_ChannelsSeriesType_Disconnected", resourceCulture);
            }
        }

        public static string Enum_ChannelsSeriesType_All {
            get {
                return ResourceManager.GetString("Enum_ChannelsSeriesType_All", resourceCulture);
            }
        }

        public static string text_Format_GoToTimeframe {
            get {
                return ResourceManager.GetString("text_Format_GoToTimeframe", resourceCulture);
            }
        }

        public static string Text_GoTo_Blackouts {
            get {
                return ResourceManager.GetString("Text_GoTo_Blackouts", resourceCulture);
            }
        }

        public static string Text_GoTo_LoadingLevels {
            get {
                return ResourceManager.GetString("Text_GoTo_LoadingLevels", resourceCulture);
            }
        }

        public static string Text_GoToEngineeringView {
            get {
                return ResourceManager.GetString("Text_GoToEngineeringView", resourceCulture);
            }
        }

        public static string text_GpsMessages {
            get {
                return ResourceManager.GetString("text_GpsMessages", resourceCulture);
            }
        }

        public static string text_NoData {
            get {
                return ResourceManager.GetString("text_NoData", resourceCulture);
            }
        }

        public static string Text_NotEnoughRssiPackets {
            get {
                return ResourceManager.GetString("Text_NotEnoughRssiPackets", resourceCulture);
            }
        }

        public static string text_OtherMessages {
            get {
                return ResourceManager.GetString("text_OtherMessages", resourceCulture);
            }
        }

        public static string Text_slot1 {
            get {
                return ResourceManager.GetString("Text_slot1", resourceCulture);
            }
        }

        public static string Text_slot2 {
            get {
                return ResourceManager.GetString("Text_slot2", resourceCulture);
            }
        }

        public static string text_TimeFrame {
            get {
                return ResourceManager.GetString("text_TimeFrame", resourceCulture);
            }
        }

        public static string text_VoiceMessages {
            get {
                return ResourceManager.GetString("text_VoiceMessages", resourceCulture);
            }
        }

        public static string Time_Format_range {
            get {
                return ResourceManager.GetString("Time_Format_range", resourceCulture);
            }
        }

        public static string TOPOLOGY_AlarmName {
            get {
                return ResourceManager.GetString("TOPOLOGY_AlarmName", resourceCulture);
            }
        }

        public static string TOPOLOGY_lastInfo {
            get {
                return ResourceManager.GetString("TOPOLOGY_lastInfo", resourceCulture);
            }
        }

        public static string TOPOLOGY_MnisFault {
            get {
                return ResourceManager.GetString("TOPOLOGY_MnisFault", resourceCulture);
            }
        }

        public static string TOPOLOGY_NoIssues {
            get {
                return ResourceManager.GetString("TOPOLOGY_NoIssues", resourceCulture);
            }
        }

        public static string TOPOLOGY_peerDisconnectedString {
            get {
                return ResourceManager.GetString("TOPOLOGY_peerDisconnectedString", resourceCulture);
            }
        }
    }
}
