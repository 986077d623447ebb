#pragma warning disable 1591

namespace GALVETIX.Watch.Objects.Properties {
    
    
    public partial class Resources {

		private partial class Resources_DO : IResources_DO, System.ComponentModel.INotifyPropertyChanged {
			public string WatchServerTimeStamp { 
			    get {
					return _WatchServerTimeStamp; 
				}
				set {
					_WatchServerTimeStamp = value;
					OnPropertyChanged("WatchServerTimeStamp");
				}
			}		
			public string AllRadios_text { 
			    get {
					return _AllRadios_text; 
				}
				set {
					_AllRadios_text = value;
					OnPropertyChanged("AllRadios_text");
				}
			}		
			public string Enum_TransmitPowerLevelValues_PWR_LVL_HIGH { 
			    get {
					return _Enum_TransmitPowerLevelValues_PWR_LVL_HIGH; 
				}
				set {
					_Enum_TransmitPowerLevelValues_PWR_LVL_HIGH = value;
					OnPropertyChanged("Enum_TransmitPowerLevelValues_PWR_LVL_HIGH");
				}
			}		
			public string Enum_TransmitPowerLevelValues_PWR_LVL_LOW { 
			    get {
					return _Enum_TransmitPowerLevelValues_PWR_LVL_LOW; 
				}
				set {
					_Enum_TransmitPowerLevelValues_PWR_LVL_LOW = value;
					OnPropertyChanged("Enum_TransmitPowerLevelValues_PWR_LVL_LOW");
				}
			}		
			public string Notify_BlackoutBody { 
			    get {
					return _Notify_BlackoutBody; 
				}
				set {
					_Notify_BlackoutBody = value;
					OnPropertyChanged("Notify_BlackoutBody");
				}
			}		
			public string Notify_BlackoutSubj { 
			    get {
					return _Notify_BlackoutSubj; 
				}
				set {
					_Notify_BlackoutSubj = value;
					OnPropertyChanged("Notify_BlackoutSubj");
				}
			}		
			public string Agent_Analog { 
			    get {
					return _Agent_Analog; 
				}
				set {
					_Agent_Analog = value;
					OnPropertyChanged("Agent_Analog");
				}
			}		
			public string Agent_ChannelNo { 
			    get {
					return _Agent_ChannelNo; 
				}
				set {
					_Agent_ChannelNo = value;
					OnPropertyChanged("Agent_ChannelNo");
				}
			}		
			public string Agent_Digital { 
			    get {
					return _Agent_Digital; 
				}
				set {
					_Agent_Digital = value;
					OnPropertyChanged("Agent_Digital");
				}
			}		
			public string Agent_firmwareVer { 
			    get {
					return _Agent_firmwareVer; 
				}
				set {
					_Agent_firmwareVer = value;
					OnPropertyChanged("Agent_firmwareVer");
				}
			}		
			public string Agent_IP { 
			    get {
					return _Agent_IP; 
				}
				set {
					_Agent_IP = value;
					OnPropertyChanged("Agent_IP");
				}
			}		
			public string Agent_ModelNumber { 
			    get {
					return _Agent_ModelNumber; 
				}
				set {
					_Agent_ModelNumber = value;
					OnPropertyChanged("Agent_ModelNumber");
				}
			}		
			public string Agent_Name { 
			    get {
					return _Agent_Name; 
				}
				set {
					_Agent_Name = value;
					OnPropertyChanged("Agent_Name");
				}
			}		
			public string Agent_ObLink { 
			    get {
					return _Agent_ObLink; 
				}
				set {
					_Agent_ObLink = value;
					OnPropertyChanged("Agent_ObLink");
				}
			}		
			public string Agent_Port { 
			    get {
					return _Agent_Port; 
				}
				set {
					_Agent_Port = value;
					OnPropertyChanged("Agent_Port");
				}
			}		
			public string Agent_RadioLink { 
			    get {
					return _Agent_RadioLink; 
				}
				set {
					_Agent_RadioLink = value;
					OnPropertyChanged("Agent_RadioLink");
				}
			}		
			public string Agent_RFBand { 
			    get {
					return _Agent_RFBand; 
				}
				set {
					_Agent_RFBand = value;
					OnPropertyChanged("Agent_RFBand");
				}
			}		
			public string Agent_serial { 
			    get {
					return _Agent_serial; 
				}
				set {
					_Agent_serial = value;
					OnPropertyChanged("Agent_serial");
				}
			}		
			public string Agent_str_connected { 
			    get {
					return _Agent_str_connected; 
				}
				set {
					_Agent_str_connected = value;
					OnPropertyChanged("Agent_str_connected");
				}
			}		
			public string Agent_str_notConnected { 
			    get {
					return _Agent_str_notConnected; 
				}
				set {
					_Agent_str_notConnected = value;
					OnPropertyChanged("Agent_str_notConnected");
				}
			}		
			public string Agent_type { 
			    get {
					return _Agent_type; 
				}
				set {
					_Agent_type = value;
					OnPropertyChanged("Agent_type");
				}
			}		
			public string Agent_zone { 
			    get {
					return _Agent_zone; 
				}
				set {
					_Agent_zone = value;
					OnPropertyChanged("Agent_zone");
				}
			}		
			public string Enum_SubscriberType_AllowAll { 
			    get {
					return _Enum_SubscriberType_AllowAll; 
				}
				set {
					_Enum_SubscriberType_AllowAll = value;
					OnPropertyChanged("Enum_SubscriberType_AllowAll");
				}
			}		
			public string Enum_SubscriberType_Mask { 
			    get {
					return _Enum_SubscriberType_Mask; 
				}
				set {
					_Enum_SubscriberType_Mask = value;
					OnPropertyChanged("Enum_SubscriberType_Mask");
				}
			}		
			public string Enum_SubscriberType_Range { 
			    get {
					return _Enum_SubscriberType_Range; 
				}
				set {
					_Enum_SubscriberType_Range = value;
					OnPropertyChanged("Enum_SubscriberType_Range");
				}
			}		
			public string Enum_SubscriberType_Single { 
			    get {
					return _Enum_SubscriberType_Single; 
				}
				set {
					_Enum_SubscriberType_Single = value;
					OnPropertyChanged("Enum_SubscriberType_Single");
				}
			}		
			public string Enum_DateRangeType_Before { 
			    get {
					return _Enum_DateRangeType_Before; 
				}
				set {
					_Enum_DateRangeType_Before = value;
					OnPropertyChanged("Enum_DateRangeType_Before");
				}
			}		
			public string Enum_DateRangeType_Between { 
			    get {
					return _Enum_DateRangeType_Between; 
				}
				set {
					_Enum_DateRangeType_Between = value;
					OnPropertyChanged("Enum_DateRangeType_Between");
				}
			}		
			public string Enum_DateRangeType_Since { 
			    get {
					return _Enum_DateRangeType_Since; 
				}
				set {
					_Enum_DateRangeType_Since = value;
					OnPropertyChanged("Enum_DateRangeType_Since");
				}
			}		
			public string Enum_TimeParamsType_AllTime { 
			    get {
					return _Enum_TimeParamsType_AllTime; 
				}
				set {
					_Enum_TimeParamsType_AllTime = value;
					OnPropertyChanged("Enum_TimeParamsType_AllTime");
				}
			}		
			public string Enum_TimeParamsType_DateRange { 
			    get {
					return _Enum_TimeParamsType_DateRange; 
				}
				set {
					_Enum_TimeParamsType_DateRange = value;
					OnPropertyChanged("Enum_TimeParamsType_DateRange");
				}
			}		
			public string Enum_TimeParamsType_DateTimeRange { 
			    get {
					return _Enum_TimeParamsType_DateTimeRange; 
				}
				set {
					_Enum_TimeParamsType_DateTimeRange = value;
					OnPropertyChanged("Enum_TimeParamsType_DateTimeRange");
				}
			}		
			public string Time_range { 
			    get {
					return _Time_range; 
				}
				set {
					_Time_range = value;
					OnPropertyChanged("Time_range");
				}
			}		
			public string StringSite { 
			    get {
					return _StringSite; 
				}
				set {
					_StringSite = value;
					OnPropertyChanged("StringSite");
				}
			}		
			public string StringPeer { 
			    get {
					return _StringPeer; 
				}
				set {
					_StringPeer = value;
					OnPropertyChanged("StringPeer");
				}
			}		
			public string StringSlot { 
			    get {
					return _StringSlot; 
				}
				set {
					_StringSlot = value;
					OnPropertyChanged("StringSlot");
				}
			}		
			public string License_InvalidLicenseCaption { 
			    get {
					return _License_InvalidLicenseCaption; 
				}
				set {
					_License_InvalidLicenseCaption = value;
					OnPropertyChanged("License_InvalidLicenseCaption");
				}
			}		
			public string Enum_WorkHoursType_SameEachDay { 
			    get {
					return _Enum_WorkHoursType_SameEachDay; 
				}
				set {
					_Enum_WorkHoursType_SameEachDay = value;
					OnPropertyChanged("Enum_WorkHoursType_SameEachDay");
				}
			}		
			public string Enum_WorkHoursType_TwentyFourXSeven { 
			    get {
					return _Enum_WorkHoursType_TwentyFourXSeven; 
				}
				set {
					_Enum_WorkHoursType_TwentyFourXSeven = value;
					OnPropertyChanged("Enum_WorkHoursType_TwentyFourXSeven");
				}
			}		
			public string Enum_WorkHoursType_VaryByDay { 
			    get {
					return _Enum_WorkHoursType_VaryByDay; 
				}
				set {
					_Enum_WorkHoursType_VaryByDay = value;
					OnPropertyChanged("Enum_WorkHoursType_VaryByDay");
				}
			}		
			public string WorkHours_Caption { 
			    get {
					return _WorkHours_Caption; 
				}
				set {
					_WorkHours_Caption = value;
					OnPropertyChanged("WorkHours_Caption");
				}
			}		
			public string Enum_RadioLinkType_GPIO { 
			    get {
					return _Enum_RadioLinkType_GPIO; 
				}
				set {
					_Enum_RadioLinkType_GPIO = value;
					OnPropertyChanged("Enum_RadioLinkType_GPIO");
				}
			}		
			public string Enum_RadioLinkType_None { 
			    get {
					return _Enum_RadioLinkType_None; 
				}
				set {
					_Enum_RadioLinkType_None = value;
					OnPropertyChanged("Enum_RadioLinkType_None");
				}
			}		
			public string Enum_RadioLinkType_OptionBoard { 
			    get {
					return _Enum_RadioLinkType_OptionBoard; 
				}
				set {
					_Enum_RadioLinkType_OptionBoard = value;
					OnPropertyChanged("Enum_RadioLinkType_OptionBoard");
				}
			}		
			public string Enum_RCMCallSources_NaiApplication { 
			    get {
					return _Enum_RCMCallSources_NaiApplication; 
				}
				set {
					_Enum_RCMCallSources_NaiApplication = value;
					OnPropertyChanged("Enum_RCMCallSources_NaiApplication");
				}
			}		
			public string Enum_RCMCallSources_PhonePatch { 
			    get {
					return _Enum_RCMCallSources_PhonePatch; 
				}
				set {
					_Enum_RCMCallSources_PhonePatch = value;
					OnPropertyChanged("Enum_RCMCallSources_PhonePatch");
				}
			}		
			public string Enum_RCMCallSources_Radio { 
			    get {
					return _Enum_RCMCallSources_Radio; 
				}
				set {
					_Enum_RCMCallSources_Radio = value;
					OnPropertyChanged("Enum_RCMCallSources_Radio");
				}
			}		
			public string Enum_RCMCallSources_RemoteSite { 
			    get {
					return _Enum_RCMCallSources_RemoteSite; 
				}
				set {
					_Enum_RCMCallSources_RemoteSite = value;
					OnPropertyChanged("Enum_RCMCallSources_RemoteSite");
				}
			}		
			public string Enum_RCMCallSources_Unknown { 
			    get {
					return _Enum_RCMCallSources_Unknown; 
				}
				set {
					_Enum_RCMCallSources_Unknown = value;
					OnPropertyChanged("Enum_RCMCallSources_Unknown");
				}
			}		
			public string Notify_EnterpriseMonitoringActive { 
			    get {
					return _Notify_EnterpriseMonitoringActive; 
				}
				set {
					_Notify_EnterpriseMonitoringActive = value;
					OnPropertyChanged("Notify_EnterpriseMonitoringActive");
				}
			}		
			public string Notify_EnterpriseMonitoringDown { 
			    get {
					return _Notify_EnterpriseMonitoringDown; 
				}
				set {
					_Notify_EnterpriseMonitoringDown = value;
					OnPropertyChanged("Notify_EnterpriseMonitoringDown");
				}
			}		
			public string Notify_EnterpriseServiceActive { 
			    get {
					return _Notify_EnterpriseServiceActive; 
				}
				set {
					_Notify_EnterpriseServiceActive = value;
					OnPropertyChanged("Notify_EnterpriseServiceActive");
				}
			}		
			public string Notify_EnterpriseServiceDown { 
			    get {
					return _Notify_EnterpriseServiceDown; 
				}
				set {
					_Notify_EnterpriseServiceDown = value;
					OnPropertyChanged("Notify_EnterpriseServiceDown");
				}
			}		
			public string Agent_RadioConnected { 
			    get {
					return _Agent_RadioConnected; 
				}
				set {
					_Agent_RadioConnected = value;
					OnPropertyChanged("Agent_RadioConnected");
				}
			}		
			public string Agent_RadioNotConnected { 
			    get {
					return _Agent_RadioNotConnected; 
				}
				set {
					_Agent_RadioNotConnected = value;
					OnPropertyChanged("Agent_RadioNotConnected");
				}
			}		
			public string Enum_EventTypes_DeKey { 
			    get {
					return _Enum_EventTypes_DeKey; 
				}
				set {
					_Enum_EventTypes_DeKey = value;
					OnPropertyChanged("Enum_EventTypes_DeKey");
				}
			}		
			public string Enum_EventTypes_Interrupt { 
			    get {
					return _Enum_EventTypes_Interrupt; 
				}
				set {
					_Enum_EventTypes_Interrupt = value;
					OnPropertyChanged("Enum_EventTypes_Interrupt");
				}
			}		
			public string Filter_TimePreset_10min { 
			    get {
					return _Filter_TimePreset_10min; 
				}
				set {
					_Filter_TimePreset_10min = value;
					OnPropertyChanged("Filter_TimePreset_10min");
				}
			}		
			public string Filter_TimePreset_15min { 
			    get {
					return _Filter_TimePreset_15min; 
				}
				set {
					_Filter_TimePreset_15min = value;
					OnPropertyChanged("Filter_TimePreset_15min");
				}
			}		
			public string Filter_TimePreset_1h { 
			    get {
					return _Filter_TimePreset_1h; 
				}
				set {
					_Filter_TimePreset_1h = value;
					OnPropertyChanged("Filter_TimePreset_1h");
				}
			}		
			public string Filter_TimePreset_1min { 
			    get {
					return _Filter_TimePreset_1min; 
				}
				set {
					_Filter_TimePreset_1min = value;
					OnPropertyChanged("Filter_TimePreset_1min");
				}
			}		
			public string Filter_TimePreset_5min { 
			    get {
					return _Filter_TimePreset_5min; 
				}
				set {
					_Filter_TimePreset_5min = value;
					OnPropertyChanged("Filter_TimePreset_5min");
				}
			}		
			public string Enum_NotifyClass_Location { 
			    get {
					return _Enum_NotifyClass_Location; 
				}
				set {
					_Enum_NotifyClass_Location = value;
					OnPropertyChanged("Enum_NotifyClass_Location");
				}
			}		
			public string Enum_NotifyClass_OptionBoard { 
			    get {
					return _Enum_NotifyClass_OptionBoard; 
				}
				set {
					_Enum_NotifyClass_OptionBoard = value;
					OnPropertyChanged("Enum_NotifyClass_OptionBoard");
				}
			}		
			public string Enum_NotifyClass_Registration { 
			    get {
					return _Enum_NotifyClass_Registration; 
				}
				set {
					_Enum_NotifyClass_Registration = value;
					OnPropertyChanged("Enum_NotifyClass_Registration");
				}
			}		
			public string Enum_NotifyClass_System { 
			    get {
					return _Enum_NotifyClass_System; 
				}
				set {
					_Enum_NotifyClass_System = value;
					OnPropertyChanged("Enum_NotifyClass_System");
				}
			}		
			public string Enum_NotifyClass_Telemetry { 
			    get {
					return _Enum_NotifyClass_Telemetry; 
				}
				set {
					_Enum_NotifyClass_Telemetry = value;
					OnPropertyChanged("Enum_NotifyClass_Telemetry");
				}
			}		
			public string Enum_NotifyClass_TextMessages { 
			    get {
					return _Enum_NotifyClass_TextMessages; 
				}
				set {
					_Enum_NotifyClass_TextMessages = value;
					OnPropertyChanged("Enum_NotifyClass_TextMessages");
				}
			}		
			public string Enum_NotifyClass_Voice { 
			    get {
					return _Enum_NotifyClass_Voice; 
				}
				set {
					_Enum_NotifyClass_Voice = value;
					OnPropertyChanged("Enum_NotifyClass_Voice");
				}
			}		
			public string NSC_ARS_AcknowledgementFailure { 
			    get {
					return _NSC_ARS_AcknowledgementFailure; 
				}
				set {
					_NSC_ARS_AcknowledgementFailure = value;
					OnPropertyChanged("NSC_ARS_AcknowledgementFailure");
				}
			}		
			public string NSC_ARS_AcknowledgementSuccess { 
			    get {
					return _NSC_ARS_AcknowledgementSuccess; 
				}
				set {
					_NSC_ARS_AcknowledgementSuccess = value;
					OnPropertyChanged("NSC_ARS_AcknowledgementSuccess");
				}
			}		
			public string NSC_ARS_Query { 
			    get {
					return _NSC_ARS_Query; 
				}
				set {
					_NSC_ARS_Query = value;
					OnPropertyChanged("NSC_ARS_Query");
				}
			}		
			public string NSC_ARS_Register { 
			    get {
					return _NSC_ARS_Register; 
				}
				set {
					_NSC_ARS_Register = value;
					OnPropertyChanged("NSC_ARS_Register");
				}
			}		
			public string NSC_ARS_Unregister { 
			    get {
					return _NSC_ARS_Unregister; 
				}
				set {
					_NSC_ARS_Unregister = value;
					OnPropertyChanged("NSC_ARS_Unregister");
				}
			}		
			public string NSC_broadcastCall { 
			    get {
					return _NSC_broadcastCall; 
				}
				set {
					_NSC_broadcastCall = value;
					OnPropertyChanged("NSC_broadcastCall");
				}
			}		
			public string NSC_GPS_Emergency { 
			    get {
					return _NSC_GPS_Emergency; 
				}
				set {
					_NSC_GPS_Emergency = value;
					OnPropertyChanged("NSC_GPS_Emergency");
				}
			}		
			public string NSC_GPS_ImmediateLocationReportNoData { 
			    get {
					return _NSC_GPS_ImmediateLocationReportNoData; 
				}
				set {
					_NSC_GPS_ImmediateLocationReportNoData = value;
					OnPropertyChanged("NSC_GPS_ImmediateLocationReportNoData");
				}
			}		
			public string NSC_GPS_ImmediateLocationReportWithData { 
			    get {
					return _NSC_GPS_ImmediateLocationReportWithData; 
				}
				set {
					_NSC_GPS_ImmediateLocationReportWithData = value;
					OnPropertyChanged("NSC_GPS_ImmediateLocationReportWithData");
				}
			}		
			public string NSC_GPS_ImmediateLocationRequest { 
			    get {
					return _NSC_GPS_ImmediateLocationRequest; 
				}
				set {
					_NSC_GPS_ImmediateLocationRequest = value;
					OnPropertyChanged("NSC_GPS_ImmediateLocationRequest");
				}
			}		
			public string NSC_GPS_Query { 
			    get {
					return _NSC_GPS_Query; 
				}
				set {
					_NSC_GPS_Query = value;
					OnPropertyChanged("NSC_GPS_Query");
				}
			}		
			public string NSC_GPS_SwiftV2_Query { 
			    get {
					return _NSC_GPS_SwiftV2_Query; 
				}
				set {
					_NSC_GPS_SwiftV2_Query = value;
					OnPropertyChanged("NSC_GPS_SwiftV2_Query");
				}
			}		
			public string NSC_GPS_SwiftV2_Trigger { 
			    get {
					return _NSC_GPS_SwiftV2_Trigger; 
				}
				set {
					_NSC_GPS_SwiftV2_Trigger = value;
					OnPropertyChanged("NSC_GPS_SwiftV2_Trigger");
				}
			}		
			public string NSC_GPS_Trigger { 
			    get {
					return _NSC_GPS_Trigger; 
				}
				set {
					_NSC_GPS_Trigger = value;
					OnPropertyChanged("NSC_GPS_Trigger");
				}
			}		
			public string NSC_GPS_TriggeredLocationReportNoData { 
			    get {
					return _NSC_GPS_TriggeredLocationReportNoData; 
				}
				set {
					_NSC_GPS_TriggeredLocationReportNoData = value;
					OnPropertyChanged("NSC_GPS_TriggeredLocationReportNoData");
				}
			}		
			public string NSC_GPS_TriggeredLocationReportWithData { 
			    get {
					return _NSC_GPS_TriggeredLocationReportWithData; 
				}
				set {
					_NSC_GPS_TriggeredLocationReportWithData = value;
					OnPropertyChanged("NSC_GPS_TriggeredLocationReportWithData");
				}
			}		
			public string NSC_GPS_TriggeredLocationStartAnswerFailure { 
			    get {
					return _NSC_GPS_TriggeredLocationStartAnswerFailure; 
				}
				set {
					_NSC_GPS_TriggeredLocationStartAnswerFailure = value;
					OnPropertyChanged("NSC_GPS_TriggeredLocationStartAnswerFailure");
				}
			}		
			public string NSC_GPS_TriggeredLocationStartAnswerSuccess { 
			    get {
					return _NSC_GPS_TriggeredLocationStartAnswerSuccess; 
				}
				set {
					_NSC_GPS_TriggeredLocationStartAnswerSuccess = value;
					OnPropertyChanged("NSC_GPS_TriggeredLocationStartAnswerSuccess");
				}
			}		
			public string NSC_GPS_TriggeredLocationStartRequest { 
			    get {
					return _NSC_GPS_TriggeredLocationStartRequest; 
				}
				set {
					_NSC_GPS_TriggeredLocationStartRequest = value;
					OnPropertyChanged("NSC_GPS_TriggeredLocationStartRequest");
				}
			}		
			public string NSC_GPS_TriggeredLocationStopAnswerFailure { 
			    get {
					return _NSC_GPS_TriggeredLocationStopAnswerFailure; 
				}
				set {
					_NSC_GPS_TriggeredLocationStopAnswerFailure = value;
					OnPropertyChanged("NSC_GPS_TriggeredLocationStopAnswerFailure");
				}
			}		
			public string NSC_GPS_TriggeredLocationStopAnswerSuccess { 
			    get {
					return _NSC_GPS_TriggeredLocationStopAnswerSuccess; 
				}
				set {
					_NSC_GPS_TriggeredLocationStopAnswerSuccess = value;
					OnPropertyChanged("NSC_GPS_TriggeredLocationStopAnswerSuccess");
				}
			}		
			public string NSC_GPS_TriggeredLocationStopRequest { 
			    get {
					return _NSC_GPS_TriggeredLocationStopRequest; 
				}
				set {
					_NSC_GPS_TriggeredLocationStopRequest = value;
					OnPropertyChanged("NSC_GPS_TriggeredLocationStopRequest");
				}
			}		
			public string NSC_GPS_UnsolicitedLocationReport { 
			    get {
					return _NSC_GPS_UnsolicitedLocationReport; 
				}
				set {
					_NSC_GPS_UnsolicitedLocationReport = value;
					OnPropertyChanged("NSC_GPS_UnsolicitedLocationReport");
				}
			}		
			public string NSC_GPS_XRT { 
			    get {
					return _NSC_GPS_XRT; 
				}
				set {
					_NSC_GPS_XRT = value;
					OnPropertyChanged("NSC_GPS_XRT");
				}
			}		
			public string NSC_groupCall { 
			    get {
					return _NSC_groupCall; 
				}
				set {
					_NSC_groupCall = value;
					OnPropertyChanged("NSC_groupCall");
				}
			}		
			public string NSC_SYS_MAX_GroupDataCall { 
			    get {
					return _NSC_SYS_MAX_GroupDataCall; 
				}
				set {
					_NSC_SYS_MAX_GroupDataCall = value;
					OnPropertyChanged("NSC_SYS_MAX_GroupDataCall");
				}
			}		
			public string NSC_SYS_MAX_GroupShortData { 
			    get {
					return _NSC_SYS_MAX_GroupShortData; 
				}
				set {
					_NSC_SYS_MAX_GroupShortData = value;
					OnPropertyChanged("NSC_SYS_MAX_GroupShortData");
				}
			}		
			public string NSC_SYS_MAX_IndividualDataCall { 
			    get {
					return _NSC_SYS_MAX_IndividualDataCall; 
				}
				set {
					_NSC_SYS_MAX_IndividualDataCall = value;
					OnPropertyChanged("NSC_SYS_MAX_IndividualDataCall");
				}
			}		
			public string NSC_SYS_MAX_IndividualShortData { 
			    get {
					return _NSC_SYS_MAX_IndividualShortData; 
				}
				set {
					_NSC_SYS_MAX_IndividualShortData = value;
					OnPropertyChanged("NSC_SYS_MAX_IndividualShortData");
				}
			}		
			public string NSC_Voice_MAX_Phone_GroupCall { 
			    get {
					return _NSC_Voice_MAX_Phone_GroupCall; 
				}
				set {
					_NSC_Voice_MAX_Phone_GroupCall = value;
					OnPropertyChanged("NSC_Voice_MAX_Phone_GroupCall");
				}
			}		
			public string NSC_Voice_MAX_Phone_IndividualCall { 
			    get {
					return _NSC_Voice_MAX_Phone_IndividualCall; 
				}
				set {
					_NSC_Voice_MAX_Phone_IndividualCall = value;
					OnPropertyChanged("NSC_Voice_MAX_Phone_IndividualCall");
				}
			}		
			public string NSC_Voice_MAX_Phone_MultiSiteAllCall { 
			    get {
					return _NSC_Voice_MAX_Phone_MultiSiteAllCall; 
				}
				set {
					_NSC_Voice_MAX_Phone_MultiSiteAllCall = value;
					OnPropertyChanged("NSC_Voice_MAX_Phone_MultiSiteAllCall");
				}
			}		
			public string NSC_Voice_MAX_Phone_SiteAllCall { 
			    get {
					return _NSC_Voice_MAX_Phone_SiteAllCall; 
				}
				set {
					_NSC_Voice_MAX_Phone_SiteAllCall = value;
					OnPropertyChanged("NSC_Voice_MAX_Phone_SiteAllCall");
				}
			}		
			public string NSC_Voice_MAX_Phone_SystemAllCall { 
			    get {
					return _NSC_Voice_MAX_Phone_SystemAllCall; 
				}
				set {
					_NSC_Voice_MAX_Phone_SystemAllCall = value;
					OnPropertyChanged("NSC_Voice_MAX_Phone_SystemAllCall");
				}
			}		
			public string NSC_SYS_MAX_ConfirmedGroupStatus { 
			    get {
					return _NSC_SYS_MAX_ConfirmedGroupStatus; 
				}
				set {
					_NSC_SYS_MAX_ConfirmedGroupStatus = value;
					OnPropertyChanged("NSC_SYS_MAX_ConfirmedGroupStatus");
				}
			}		
			public string NSC_RCM_MAX_CWIDend { 
			    get {
					return _NSC_RCM_MAX_CWIDend; 
				}
				set {
					_NSC_RCM_MAX_CWIDend = value;
					OnPropertyChanged("NSC_RCM_MAX_CWIDend");
				}
			}		
			public string NSC_RCM_MAX_CWIDstart { 
			    get {
					return _NSC_RCM_MAX_CWIDstart; 
				}
				set {
					_NSC_RCM_MAX_CWIDstart = value;
					OnPropertyChanged("NSC_RCM_MAX_CWIDstart");
				}
			}		
			public string NSC_MAX_SYS_EmergencyAlarm { 
			    get {
					return _NSC_MAX_SYS_EmergencyAlarm; 
				}
				set {
					_NSC_MAX_SYS_EmergencyAlarm = value;
					OnPropertyChanged("NSC_MAX_SYS_EmergencyAlarm");
				}
			}		
			public string NSC_RCM_MAX_FCC1start { 
			    get {
					return _NSC_RCM_MAX_FCC1start; 
				}
				set {
					_NSC_RCM_MAX_FCC1start = value;
					OnPropertyChanged("NSC_RCM_MAX_FCC1start");
				}
			}		
			public string NSC_RCM_MAX_FCC2start { 
			    get {
					return _NSC_RCM_MAX_FCC2start; 
				}
				set {
					_NSC_RCM_MAX_FCC2start = value;
					OnPropertyChanged("NSC_RCM_MAX_FCC2start");
				}
			}		
			public string NSC_RCM_MAX_FCCcleared { 
			    get {
					return _NSC_RCM_MAX_FCCcleared; 
				}
				set {
					_NSC_RCM_MAX_FCCcleared = value;
					OnPropertyChanged("NSC_RCM_MAX_FCCcleared");
				}
			}		
			public string NSC_SYS_MAX_GroupStatus { 
			    get {
					return _NSC_SYS_MAX_GroupStatus; 
				}
				set {
					_NSC_SYS_MAX_GroupStatus = value;
					OnPropertyChanged("NSC_SYS_MAX_GroupStatus");
				}
			}		
			public string NSC_RCM_MAX_GroupVoiceInterrupt { 
			    get {
					return _NSC_RCM_MAX_GroupVoiceInterrupt; 
				}
				set {
					_NSC_RCM_MAX_GroupVoiceInterrupt = value;
					OnPropertyChanged("NSC_RCM_MAX_GroupVoiceInterrupt");
				}
			}		
			public string NSC_SYS_MAX_IndividualStatus { 
			    get {
					return _NSC_SYS_MAX_IndividualStatus; 
				}
				set {
					_NSC_SYS_MAX_IndividualStatus = value;
					OnPropertyChanged("NSC_SYS_MAX_IndividualStatus");
				}
			}		
			public string NSC_RCM_MAX_IndividualVoiceInterrupt { 
			    get {
					return _NSC_RCM_MAX_IndividualVoiceInterrupt; 
				}
				set {
					_NSC_RCM_MAX_IndividualVoiceInterrupt = value;
					OnPropertyChanged("NSC_RCM_MAX_IndividualVoiceInterrupt");
				}
			}		
			public string NSC_SYS_MAX_Kill { 
			    get {
					return _NSC_SYS_MAX_Kill; 
				}
				set {
					_NSC_SYS_MAX_Kill = value;
					OnPropertyChanged("NSC_SYS_MAX_Kill");
				}
			}		
			public string NSC_SYS_MAX_Revive { 
			    get {
					return _NSC_SYS_MAX_Revive; 
				}
				set {
					_NSC_SYS_MAX_Revive = value;
					OnPropertyChanged("NSC_SYS_MAX_Revive");
				}
			}		
			public string NSC_SYS_MAX_Stun { 
			    get {
					return _NSC_SYS_MAX_Stun; 
				}
				set {
					_NSC_SYS_MAX_Stun = value;
					OnPropertyChanged("NSC_SYS_MAX_Stun");
				}
			}		
			public string NSC_SYS_MAX_UserLogInSignIn { 
			    get {
					return _NSC_SYS_MAX_UserLogInSignIn; 
				}
				set {
					_NSC_SYS_MAX_UserLogInSignIn = value;
					OnPropertyChanged("NSC_SYS_MAX_UserLogInSignIn");
				}
			}		
			public string NSC_SYS_MAX_UserLogInSignOut { 
			    get {
					return _NSC_SYS_MAX_UserLogInSignOut; 
				}
				set {
					_NSC_SYS_MAX_UserLogInSignOut = value;
					OnPropertyChanged("NSC_SYS_MAX_UserLogInSignOut");
				}
			}		
		}
    }
}
#pragma warning restore 1591
