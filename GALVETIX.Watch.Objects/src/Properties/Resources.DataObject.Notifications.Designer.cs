namespace GALVETIX.Watch.Objects.Properties {
    public partial class Resources {
        private partial class Resources_DO : IResources_DO, System.ComponentModel.INotifyPropertyChanged {
            public string NSC_Voice_MAX_AmbientListeningCall
            {
                get
                {
                    return _NSC_Voice_MAX_AmbientListeningCall;
                }
                set
                {
                    _NSC_Voice_MAX_AmbientListeningCall = value;
                    OnPropertyChanged("NSC_Voice_MAX_AmbientListeningCall");
                }
            }
            public string NSC_MAX_Voice_EmergencyCall
            {
                get
                {
                    return _NSC_MAX_Voice_EmergencyCall;
                }
                set
                {
                    _NSC_MAX_Voice_EmergencyCall = value;
                    OnPropertyChanged("NSC_MAX_Voice_EmergencyCall");
                }
            }
            public string NSC_OB_FS5000
            {
                get
                {
                    return _NSC_OB_FS5000;
                }
                set
                {
                    _NSC_OB_FS5000 = value;
                    OnPropertyChanged("NSC_OB_FS5000");
                }
            }
            public string NSC_OB_G4S
            {
                get
                {
                    return _NSC_OB_G4S;
                }
                set
                {
                    _NSC_OB_G4S = value;
                    OnPropertyChanged("NSC_OB_G4S");
                }
            }
            public string NSC_OB_KTERM
            {
                get
                {
                    return _NSC_OB_KTERM;
                }
                set
                {
                    _NSC_OB_KTERM = value;
                    OnPropertyChanged("NSC_OB_KTERM");
                }
            }
            public string NSC_OB_SPRITE
            {
                get
                {
                    return _NSC_OB_SPRITE;
                }
                set
                {
                    _NSC_OB_SPRITE = value;
                    OnPropertyChanged("NSC_OB_SPRITE");
                }
            }
            public string NSC_OB_SWIFT
            {
                get
                {
                    return _NSC_OB_SWIFT;
                }
                set
                {
                    _NSC_OB_SWIFT = value;
                    OnPropertyChanged("NSC_OB_SWIFT");
                }
            }
            public string NSC_privateCall
            {
                get
                {
                    return _NSC_privateCall;
                }
                set
                {
                    _NSC_privateCall = value;
                    OnPropertyChanged("NSC_privateCall");
                }
            }
            public string NSC_RCM_AllCallOnGoing
            {
                get
                {
                    return _NSC_RCM_AllCallOnGoing;
                }
                set
                {
                    _NSC_RCM_AllCallOnGoing = value;
                    OnPropertyChanged("NSC_RCM_AllCallOnGoing");
                }
            }
            public string NSC_RCM_AllChannelsBusy
            {
                get
                {
                    return _NSC_RCM_AllChannelsBusy;
                }
                set
                {
                    _NSC_RCM_AllChannelsBusy = value;
                    OnPropertyChanged("NSC_RCM_AllChannelsBusy");
                }
            }
            public string NSC_ARS_CSBKArsDataCall
            {
                get
                {
                    return _NSC_ARS_CSBKArsDataCall;
                }
                set
                {
                    _NSC_ARS_CSBKArsDataCall = value;
                    OnPropertyChanged("NSC_ARS_CSBKArsDataCall");
                }
            }
            public string NSC_GPS_CSBKLocationDataCall
            {
                get
                {
                    return _NSC_GPS_CSBKLocationDataCall;
                }
                set
                {
                    _NSC_GPS_CSBKLocationDataCall = value;
                    OnPropertyChanged("NSC_GPS_CSBKLocationDataCall");
                }
            }
            public string NSC_SYS_CSBKRawDataCall
            {
                get
                {
                    return _NSC_SYS_CSBKRawDataCall;
                }
                set
                {
                    _NSC_SYS_CSBKRawDataCall = value;
                    OnPropertyChanged("NSC_SYS_CSBKRawDataCall");
                }
            }
            public string NSC_RCM_CWIDInProgress
            {
                get
                {
                    return _NSC_RCM_CWIDInProgress;
                }
                set
                {
                    _NSC_RCM_CWIDInProgress = value;
                    OnPropertyChanged("NSC_RCM_CWIDInProgress");
                }
            }
            public string NSC_RCM_DestinationGroupBusyFailure
            {
                get
                {
                    return _NSC_RCM_DestinationGroupBusyFailure;
                }
                set
                {
                    _NSC_RCM_DestinationGroupBusyFailure = value;
                    OnPropertyChanged("NSC_RCM_DestinationGroupBusyFailure");
                }
            }
            public string NSC_RCM_DestinationSiteBusy
            {
                get
                {
                    return _NSC_RCM_DestinationSiteBusy;
                }
                set
                {
                    _NSC_RCM_DestinationSiteBusy = value;
                    OnPropertyChanged("NSC_RCM_DestinationSiteBusy");
                }
            }
            public string NSC_RCM_DestinationSlotBusy
            {
                get
                {
                    return _NSC_RCM_DestinationSlotBusy;
                }
                set
                {
                    _NSC_RCM_DestinationSlotBusy = value;
                    OnPropertyChanged("NSC_RCM_DestinationSlotBusy");
                }
            }
            public string NSC_RCM_EndOfSignalInterference
            {
                get
                {
                    return _NSC_RCM_EndOfSignalInterference;
                }
                set
                {
                    _NSC_RCM_EndOfSignalInterference = value;
                    OnPropertyChanged("NSC_RCM_EndOfSignalInterference");
                }
            }
            public string NSC_RCM_HigherPriorityCallTakeover
            {
                get
                {
                    return _NSC_RCM_HigherPriorityCallTakeover;
                }
                set
                {
                    _NSC_RCM_HigherPriorityCallTakeover = value;
                    OnPropertyChanged("NSC_RCM_HigherPriorityCallTakeover");
                }
            }
            public string NSC_RCM_LocalGroupCallNotAllowed
            {
                get
                {
                    return _NSC_RCM_LocalGroupCallNotAllowed;
                }
                set
                {
                    _NSC_RCM_LocalGroupCallNotAllowed = value;
                    OnPropertyChanged("NSC_RCM_LocalGroupCallNotAllowed");
                }
            }
            public string NSC_RCM_LongUnderRunCondition
            {
                get
                {
                    return _NSC_RCM_LongUnderRunCondition;
                }
                set
                {
                    _NSC_RCM_LongUnderRunCondition = value;
                    OnPropertyChanged("NSC_RCM_LongUnderRunCondition");
                }
            }
            public string NSC_RCM_NonRestChannelRepeater
            {
                get
                {
                    return _NSC_RCM_NonRestChannelRepeater;
                }
                set
                {
                    _NSC_RCM_NonRestChannelRepeater = value;
                    OnPropertyChanged("NSC_RCM_NonRestChannelRepeater");
                }
            }
            public string NSC_RCM_OTARepeatDisabled
            {
                get
                {
                    return _NSC_RCM_OTARepeatDisabled;
                }
                set
                {
                    _NSC_RCM_OTARepeatDisabled = value;
                    OnPropertyChanged("NSC_RCM_OTARepeatDisabled");
                }
            }
            public string NSC_RCM_OtherUnknownCallFailure
            {
                get
                {
                    return _NSC_RCM_OtherUnknownCallFailure;
                }
                set
                {
                    _NSC_RCM_OtherUnknownCallFailure = value;
                    OnPropertyChanged("NSC_RCM_OtherUnknownCallFailure");
                }
            }
            public string NSC_RCM_ProhibitedCall
            {
                get
                {
                    return _NSC_RCM_ProhibitedCall;
                }
                set
                {
                    _NSC_RCM_ProhibitedCall = value;
                    OnPropertyChanged("NSC_RCM_ProhibitedCall");
                }
            }
            public string NSC_RCM_RaceConditionFailure
            {
                get
                {
                    return _NSC_RCM_RaceConditionFailure;
                }
                set
                {
                    _NSC_RCM_RaceConditionFailure = value;
                    OnPropertyChanged("NSC_RCM_RaceConditionFailure");
                }
            }
            public string NSC_RCM_SignalInterference
            {
                get
                {
                    return _NSC_RCM_SignalInterference;
                }
                set
                {
                    _NSC_RCM_SignalInterference = value;
                    OnPropertyChanged("NSC_RCM_SignalInterference");
                }
            }
            public string NSC_RCM_StartOfSignalInterference
            {
                get
                {
                    return _NSC_RCM_StartOfSignalInterference;
                }
                set
                {
                    _NSC_RCM_StartOfSignalInterference = value;
                    OnPropertyChanged("NSC_RCM_StartOfSignalInterference");
                }
            }
            public string NSC_RCM_SubscriberDestinationBusy
            {
                get
                {
                    return _NSC_RCM_SubscriberDestinationBusy;
                }
                set
                {
                    _NSC_RCM_SubscriberDestinationBusy = value;
                    OnPropertyChanged("NSC_RCM_SubscriberDestinationBusy");
                }
            }
            public string NSC_RCM_TOTExpiryPrematureCallEnd
            {
                get
                {
                    return _NSC_RCM_TOTExpiryPrematureCallEnd;
                }
                set
                {
                    _NSC_RCM_TOTExpiryPrematureCallEnd = value;
                    OnPropertyChanged("NSC_RCM_TOTExpiryPrematureCallEnd");
                }
            }
            public string NSC_RCM_TransmitInterruptedCallFailure
            {
                get
                {
                    return _NSC_RCM_TransmitInterruptedCallFailure;
                }
                set
                {
                    _NSC_RCM_TransmitInterruptedCallFailure = value;
                    OnPropertyChanged("NSC_RCM_TransmitInterruptedCallFailure");
                }
            }
            public string NSC_RCM_UndefinedCallFailure
            {
                get
                {
                    return _NSC_RCM_UndefinedCallFailure;
                }
                set
                {
                    _NSC_RCM_UndefinedCallFailure = value;
                    OnPropertyChanged("NSC_RCM_UndefinedCallFailure");
                }
            }
            public string NSC_SYS_CallAlertRequest
            {
                get
                {
                    return _NSC_SYS_CallAlertRequest;
                }
                set
                {
                    _NSC_SYS_CallAlertRequest = value;
                    OnPropertyChanged("NSC_SYS_CallAlertRequest");
                }
            }
            public string NSC_SYS_CallAlertResponseFailure
            {
                get
                {
                    return _NSC_SYS_CallAlertResponseFailure;
                }
                set
                {
                    _NSC_SYS_CallAlertResponseFailure = value;
                    OnPropertyChanged("NSC_SYS_CallAlertResponseFailure");
                }
            }
            public string NSC_SYS_CallAlertResponseSuccess
            {
                get
                {
                    return _NSC_SYS_CallAlertResponseSuccess;
                }
                set
                {
                    _NSC_SYS_CallAlertResponseSuccess = value;
                    OnPropertyChanged("NSC_SYS_CallAlertResponseSuccess");
                }
            }
            public string NSC_SYS_CheckRadio
            {
                get
                {
                    return _NSC_SYS_CheckRadio;
                }
                set
                {
                    _NSC_SYS_CheckRadio = value;
                    OnPropertyChanged("NSC_SYS_CheckRadio");
                }
            }
            public string NSC_SYS_CheckRadioRequest
            {
                get
                {
                    return _NSC_SYS_CheckRadioRequest;
                }
                set
                {
                    _NSC_SYS_CheckRadioRequest = value;
                    OnPropertyChanged("NSC_SYS_CheckRadioRequest");
                }
            }
            public string NSC_SYS_CheckRadioResponse
            {
                get
                {
                    return _NSC_SYS_CheckRadioResponse;
                }
                set
                {
                    _NSC_SYS_CheckRadioResponse = value;
                    OnPropertyChanged("NSC_SYS_CheckRadioResponse");
                }
            }
            public string NSC_SYS_DeliveryConfirm
            {
                get
                {
                    return _NSC_SYS_DeliveryConfirm;
                }
                set
                {
                    _NSC_SYS_DeliveryConfirm = value;
                    OnPropertyChanged("NSC_SYS_DeliveryConfirm");
                }
            }
            public string NSC_SYS_DisableRadioRequest
            {
                get
                {
                    return _NSC_SYS_DisableRadioRequest;
                }
                set
                {
                    _NSC_SYS_DisableRadioRequest = value;
                    OnPropertyChanged("NSC_SYS_DisableRadioRequest");
                }
            }
            public string NSC_SYS_DisableResponse
            {
                get
                {
                    return _NSC_SYS_DisableResponse;
                }
                set
                {
                    _NSC_SYS_DisableResponse = value;
                    OnPropertyChanged("NSC_SYS_DisableResponse");
                }
            }
            public string NSC_SYS_EmergencyAlarm
            {
                get
                {
                    return _NSC_SYS_EmergencyAlarm;
                }
                set
                {
                    _NSC_SYS_EmergencyAlarm = value;
                    OnPropertyChanged("NSC_SYS_EmergencyAlarm");
                }
            }
            public string NSC_SYS_EmergencyAlarmRequest
            {
                get
                {
                    return _NSC_SYS_EmergencyAlarmRequest;
                }
                set
                {
                    _NSC_SYS_EmergencyAlarmRequest = value;
                    OnPropertyChanged("NSC_SYS_EmergencyAlarmRequest");
                }
            }
            public string NSC_SYS_EmergencyAlarmResponseFailure
            {
                get
                {
                    return _NSC_SYS_EmergencyAlarmResponseFailure;
                }
                set
                {
                    _NSC_SYS_EmergencyAlarmResponseFailure = value;
                    OnPropertyChanged("NSC_SYS_EmergencyAlarmResponseFailure");
                }
            }
            public string NSC_SYS_EmergencyAlarmResponseSuccess
            {
                get
                {
                    return _NSC_SYS_EmergencyAlarmResponseSuccess;
                }
                set
                {
                    _NSC_SYS_EmergencyAlarmResponseSuccess = value;
                    OnPropertyChanged("NSC_SYS_EmergencyAlarmResponseSuccess");
                }
            }
            public string NSC_SYS_EnableRadioRequest
            {
                get
                {
                    return _NSC_SYS_EnableRadioRequest;
                }
                set
                {
                    _NSC_SYS_EnableRadioRequest = value;
                    OnPropertyChanged("NSC_SYS_EnableRadioRequest");
                }
            }
            public string NSC_SYS_EnableRadioResponse
            {
                get
                {
                    return _NSC_SYS_EnableRadioResponse;
                }
                set
                {
                    _NSC_SYS_EnableRadioResponse = value;
                    OnPropertyChanged("NSC_SYS_EnableRadioResponse");
                }
            }
            public string NSC_SYS_ICMP
            {
                get
                {
                    return _NSC_SYS_ICMP;
                }
                set
                {
                    _NSC_SYS_ICMP = value;
                    OnPropertyChanged("NSC_SYS_ICMP");
                }
            }
            public string NSC_SYS_OTAP
            {
                get
                {
                    return _NSC_SYS_OTAP;
                }
                set
                {
                    _NSC_SYS_OTAP = value;
                    OnPropertyChanged("NSC_SYS_OTAP");
                }
            }
            public string NSC_SYS_PrivateCallRequest
            {
                get
                {
                    return _NSC_SYS_PrivateCallRequest;
                }
                set
                {
                    _NSC_SYS_PrivateCallRequest = value;
                    OnPropertyChanged("NSC_SYS_PrivateCallRequest");
                }
            }
            public string NSC_SYS_PrivateCallResponseFailure
            {
                get
                {
                    return _NSC_SYS_PrivateCallResponseFailure;
                }
                set
                {
                    _NSC_SYS_PrivateCallResponseFailure = value;
                    OnPropertyChanged("NSC_SYS_PrivateCallResponseFailure");
                }
            }
            public string NSC_SYS_PrivateCallResponseSuccess
            {
                get
                {
                    return _NSC_SYS_PrivateCallResponseSuccess;
                }
                set
                {
                    _NSC_SYS_PrivateCallResponseSuccess = value;
                    OnPropertyChanged("NSC_SYS_PrivateCallResponseSuccess");
                }
            }
            public string NSC_SYS_RemoteMonitorRequest
            {
                get
                {
                    return _NSC_SYS_RemoteMonitorRequest;
                }
                set
                {
                    _NSC_SYS_RemoteMonitorRequest = value;
                    OnPropertyChanged("NSC_SYS_RemoteMonitorRequest");
                }
            }
            public string NSC_SYS_RemoteMonitorResponseFailure
            {
                get
                {
                    return _NSC_SYS_RemoteMonitorResponseFailure;
                }
                set
                {
                    _NSC_SYS_RemoteMonitorResponseFailure = value;
                    OnPropertyChanged("NSC_SYS_RemoteMonitorResponseFailure");
                }
            }
            public string NSC_SYS_RemoteMonitorResponseSuccess
            {
                get
                {
                    return _NSC_SYS_RemoteMonitorResponseSuccess;
                }
                set
                {
                    _NSC_SYS_RemoteMonitorResponseSuccess = value;
                    OnPropertyChanged("NSC_SYS_RemoteMonitorResponseSuccess");
                }
            }
            public string NSC_SYS_SyncUndetect
            {
                get
                {
                    return _NSC_SYS_SyncUndetect;
                }
                set
                {
                    _NSC_SYS_SyncUndetect = value;
                    OnPropertyChanged("NSC_SYS_SyncUndetect");
                }
            }
            public string NSC_TLM_AcknowledgementFailure
            {
                get
                {
                    return _NSC_TLM_AcknowledgementFailure;
                }
                set
                {
                    _NSC_TLM_AcknowledgementFailure = value;
                    OnPropertyChanged("NSC_TLM_AcknowledgementFailure");
                }
            }
            public string NSC_TLM_AcknowledgementSuccess
            {
                get
                {
                    return _NSC_TLM_AcknowledgementSuccess;
                }
                set
                {
                    _NSC_TLM_AcknowledgementSuccess = value;
                    OnPropertyChanged("NSC_TLM_AcknowledgementSuccess");
                }
            }
            public string NSC_TLM_AnnounceStatus
            {
                get
                {
                    return _NSC_TLM_AnnounceStatus;
                }
                set
                {
                    _NSC_TLM_AnnounceStatus = value;
                    OnPropertyChanged("NSC_TLM_AnnounceStatus");
                }
            }
            public string NSC_TLM_AnnounceStatusWithText
            {
                get
                {
                    return _NSC_TLM_AnnounceStatusWithText;
                }
                set
                {
                    _NSC_TLM_AnnounceStatusWithText = value;
                    OnPropertyChanged("NSC_TLM_AnnounceStatusWithText");
                }
            }
            public string NSC_TLM_Clear
            {
                get
                {
                    return _NSC_TLM_Clear;
                }
                set
                {
                    _NSC_TLM_Clear = value;
                    OnPropertyChanged("NSC_TLM_Clear");
                }
            }
            public string NSC_TLM_Pulse
            {
                get
                {
                    return _NSC_TLM_Pulse;
                }
                set
                {
                    _NSC_TLM_Pulse = value;
                    OnPropertyChanged("NSC_TLM_Pulse");
                }
            }
            public string NSC_TLM_QueryStatus
            {
                get
                {
                    return _NSC_TLM_QueryStatus;
                }
                set
                {
                    _NSC_TLM_QueryStatus = value;
                    OnPropertyChanged("NSC_TLM_QueryStatus");
                }
            }
            public string NSC_TLM_QueryStatusResponse
            {
                get
                {
                    return _NSC_TLM_QueryStatusResponse;
                }
                set
                {
                    _NSC_TLM_QueryStatusResponse = value;
                    OnPropertyChanged("NSC_TLM_QueryStatusResponse");
                }
            }
            public string NSC_TLM_Set
            {
                get
                {
                    return _NSC_TLM_Set;
                }
                set
                {
                    _NSC_TLM_Set = value;
                    OnPropertyChanged("NSC_TLM_Set");
                }
            }
            public string NSC_TLM_Toggle
            {
                get
                {
                    return _NSC_TLM_Toggle;
                }
                set
                {
                    _NSC_TLM_Toggle = value;
                    OnPropertyChanged("NSC_TLM_Toggle");
                }
            }
            public string NSC_TMS_AcknowledgementFailure
            {
                get
                {
                    return _NSC_TMS_AcknowledgementFailure;
                }
                set
                {
                    _NSC_TMS_AcknowledgementFailure = value;
                    OnPropertyChanged("NSC_TMS_AcknowledgementFailure");
                }
            }
            public string NSC_TMS_AcknowledgementSuccess
            {
                get
                {
                    return _NSC_TMS_AcknowledgementSuccess;
                }
                set
                {
                    _NSC_TMS_AcknowledgementSuccess = value;
                    OnPropertyChanged("NSC_TMS_AcknowledgementSuccess");
                }
            }
            public string NSC_TMS_ServiceAvailability
            {
                get
                {
                    return _NSC_TMS_ServiceAvailability;
                }
                set
                {
                    _NSC_TMS_ServiceAvailability = value;
                    OnPropertyChanged("NSC_TMS_ServiceAvailability");
                }
            }
            public string NSC_TMS_TextMessage
            {
                get
                {
                    return _NSC_TMS_TextMessage;
                }
                set
                {
                    _NSC_TMS_TextMessage = value;
                    OnPropertyChanged("NSC_TMS_TextMessage");
                }
            }
            public string NSC_SYS_Unknown
            {
                get
                {
                    return _NSC_SYS_Unknown;
                }
                set
                {
                    _NSC_SYS_Unknown = value;
                    OnPropertyChanged("NSC_SYS_Unknown");
                }
            }
            public string NSC_SYS_XRC_Command
            {
                get
                {
                    return _NSC_SYS_XRC_Command;
                }
                set
                {
                    _NSC_SYS_XRC_Command = value;
                    OnPropertyChanged("NSC_SYS_XRC_Command");
                }
            }
            public string NSC_XRT_OB_PacketData1
            {
                get
                {
                    return _NSC_XRT_OB_PacketData1;
                }
                set
                {
                    _NSC_XRT_OB_PacketData1 = value;
                    OnPropertyChanged("NSC_XRT_OB_PacketData1");
                }
            }
            public string NSC_OB_XRT_PacketData10
            {
                get
                {
                    return _NSC_OB_XRT_PacketData10;
                }
                set
                {
                    _NSC_OB_XRT_PacketData10 = value;
                    OnPropertyChanged("NSC_OB_XRT_PacketData10");
                }
            }
            public string NSC_OB_XRT_DeliveryGID
            {
                get
                {
                    return _NSC_OB_XRT_DeliveryGID;
                }
                set
                {
                    _NSC_OB_XRT_DeliveryGID = value;
                    OnPropertyChanged("NSC_OB_XRT_DeliveryGID");
                }
            }
            public string NSC_OB_XRT_DeliveryUID
            {
                get
                {
                    return _NSC_OB_XRT_DeliveryUID;
                }
                set
                {
                    _NSC_OB_XRT_DeliveryUID = value;
                    OnPropertyChanged("NSC_OB_XRT_DeliveryUID");
                }
            }
            public string NSC_OB_XRT_OBCdplg
            {
                get
                {
                    return _NSC_OB_XRT_OBCdplg;
                }
                set
                {
                    _NSC_OB_XRT_OBCdplg = value;
                    OnPropertyChanged("NSC_OB_XRT_OBCdplg");
                }
            }
            public string NSC_GPS_XRT_LRRP_EmerUpdate
            {
                get
                {
                    return _NSC_GPS_XRT_LRRP_EmerUpdate;
                }
                set
                {
                    _NSC_GPS_XRT_LRRP_EmerUpdate = value;
                    OnPropertyChanged("NSC_GPS_XRT_LRRP_EmerUpdate");
                }
            }
            public string NSC_GPS_XRT_LRRP_EmerUpdate_unconfirmed
            {
                get
                {
                    return _NSC_GPS_XRT_LRRP_EmerUpdate_unconfirmed;
                }
                set
                {
                    _NSC_GPS_XRT_LRRP_EmerUpdate_unconfirmed = value;
                    OnPropertyChanged("NSC_GPS_XRT_LRRP_EmerUpdate_unconfirmed");
                }
            }
            public string NSC_GPS_XRT_LRRP_FGPSReportCh_unconfirmed
            {
                get
                {
                    return _NSC_GPS_XRT_LRRP_FGPSReportCh_unconfirmed;
                }
                set
                {
                    _NSC_GPS_XRT_LRRP_FGPSReportCh_unconfirmed = value;
                    OnPropertyChanged("NSC_GPS_XRT_LRRP_FGPSReportCh_unconfirmed");
                }
            }
            public string NSC_GPS_XRT_LRRP_OneTimeReq
            {
                get
                {
                    return _NSC_GPS_XRT_LRRP_OneTimeReq;
                }
                set
                {
                    _NSC_GPS_XRT_LRRP_OneTimeReq = value;
                    OnPropertyChanged("NSC_GPS_XRT_LRRP_OneTimeReq");
                }
            }
            public string NSC_GPS_XRT_LRRP_OneTimeReq_unconfirmed
            {
                get
                {
                    return _NSC_GPS_XRT_LRRP_OneTimeReq_unconfirmed;
                }
                set
                {
                    _NSC_GPS_XRT_LRRP_OneTimeReq_unconfirmed = value;
                    OnPropertyChanged("NSC_GPS_XRT_LRRP_OneTimeReq_unconfirmed");
                }
            }
            public string NSC_GPS_XRT_LRRP_ProtoVerReq
            {
                get
                {
                    return _NSC_GPS_XRT_LRRP_ProtoVerReq;
                }
                set
                {
                    _NSC_GPS_XRT_LRRP_ProtoVerReq = value;
                    OnPropertyChanged("NSC_GPS_XRT_LRRP_ProtoVerReq");
                }
            }
            public string NSC_GPS_XRT_LRRP_ProtoVer_unconfirmed
            {
                get
                {
                    return _NSC_GPS_XRT_LRRP_ProtoVer_unconfirmed;
                }
                set
                {
                    _NSC_GPS_XRT_LRRP_ProtoVer_unconfirmed = value;
                    OnPropertyChanged("NSC_GPS_XRT_LRRP_ProtoVer_unconfirmed");
                }
            }
            public string NSC_GPS_XRT_LRRP_StoreReq
            {
                get
                {
                    return _NSC_GPS_XRT_LRRP_StoreReq;
                }
                set
                {
                    _NSC_GPS_XRT_LRRP_StoreReq = value;
                    OnPropertyChanged("NSC_GPS_XRT_LRRP_StoreReq");
                }
            }
            public string NSC_GPS_XRT_LRRP_StoreReq_unconfirmed
            {
                get
                {
                    return _NSC_GPS_XRT_LRRP_StoreReq_unconfirmed;
                }
                set
                {
                    _NSC_GPS_XRT_LRRP_StoreReq_unconfirmed = value;
                    OnPropertyChanged("NSC_GPS_XRT_LRRP_StoreReq_unconfirmed");
                }
            }
            public string NSC_GPS_XRT_LRRP_UseStoredReq
            {
                get
                {
                    return _NSC_GPS_XRT_LRRP_UseStoredReq;
                }
                set
                {
                    _NSC_GPS_XRT_LRRP_UseStoredReq = value;
                    OnPropertyChanged("NSC_GPS_XRT_LRRP_UseStoredReq");
                }
            }
            public string NSC_GPS_XRT_LRRP_UseStoredReq_unconfirmed
            {
                get
                {
                    return _NSC_GPS_XRT_LRRP_UseStoredReq_unconfirmed;
                }
                set
                {
                    _NSC_GPS_XRT_LRRP_UseStoredReq_unconfirmed = value;
                    OnPropertyChanged("NSC_GPS_XRT_LRRP_UseStoredReq_unconfirmed");
                }
            }
            public string NSC_XRT_SYS_DeRegistration
            {
                get
                {
                    return _NSC_XRT_SYS_DeRegistration;
                }
                set
                {
                    _NSC_XRT_SYS_DeRegistration = value;
                    OnPropertyChanged("NSC_XRT_SYS_DeRegistration");
                }
            }
            public string NSC_XRT_SYS_EmergencyAlarm
            {
                get
                {
                    return _NSC_XRT_SYS_EmergencyAlarm;
                }
                set
                {
                    _NSC_XRT_SYS_EmergencyAlarm = value;
                    OnPropertyChanged("NSC_XRT_SYS_EmergencyAlarm");
                }
            }
            public string NSC_XRT_SYS_Registration
            {
                get
                {
                    return _NSC_XRT_SYS_Registration;
                }
                set
                {
                    _NSC_XRT_SYS_Registration = value;
                    OnPropertyChanged("NSC_XRT_SYS_Registration");
                }
            }
            public string NSC_GPS_SwiftV2_Emergency
            {
                get
                {
                    return _NSC_GPS_SwiftV2_Emergency;
                }
                set
                {
                    _NSC_GPS_SwiftV2_Emergency = value;
                    OnPropertyChanged("NSC_GPS_SwiftV2_Emergency");
                }
            }
            public string NSC_SYS_CallAlert
            {
                get
                {
                    return _NSC_SYS_CallAlert;
                }
                set
                {
                    _NSC_SYS_CallAlert = value;
                    OnPropertyChanged("NSC_SYS_CallAlert");
                }
            }
            public string NSC_SYS_RemoteMonitor
            {
                get
                {
                    return _NSC_SYS_RemoteMonitor;
                }
                set
                {
                    _NSC_SYS_RemoteMonitor = value;
                    OnPropertyChanged("NSC_SYS_RemoteMonitor");
                }
            }
            public string NSC_SYS_DisableRadio
            {
                get
                {
                    return _NSC_SYS_DisableRadio;
                }
                set
                {
                    _NSC_SYS_DisableRadio = value;
                    OnPropertyChanged("NSC_SYS_DisableRadio");
                }
            }
            public string NSC_SYS_EnableRadio
            {
                get
                {
                    return _NSC_SYS_EnableRadio;
                }
                set
                {
                    _NSC_SYS_EnableRadio = value;
                    OnPropertyChanged("NSC_SYS_EnableRadio");
                }
            }
            public string NSC_GPS_CapMax
            {
                get
                {
                    return _NSC_GPS_CapMax;
                }
                set
                {
                    _NSC_GPS_CapMax = value;
                    OnPropertyChanged("NSC_GPS_CapMax");
                }
            }
            public string NSC_SYS_Max_Accepted
            {
                get
                {
                    return _NSC_SYS_Max_Accepted;
                }
                set
                {
                    _NSC_SYS_Max_Accepted = value;
                    OnPropertyChanged("NSC_SYS_Max_Accepted");
                }
            }
            public string NSC_SYS_Max_Granted
            {
                get
                {
                    return _NSC_SYS_Max_Granted;
                }
                set
                {
                    _NSC_SYS_Max_Granted = value;
                    OnPropertyChanged("NSC_SYS_Max_Granted");
                }
            }
            public string NSC_SYS_Max_Grant_update
            {
                get
                {
                    return _NSC_SYS_Max_Grant_update;
                }
                set
                {
                    _NSC_SYS_Max_Grant_update = value;
                    OnPropertyChanged("NSC_SYS_Max_Grant_update");
                }
            }
            public string NSC_SYS_Max_Invalid
            {
                get
                {
                    return _NSC_SYS_Max_Invalid;
                }
                set
                {
                    _NSC_SYS_Max_Invalid = value;
                    OnPropertyChanged("NSC_SYS_Max_Invalid");
                }
            }
            public string NSC_SYS_Max_Queued
            {
                get
                {
                    return _NSC_SYS_Max_Queued;
                }
                set
                {
                    _NSC_SYS_Max_Queued = value;
                    OnPropertyChanged("NSC_SYS_Max_Queued");
                }
            }
            public string NSC_SYS_Max_Rejected
            {
                get
                {
                    return _NSC_SYS_Max_Rejected;
                }
                set
                {
                    _NSC_SYS_Max_Rejected = value;
                    OnPropertyChanged("NSC_SYS_Max_Rejected");
                }
            }
            public string NSC_SYS_Max_Success
            {
                get
                {
                    return _NSC_SYS_Max_Success;
                }
                set
                {
                    _NSC_SYS_Max_Success = value;
                    OnPropertyChanged("NSC_SYS_Max_Success");
                }
            }
            public string AliasGroup
            {
                get
                {
                    return _AliasGroup;
                }
                set
                {
                    _AliasGroup = value;
                    OnPropertyChanged("AliasGroup");
                }
            }
            public string AliasRadio
            {
                get
                {
                    return _AliasRadio;
                }
                set
                {
                    _AliasRadio = value;
                    OnPropertyChanged("AliasRadio");
                }
            }
            public string ConfigNode_Enterprise
            {
                get
                {
                    return _ConfigNode_Enterprise;
                }
                set
                {
                    _ConfigNode_Enterprise = value;
                    OnPropertyChanged("ConfigNode_Enterprise");
                }
            }
            public string Info_Peer
            {
                get
                {
                    return _Info_Peer;
                }
                set
                {
                    _Info_Peer = value;
                    OnPropertyChanged("Info_Peer");
                }
            }
            public string Site
            {
                get
                {
                    return _Site;
                }
                set
                {
                    _Site = value;
                    OnPropertyChanged("Site");
                }
            }
            public string Enum_ExtDeviceProtocol_Ars
            {
                get
                {
                    return _Enum_ExtDeviceProtocol_Ars;
                }
                set
                {
                    _Enum_ExtDeviceProtocol_Ars = value;
                    OnPropertyChanged("Enum_ExtDeviceProtocol_Ars");
                }
            }
        }
    }
}
