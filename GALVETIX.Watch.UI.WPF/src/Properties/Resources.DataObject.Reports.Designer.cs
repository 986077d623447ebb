namespace GALVETIX.Watch.UI.WPF.Properties {
    public partial class Resources {
        /// <summary>Класс для хранения данных локализации.</summary>
        private partial class Resources_DO : IResources_DO, System.ComponentModel.INotifyPropertyChanged {
			#region Props
			public string Filtering_Time_SelectPrompt { get { return _Filtering_Time_SelectPrompt; } set { _Filtering_Time_SelectPrompt = value; OnPropertyChanged("Filtering_Time_SelectPrompt"); } }

			public string Filtering_TimeSpan { get { return _Filtering_TimeSpan; } set { _Filtering_TimeSpan = value; OnPropertyChanged("Filtering_TimeSpan"); } }

            public string Filtering_Wildcard_Percent { get { return _Filtering_Wildcard_Percent; } set { _Filtering_Wildcard_Percent = value; OnPropertyChanged("Filtering_Wildcard_Percent"); } }

            public string Filtering_Wildcard_Underscore { get { return _Filtering_Wildcard_Underscore; } set { _Filtering_Wildcard_Underscore = value; OnPropertyChanged("Filtering_Wildcard_Underscore"); } }

            public string Filtering_Wildcards { get { return _Filtering_Wildcards; } set { _Filtering_Wildcards = value; OnPropertyChanged("Filtering_Wildcards"); } }

            public string Filtering_WorkHours { get { return _Filtering_WorkHours; } set { _Filtering_WorkHours = value; OnPropertyChanged("Filtering_WorkHours"); } }

            public string Filteting_Presets { get { return _Filteting_Presets; } set { _Filteting_Presets = value; OnPropertyChanged("Filteting_Presets"); } }

            public string Format_InvalidLicense { get { return _Format_InvalidLicense; } set { _Format_InvalidLicense = value; OnPropertyChanged("Format_InvalidLicense"); } }

            public string Format_Peer { get { return _Format_Peer; } set { _Format_Peer = value; OnPropertyChanged("Format_Peer"); } }

            public string Format_Site { get { return _Format_Site; } set { _Format_Site = value; OnPropertyChanged("Format_Site"); } }

            public string Format_Slot { get { return _Format_Slot; } set { _Format_Slot = value; OnPropertyChanged("Format_Slot"); } }

            public string Format_System { get { return _Format_System; } set { _Format_System = value; OnPropertyChanged("Format_System"); } }

            public string Health_Port { get { return _Health_Port; } set { _Health_Port = value; OnPropertyChanged("Health_Port"); } }

            public string Health_Protocol { get { return _Health_Protocol; } set { _Health_Protocol = value; OnPropertyChanged("Health_Protocol"); } }

            public string Info { get { return _Info; } set { _Info = value; OnPropertyChanged("Info"); } }

            public string Info_No_Results { get { return _Info_No_Results; } set { _Info_No_Results = value; OnPropertyChanged("Info_No_Results"); } }

            public string label_Threshold_level { get { return _label_Threshold_level; } set { _label_Threshold_level = value; OnPropertyChanged("label_Threshold_level"); } }

			public string License_InvalidLicense { get { return _License_InvalidLicense; } set { _License_InvalidLicense = value; OnPropertyChanged("License_InvalidLicense"); } }

            public string LoadState_Error { get { return _LoadState_Error; } set { _LoadState_Error = value; OnPropertyChanged("LoadState_Error"); } }

            public string LoadState_Loaded { get { return _LoadState_Loaded; } set { _LoadState_Loaded = value; OnPropertyChanged("LoadState_Loaded"); } }

            public string LoadState_Loading { get { return _LoadState_Loading; } set { _LoadState_Loading = value; OnPropertyChanged("LoadState_Loading"); } }

            public string LoadState_Unloaded { get { return _LoadState_Unloaded; } set { _LoadState_Unloaded = value; OnPropertyChanged("LoadState_Unloaded"); } }

            public string Localization_FormTitle { get { return _Localization_FormTitle; } set { _Localization_FormTitle = value; OnPropertyChanged("Localization_FormTitle"); } }

            public string Network_Channels { get { return _Network_Channels; } set { _Network_Channels = value; OnPropertyChanged("Network_Channels"); } }

            public string Network_Endpoint { get { return _Network_Endpoint; } set { _Network_Endpoint = value; OnPropertyChanged("Network_Endpoint"); } }

            public string Network_Level { get { return _Network_Level; } set { _Network_Level = value; OnPropertyChanged("Network_Level"); } }

            public string Network_Master { get { return _Network_Master; } set { _Network_Master = value; OnPropertyChanged("Network_Master"); } }

            public string Network_PeerID { get { return _Network_PeerID; } set { _Network_PeerID = value; OnPropertyChanged("Network_PeerID"); } }

            public string Network_Repeater { get { return _Network_Repeater; } set { _Network_Repeater = value; OnPropertyChanged("Network_Repeater"); } }

            public string Network_SiteID { get { return _Network_SiteID; } set { _Network_SiteID = value; OnPropertyChanged("Network_SiteID"); } }

            public string Network_System { get { return _Network_System; } set { _Network_System = value; OnPropertyChanged("Network_System"); } }

            public string Network_Type { get { return _Network_Type; } set { _Network_Type = value; OnPropertyChanged("Network_Type"); } }

            public string Network_User { get { return _Network_User; } set { _Network_User = value; OnPropertyChanged("Network_User"); } }

            public string Notifications_Enable { get { return _Notifications_Enable; } set { _Notifications_Enable = value; OnPropertyChanged("Notifications_Enable"); } }

            public string NotifyClass_Location { get { return _NotifyClass_Location; } set { _NotifyClass_Location = value; OnPropertyChanged("NotifyClass_Location"); } }

            public string NotifyClass_OptionBoard { get { return _NotifyClass_OptionBoard; } set { _NotifyClass_OptionBoard = value; OnPropertyChanged("NotifyClass_OptionBoard"); } }

            public string NotifyClass_RCM { get { return _NotifyClass_RCM; } set { _NotifyClass_RCM = value; OnPropertyChanged("NotifyClass_RCM"); } }

            public string NotifyClass_Registration { get { return _NotifyClass_Registration; } set { _NotifyClass_Registration = value; OnPropertyChanged("NotifyClass_Registration"); } }

            public string NotifyClass_System { get { return _NotifyClass_System; } set { _NotifyClass_System = value; OnPropertyChanged("NotifyClass_System"); } }

            public string NotifyClass_Telemetry { get { return _NotifyClass_Telemetry; } set { _NotifyClass_Telemetry = value; OnPropertyChanged("NotifyClass_Telemetry"); } }

            public string NotifyClass_TextMessages { get { return _NotifyClass_TextMessages; } set { _NotifyClass_TextMessages = value; OnPropertyChanged("NotifyClass_TextMessages"); } }

            public string NotifyClass_Voice { get { return _NotifyClass_Voice; } set { _NotifyClass_Voice = value; OnPropertyChanged("NotifyClass_Voice"); } }

            public string Repeater_Alarms { get { return _Repeater_Alarms; } set { _Repeater_Alarms = value; OnPropertyChanged("Repeater_Alarms"); } }

            public string Report_ActivityDuringBlackout { get { return _Report_ActivityDuringBlackout; } set { _Report_ActivityDuringBlackout = value; OnPropertyChanged("Report_ActivityDuringBlackout"); } }

            public string Report_Alias { get { return _Report_Alias; } set { _Report_Alias = value; OnPropertyChanged("Report_Alias"); } }

            public string Report_AverageVoiceDuration { get { return _Report_AverageVoiceDuration; } set { _Report_AverageVoiceDuration = value; OnPropertyChanged("Report_AverageVoiceDuration"); } }

            public string Report_AvgRssi { get { return _Report_AvgRssi; } set { _Report_AvgRssi = value; OnPropertyChanged("Report_AvgRssi"); } }

            public string Report_Band_ARS { get { return _Report_Band_ARS; } set { _Report_Band_ARS = value; OnPropertyChanged("Report_Band_ARS"); } }

            public string Report_Band_GPS { get { return _Report_Band_GPS; } set { _Report_Band_GPS = value; OnPropertyChanged("Report_Band_GPS"); } }

            public string Report_Band_Group { get { return _Report_Band_Group; } set { _Report_Band_Group = value; OnPropertyChanged("Report_Band_Group"); } }

            public string Report_Band_otherProtocols { get { return _Report_Band_otherProtocols; } set { _Report_Band_otherProtocols = value; OnPropertyChanged("Report_Band_otherProtocols"); } }

            public string Report_Band_Radio { get { return _Report_Band_Radio; } set { _Report_Band_Radio = value; OnPropertyChanged("Report_Band_Radio"); } }

            public string Report_Band_totalPerc { get { return _Report_Band_totalPerc; } set { _Report_Band_totalPerc = value; OnPropertyChanged("Report_Band_totalPerc"); } }

            public string Report_Band_voice { get { return _Report_Band_voice; } set { _Report_Band_voice = value; OnPropertyChanged("Report_Band_voice"); } }

            public string Report_Duration { get { return _Report_Duration; } set { _Report_Duration = value; OnPropertyChanged("Report_Duration"); } }

            public string Report_EndTime { get { return _Report_EndTime; } set { _Report_EndTime = value; OnPropertyChanged("Report_EndTime"); } }

            public string Report_Event { get { return _Report_Event; } set { _Report_Event = value; OnPropertyChanged("Report_Event"); } }

            public string Report_EventType { get { return _Report_EventType; } set { _Report_EventType = value; OnPropertyChanged("Report_EventType"); } }

            public string Report_GpsLatitude { get { return _Report_GpsLatitude; } set { _Report_GpsLatitude = value; OnPropertyChanged("Report_GpsLatitude"); } }

            public string Report_GpsLongitude { get { return _Report_GpsLongitude; } set { _Report_GpsLongitude = value; OnPropertyChanged("Report_GpsLongitude"); } }

            public string Report_GpsRadius { get { return _Report_GpsRadius; } set { _Report_GpsRadius = value; OnPropertyChanged("Report_GpsRadius"); } }

            public string Report_GroupAlias { get { return _Report_GroupAlias; } set { _Report_GroupAlias = value; OnPropertyChanged("Report_GroupAlias"); } }

            public string Report_GroupId { get { return _Report_GroupId; } set { _Report_GroupId = value; OnPropertyChanged("Report_GroupId"); } }

            public string Report_Id { get { return _Report_Id; } set { _Report_Id = value; OnPropertyChanged("Report_Id"); } }

            public string Report_IsSuccessful { get { return _Report_IsSuccessful; } set { _Report_IsSuccessful = value; OnPropertyChanged("Report_IsSuccessful"); } }

            public string Report_OrigTarget { get { return _Report_OrigTarget; } set { _Report_OrigTarget = value; OnPropertyChanged("Report_OrigTarget"); } }

            public string Report_Others { get { return _Report_Others; } set { _Report_Others = value; OnPropertyChanged("Report_Others"); } }

            public string Report_PageNumberFormat { get { return _Report_PageNumberFormat; } set { _Report_PageNumberFormat = value; OnPropertyChanged("Report_PageNumberFormat"); } }

            public string Report_PartyRelation { get { return _Report_PartyRelation; } set { _Report_PartyRelation = value; OnPropertyChanged("Report_PartyRelation"); } }

            public string Report_PeerAlias { get { return _Report_PeerAlias; } set { _Report_PeerAlias = value; OnPropertyChanged("Report_PeerAlias"); } }

            public string Report_Perc { get { return _Report_Perc; } set { _Report_Perc = value; OnPropertyChanged("Report_Perc"); } }

            public string Report_Protocol { get { return _Report_Protocol; } set { _Report_Protocol = value; OnPropertyChanged("Report_Protocol"); } }

            public string Report_ProtocolSubType { get { return _Report_ProtocolSubType; } set { _Report_ProtocolSubType = value; OnPropertyChanged("Report_ProtocolSubType"); } }

            public string Report_RcmSource { get { return _Report_RcmSource; } set { _Report_RcmSource = value; OnPropertyChanged("Report_RcmSource"); } }

            public string Report_SiteId { get { return _Report_SiteId; } set { _Report_SiteId = value; OnPropertyChanged("Report_SiteId"); } }

            public string Report_SlotId { get { return _Report_SlotId; } set { _Report_SlotId = value; OnPropertyChanged("Report_SlotId"); } }

            public string Report_SourceAlias { get { return _Report_SourceAlias; } set { _Report_SourceAlias = value; OnPropertyChanged("Report_SourceAlias"); } }

            public string Report_SourceDiagEvent { get { return _Report_SourceDiagEvent; } set { _Report_SourceDiagEvent = value; OnPropertyChanged("Report_SourceDiagEvent"); } }

            public string Report_SourceId { get { return _Report_SourceId; } set { _Report_SourceId = value; OnPropertyChanged("Report_SourceId"); } }

            public string Report_Start { get { return _Report_Start; } set { _Report_Start = value; OnPropertyChanged("Report_Start"); } }

            public string Report_StartTime { get { return _Report_StartTime; } set { _Report_StartTime = value; OnPropertyChanged("Report_StartTime"); } }

            public string Report_Stop { get { return _Report_Stop; } set { _Report_Stop = value; OnPropertyChanged("Report_Stop"); } }

            public string Report_SystemAlias { get { return _Report_SystemAlias; } set { _Report_SystemAlias = value; OnPropertyChanged("Report_SystemAlias"); } }

            public string Report_SystemName { get { return _Report_SystemName; } set { _Report_SystemName = value; OnPropertyChanged("Report_SystemName"); } }

            public string Report_TargetAlias { get { return _Report_TargetAlias; } set { _Report_TargetAlias = value; OnPropertyChanged("Report_TargetAlias"); } }

            public string Report_TargetDiagEvent { get { return _Report_TargetDiagEvent; } set { _Report_TargetDiagEvent = value; OnPropertyChanged("Report_TargetDiagEvent"); } }

            public string Report_TargetId { get { return _Report_TargetId; } set { _Report_TargetId = value; OnPropertyChanged("Report_TargetId"); } }

            public string Report_TimeStamp { get { return _Report_TimeStamp; } set { _Report_TimeStamp = value; OnPropertyChanged("Report_TimeStamp"); } }

            public string Report_TmsMessageText { get { return _Report_TmsMessageText; } set { _Report_TmsMessageText = value; OnPropertyChanged("Report_TmsMessageText"); } }

            public string Report_TotalArsDuration { get { return _Report_TotalArsDuration; } set { _Report_TotalArsDuration = value; OnPropertyChanged("Report_TotalArsDuration"); } }

            public string Report_TotalArsPackages { get { return _Report_TotalArsPackages; } set { _Report_TotalArsPackages = value; OnPropertyChanged("Report_TotalArsPackages"); } }

            public string Report_TotalDurationPerc { get { return _Report_TotalDurationPerc; } set { _Report_TotalDurationPerc = value; OnPropertyChanged("Report_TotalDurationPerc"); } }

            public string Report_TotalGpsDuration { get { return _Report_TotalGpsDuration; } set { _Report_TotalGpsDuration = value; OnPropertyChanged("Report_TotalGpsDuration"); } }

            public string Report_TotalGpsPackages { get { return _Report_TotalGpsPackages; } set { _Report_TotalGpsPackages = value; OnPropertyChanged("Report_TotalGpsPackages"); } }

            public string Report_TotalOtherDuration { get { return _Report_TotalOtherDuration; } set { _Report_TotalOtherDuration = value; OnPropertyChanged("Report_TotalOtherDuration"); } }

            public string Report_TotalOtherPackages { get { return _Report_TotalOtherPackages; } set { _Report_TotalOtherPackages = value; OnPropertyChanged("Report_TotalOtherPackages"); } }

            public string Report_TotalPerc { get { return _Report_TotalPerc; } set { _Report_TotalPerc = value; OnPropertyChanged("Report_TotalPerc"); } }

            public string Report_TotalVoiceCalls { get { return _Report_TotalVoiceCalls; } set { _Report_TotalVoiceCalls = value; OnPropertyChanged("Report_TotalVoiceCalls"); } }

            public string Report_TotalVoiceUsage { get { return _Report_TotalVoiceUsage; } set { _Report_TotalVoiceUsage = value; OnPropertyChanged("Report_TotalVoiceUsage"); } }

            public string ReportingMode_RadiosActivity { get { return _ReportingMode_RadiosActivity; } set { _ReportingMode_RadiosActivity = value; OnPropertyChanged("ReportingMode_RadiosActivity"); } }

            public string Reports_ChannelAvgUsage { get { return _Reports_ChannelAvgUsage; } set { _Reports_ChannelAvgUsage = value; OnPropertyChanged("Reports_ChannelAvgUsage"); } }

            public string Reports_DiagEvents { get { return _Reports_DiagEvents; } set { _Reports_DiagEvents = value; OnPropertyChanged("Reports_DiagEvents"); } }

            public string Reports_FrequecnyUsage_Activity { get { return _Reports_FrequecnyUsage_Activity; } set { _Reports_FrequecnyUsage_Activity = value; OnPropertyChanged("Reports_FrequecnyUsage_Activity"); } }

            public string Reports_FrequecnyUsage_Connection { get { return _Reports_FrequecnyUsage_Connection; } set { _Reports_FrequecnyUsage_Connection = value; OnPropertyChanged("Reports_FrequecnyUsage_Connection"); } }

            public string Reports_FrequecnyUsage_Duration { get { return _Reports_FrequecnyUsage_Duration; } set { _Reports_FrequecnyUsage_Duration = value; OnPropertyChanged("Reports_FrequecnyUsage_Duration"); } }

            public string Reports_FrequecnyUsage_Percent { get { return _Reports_FrequecnyUsage_Percent; } set { _Reports_FrequecnyUsage_Percent = value; OnPropertyChanged("Reports_FrequecnyUsage_Percent"); } }

            public string Reports_FrequencyUsage_Intervals_Days { get { return _Reports_FrequencyUsage_Intervals_Days; } set { _Reports_FrequencyUsage_Intervals_Days = value; OnPropertyChanged("Reports_FrequencyUsage_Intervals_Days"); } }

            public string Reports_FrequencyUsage_Intervals_Hours { get { return _Reports_FrequencyUsage_Intervals_Hours; } set { _Reports_FrequencyUsage_Intervals_Hours = value; OnPropertyChanged("Reports_FrequencyUsage_Intervals_Hours"); } }

            public string Reports_FrequencyUsage_Intervals_Minutes { get { return _Reports_FrequencyUsage_Intervals_Minutes; } set { _Reports_FrequencyUsage_Intervals_Minutes = value; OnPropertyChanged("Reports_FrequencyUsage_Intervals_Minutes"); } }

            public string Reports_FrequencyUsage_State { get { return _Reports_FrequencyUsage_State; } set { _Reports_FrequencyUsage_State = value; OnPropertyChanged("Reports_FrequencyUsage_State"); } }

            public string Reports_GroupActivity { get { return _Reports_GroupActivity; } set { _Reports_GroupActivity = value; OnPropertyChanged("Reports_GroupActivity"); } }

            public string Reports_GroupActivityTop5 { get { return _Reports_GroupActivityTop5; } set { _Reports_GroupActivityTop5 = value; OnPropertyChanged("Reports_GroupActivityTop5"); } }

            public string Reports_RssiByThresholds { get { return _Reports_RssiByThresholds; } set { _Reports_RssiByThresholds = value; OnPropertyChanged("Reports_RssiByThresholds"); } }

            public string Reports_RssiFriequencyByThresholds { get { return _Reports_RssiFriequencyByThresholds; } set { _Reports_RssiFriequencyByThresholds = value; OnPropertyChanged("Reports_RssiFriequencyByThresholds"); } }

            public string Reports_SubscriberActivity { get { return _Reports_SubscriberActivity; } set { _Reports_SubscriberActivity = value; OnPropertyChanged("Reports_SubscriberActivity"); } }

            public string Reports_SubscriberActivityTop5 { get { return _Reports_SubscriberActivityTop5; } set { _Reports_SubscriberActivityTop5 = value; OnPropertyChanged("Reports_SubscriberActivityTop5"); } }

            public string Reports_SubscriberDataActivity { get { return _Reports_SubscriberDataActivity; } set { _Reports_SubscriberDataActivity = value; OnPropertyChanged("Reports_SubscriberDataActivity"); } }

            public string Reports_SubscriberVoiceActivity { get { return _Reports_SubscriberVoiceActivity; } set { _Reports_SubscriberVoiceActivity = value; OnPropertyChanged("Reports_SubscriberVoiceActivity"); } }

            public string ResultCode_Format_CantOpenFolder { get { return _ResultCode_Format_CantOpenFolder; } set { _ResultCode_Format_CantOpenFolder = value; OnPropertyChanged("ResultCode_Format_CantOpenFolder"); } }

            public string RssiLevel_Bad { get { return _RssiLevel_Bad; } set { _RssiLevel_Bad = value; OnPropertyChanged("RssiLevel_Bad"); } }

            public string RssiLevel_Good { get { return _RssiLevel_Good; } set { _RssiLevel_Good = value; OnPropertyChanged("RssiLevel_Good"); } }

            public string RssiLevel_Poor { get { return _RssiLevel_Poor; } set { _RssiLevel_Poor = value; OnPropertyChanged("RssiLevel_Poor"); } }

            public string RssiLevel_Satisfactory { get { return _RssiLevel_Satisfactory; } set { _RssiLevel_Satisfactory = value; OnPropertyChanged("RssiLevel_Satisfactory"); } }

            public string RssiLevel_VeryGood { get { return _RssiLevel_VeryGood; } set { _RssiLevel_VeryGood = value; OnPropertyChanged("RssiLevel_VeryGood"); } }

            public string SLA_Enable { get { return _SLA_Enable; } set { _SLA_Enable = value; OnPropertyChanged("SLA_Enable"); } }

            public string SLA_EventDuration { get { return _SLA_EventDuration; } set { _SLA_EventDuration = value; OnPropertyChanged("SLA_EventDuration"); } }

            public string SLA_EventsToTrigger { get { return _SLA_EventsToTrigger; } set { _SLA_EventsToTrigger = value; OnPropertyChanged("SLA_EventsToTrigger"); } }

            public string SLA_ThresholdValue { get { return _SLA_ThresholdValue; } set { _SLA_ThresholdValue = value; OnPropertyChanged("SLA_ThresholdValue"); } }

            public string SLA_TimeToFirstReaction { get { return _SLA_TimeToFirstReaction; } set { _SLA_TimeToFirstReaction = value; OnPropertyChanged("SLA_TimeToFirstReaction"); } }

            public string SLA_TimeToResolution { get { return _SLA_TimeToResolution; } set { _SLA_TimeToResolution = value; OnPropertyChanged("SLA_TimeToResolution"); } }

            public string SwiftAgent_Gateway { get { return _SwiftAgent_Gateway; } set { _SwiftAgent_Gateway = value; OnPropertyChanged("SwiftAgent_Gateway"); } }

            public string SwiftAgent_Radio { get { return _SwiftAgent_Radio; } set { _SwiftAgent_Radio = value; OnPropertyChanged("SwiftAgent_Radio"); } }

            public string text_AllMessages { get { return _text_AllMessages; } set { _text_AllMessages = value; OnPropertyChanged("text_AllMessages"); } }

            public string text_ArsMessages { get { return _text_ArsMessages; } set { _text_ArsMessages = value; OnPropertyChanged("text_ArsMessages"); } }

            public string text_channels { get { return _text_channels; } set { _text_channels = value; OnPropertyChanged("text_channels"); } }

            public string Enum_ChannelsSeriesType_Busy { get { return _Enum_ChannelsSeriesType_Busy; } set { _Enum_ChannelsSeriesType_Busy = value; OnPropertyChanged("Enum_ChannelsSeriesType_Busy"); } }

            public string Enum_ChannelsSeriesType_Disconnected { get { return _Enum_ChannelsSeriesType_Disconnected; } set { _Enum_ChannelsSeriesType_Disconnected = value; OnPropertyChanged("Enum_ChannelsSeriesType_Disconnected"); } }

            public string Enum_ChannelsSeriesType_All { get { return _Enum_ChannelsSeriesType_All; } set { _Enum_ChannelsSeriesType_All = value; OnPropertyChanged("Enum_ChannelsSeriesType_All"); } }

            public string text_Format_GoToTimeframe { get { return _text_Format_GoToTimeframe; } set { _text_Format_GoToTimeframe = value; OnPropertyChanged("text_Format_GoToTimeframe"); } }

            public string Text_GoTo_Blackouts { get { return _Text_GoTo_Blackouts; } set { _Text_GoTo_Blackouts = value; OnPropertyChanged("Text_GoTo_Blackouts"); } }

            public string Text_GoTo_LoadingLevels { get { return _Text_GoTo_LoadingLevels; } set { _Text_GoTo_LoadingLevels = value; OnPropertyChanged("Text_GoTo_LoadingLevels"); } }

            public string Text_GoToEngineeringView { get { return _Text_GoToEngineeringView; } set { _Text_GoToEngineeringView = value; OnPropertyChanged("Text_GoToEngineeringView"); } }

            public string text_GpsMessages { get { return _text_GpsMessages; } set { _text_GpsMessages = value; OnPropertyChanged("text_GpsMessages"); } }

            public string text_NoData { get { return _text_NoData; } set { _text_NoData = value; OnPropertyChanged("text_NoData"); } }

            public string Text_NotEnoughRssiPackets { get { return _Text_NotEnoughRssiPackets; } set { _Text_NotEnoughRssiPackets = value; OnPropertyChanged("Text_NotEnoughRssiPackets"); } }

            public string text_OtherMessages { get { return _text_OtherMessages; } set { _text_OtherMessages = value; OnPropertyChanged("text_OtherMessages"); } }

            public string Text_slot1 { get { return _Text_slot1; } set { _Text_slot1 = value; OnPropertyChanged("Text_slot1"); } }
            #endregion
        }
    }
}
