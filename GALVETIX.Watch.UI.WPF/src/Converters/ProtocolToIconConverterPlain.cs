/*
 * Chooses a grid icon for a notification subclass by matching a NotifySubClass value against a
 * switch grouped by region: ARS, telemetry, message, location, system, private call, emergency,
 * BSC status, data message, voice call, phone state and option board. Many subclasses share one
 * icon. Anything not matched, including null and values of other types, is returned unchanged
 * rather than replaced by null, so the binding target receives the original object. The class is a
 * plain IValueConverter with no ProvideValue, so XAML has to reach it through a declared resource
 * instance, and it converts one way only.
 */
using GALVETIX.Watch.Objects.NotifyMessages;
using System;
using System.Windows.Data;

namespace GALVETIX.Watch.UI.WPF.Converters
{
    public class ProtocolToIconConverterPlain : IValueConverter
    {
        /// <summary>
        /// Every exit returns either an Icons member or the untouched input. The try/catch keeps
        /// any exception raised inside the switch from escaping into the binding and falls back to
        /// the input value.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // The type test also filters out null, which then skips the switch and reaches the
                // final return of value.
                if (value is NotifySubClass)
                {
                    switch ((NotifySubClass)value)
                    {
                        #region ARS

                        // ARS requests, responses and the automatic registration start share the
                        // base ARS icon. Success, deactivation and no response each get their own
                        // icon; for example, ArsDeactivation shows the failure icon.
                        case NotifySubClass.Ars:
                        case NotifySubClass.ArsResponce:
                        case NotifySubClass.StartAutomaticReg: return Icons.Icon_Watch_Grid_NotifyClass_Ars;
                        case NotifySubClass.ArsSucces: return Icons.Icon_Watch_Grid_NotifyClass_ArsSuccess;
                        case NotifySubClass.ArsDeactivation: return Icons.Icon_Watch_Grid_NotifyClass_ArsFailure;
                        case NotifySubClass.ArsNotResponde: return Icons.Icon_Watch_Grid_NotifyClass_ArsOffline;
                        #endregion

                        #region Telemetry
                        // High and low telemetry get distinct icons, while plain telemetry, the
                        // two unit-to-unit subclasses and both fix variants fall through to the
                        // generic telemetry icon.
                        case NotifySubClass.TelemetryHigh: return Icons.Icon_Watch_Grid_NotifyClass_TelemetryHight;
                        case NotifySubClass.TelemetryLow: return Icons.Icon_Watch_Grid_NotifyClass_TelemetryLow;
                        case NotifySubClass.Telemetry:
                        case NotifySubClass.UnitToUnit2:
                        case NotifySubClass.UnitToUnit2Responce:
                        case NotifySubClass.TelemetryFix2:
                        case NotifySubClass.TelemetryFix3: return Icons.Icon_Watch_Grid_NotifyClass_Telemetry;
                        case NotifySubClass.TelemetryText: return Icons.Icon_Watch_Grid_NotifyClass_TelemetryTxt;
                        case NotifySubClass.TelemetrySuccess: return Icons.Icon_Watch_Grid_NotifyClass_TelemetrySuccess;
                        case NotifySubClass.TelemetryCallBack: return Icons.Icon_Watch_Grid_NotifyClass_004;
                        #endregion

                        #region Message
                        // Plain messages, successful messages and message checks each have their
                        // own icon; MessageCheck uses the numbered _005 icon.
                        case NotifySubClass.Message: return Icons.Icon_Watch_Grid_NotifyClass_Message;
                        case NotifySubClass.MessageSuccess: return Icons.Icon_Watch_Grid_NotifyClass_MessageSuccess;
                        case NotifySubClass.MessageCheck: return Icons.Icon_Watch_Grid_NotifyClass_005;
                        #endregion

                        #region Location
                        // Several location subclasses reuse one icon. LocationDistance,
                        // LocationDistanceObjects and LocationInformation show Location.
                        // LocationGpsRequest, LocationGpsEnabled and LocationGpsEmergency share
                        // LocationGpsEnabled, and LocationGpsNoquest and LocationGpsNoData share
                        // LocationNoData. LocationResult and LocationGpsActive share Location01,
                        // and both success subclasses share LocationSuccess. Giving one subclass
                        // its own icon means editing only its case.
                        case NotifySubClass.LocationDistance: return Icons.Icon_Watch_Grid_NotifyClass_Location;
                        case NotifySubClass.LocationGpsRequest: return Icons.Icon_Watch_Grid_NotifyClass_LocationGpsEnabled;
                        case NotifySubClass.LocationGpsNoquest: return Icons.Icon_Watch_Grid_NotifyClass_LocationNoData;
                        case NotifySubClass.LocationUpdate: return Icons.Icon_Watch_Grid_NotifyClass_LocationPlay;
                        case NotifySubClass.LocationSuccess: return Icons.Icon_Watch_Grid_NotifyClass_LocationSuccess;
                        case NotifySubClass.LocationResult: return Icons.Icon_Watch_Grid_NotifyClass_Location01;
                        case NotifySubClass.LocationGpsEnabled: return Icons.Icon_Watch_Grid_NotifyClass_LocationGpsEnabled;
                        case NotifySubClass.LocationGpsNoData: return Icons.Icon_Watch_Grid_NotifyClass_LocationNoData;
                        case NotifySubClass.LocationGpsStop: return Icons.Icon_Watch_Grid_NotifyClass_LocationStop;
                        case NotifySubClass.LocationGpsSuccess: return Icons.Icon_Watch_Grid_NotifyClass_LocationSuccess;
                        case NotifySubClass.LocationGpsActive: return Icons.Icon_Watch_Grid_NotifyClass_Location01;
                        case NotifySubClass.LocationDistanceObjects: return Icons.Icon_Watch_Grid_NotifyClass_Location;
                        case NotifySubClass.LocationDataObjects: return Icons.Icon_Watch_Grid_NotifyClass_002;
                        case NotifySubClass.LocationGpsRequestObjects: return Icons.Icon_Watch_Grid_NotifyClass_LocationOb;
                        case NotifySubClass.LocationInformationObjects: return Icons.Icon_Watch_Grid_NotifyClass_001;
                        case NotifySubClass.LocationInformation: return Icons.Icon_Watch_Grid_NotifyClass_Location;
                        case NotifySubClass.LocationGpsEmergency: return Icons.Icon_Watch_Grid_NotifyClass_LocationGpsEnabled;
                        // LocationGpsEmergencyOnOff is the only location case with the
                        // emergency-location icon, whereas LocationGpsEmergency shows the
                        // GPS-enabled one.
                        case NotifySubClass.LocationGpsEmergencyOnOff: return Icons.Icon_Watch_Grid_NotifyClass_LocationEmergency;
                        case NotifySubClass.CSBK_GPS: return Icons.Icon_Watch_Grid_NotifyClass_CsbkGps;
                        #endregion

                        #region System
                        // SystemError shares the warning icon with SystemWarning, so errors and
                        // warnings look alike in the grid. Remote-monitor request and on/off share
                        // one icon, as does each request/response pair for radio check, enable
                        // radio and disable radio. Their success and failure outcomes have icons
                        // of their own.
                        case NotifySubClass.System: return Icons.Icon_Watch_Grid_NotifyClass_System;
                        case NotifySubClass.SystemSuccess: return Icons.Icon_Watch_Grid_NotifyClass_SystemSuccess;
                        case NotifySubClass.SystemWarning:
                        case NotifySubClass.SystemError: return Icons.Icon_Watch_Grid_NotifyClass_SystemWarning;
                        case NotifySubClass.SystemRemoteMonitorRequest:
                        case NotifySubClass.SystemRemoteMonitorOnOff: return Icons.Icon_Watch_Grid_NotifyClass_SystemRemoteMonitorRequest;
                        case NotifySubClass.SystemRemoteMonitorSuccess: return Icons.Icon_Watch_Grid_NotifyClass_SystemRemoteMonitorSuccess;
                        case NotifySubClass.SystemRemoteMonitorFailure: return Icons.Icon_Watch_Grid_NotifyClass_SystemRemoteMonitorFailure;
                        case NotifySubClass.SystemRadioCheckRequest:
                        case NotifySubClass.SystemRadioCheckResponce: return Icons.Icon_Watch_Grid_NotifyClass_SystemRadioCheck;
                        case NotifySubClass.SystemRadioCheckSuccess: return Icons.Icon_Watch_Grid_NotifyClass_SystemRadioCheckSuccess;
                        // The call-alert request and its check response are written as two
                        // separate cases but return the same icon, so they behave like a grouped
                        // case.
                        case NotifySubClass.SystemCallAlertRequest: return Icons.Icon_Watch_Grid_NotifyClass_SystemCallAlert;
                        case NotifySubClass.SystemCallAlertCheckResponce: return Icons.Icon_Watch_Grid_NotifyClass_SystemCallAlert;
                        case NotifySubClass.SystemCallAlertSuccess: return Icons.Icon_Watch_Grid_NotifyClass_SystemCallAlertSuccess;
                        case NotifySubClass.SystemCallAlertFailure: return Icons.Icon_Watch_Grid_NotifyClass_SystemCallAlertFailure;
                        case NotifySubClass.SystemEnableRadioRequest:
                        case NotifySubClass.SystemEnableRadioResponce: return Icons.Icon_Watch_Grid_NotifyClass_SystemEnableRadio;
                        case NotifySubClass.SystemEnableRadioSucces: return Icons.Icon_Watch_Grid_NotifyClass_SystemEnableRadioSuccess;
                        case NotifySubClass.SystemDisableRadioRequest:
                        case NotifySubClass.SystemDisableRadioResponce: return Icons.Icon_Watch_Grid_NotifyClass_SystemDisableRadio;
                        case NotifySubClass.SystemDisableRadioSucces: return Icons.Icon_Watch_Grid_NotifyClass_SystemDisableRadioSuccess;
                        #endregion

                        #region Private Call
                        // Incoming private calls map to the request icon, confirmations to the
                        // success icon and errors to the numbered _006 icon.
                        case NotifySubClass.PrivateCallIncoming: return Icons.Icon_Watch_Grid_NotifyClass_PrivateCallRequest;
                        case NotifySubClass.PrivateCallIncomingConfirmation: return Icons.Icon_Watch_Grid_NotifyClass_PrivateCallSuccess;
                        case NotifySubClass.PrivateCallIncomingError: return Icons.Icon_Watch_Grid_NotifyClass_006;
                        #endregion

                        #region Emergency
                        // All emergency-mode subclasses show the emergency icon;
                        // OtapPromptResponce, placed in this region, is the one exception with the
                        // Otap icon.
                        case NotifySubClass.EmergencyModeRequest: return Icons.Icon_Watch_Grid_NotifyClass_Emergency;
                        case NotifySubClass.EmergencyModeResponce: return Icons.Icon_Watch_Grid_NotifyClass_Emergency;
                        case NotifySubClass.EmergencyModePackRequest: return Icons.Icon_Watch_Grid_NotifyClass_Emergency;
                        case NotifySubClass.OtapPromptResponce: return Icons.Icon_Watch_Grid_NotifyClass_Otap;
                        case NotifySubClass.EmergencyModeLocation: return Icons.Icon_Watch_Grid_NotifyClass_Emergency;
                        #endregion

                        #region BSC Status
                        // Base-station status values get the numbered icons _008 to _010. Every
                        // network BSC service event below, from connection through disconnection,
                        // shows the generic System icon.
                        case NotifySubClass.BscStatusMSInactive: return Icons.Icon_Watch_Grid_NotifyClass_008;
                        case NotifySubClass.BscStatusWakeup: return Icons.Icon_Watch_Grid_NotifyClass_009;
                        case NotifySubClass.BscStatusScanning: return Icons.Icon_Watch_Grid_NotifyClass_010;

                        case NotifySubClass.NetworkBSCServiceConnection:
                        case NotifySubClass.NetworkBSCServicePowerup:
                        case NotifySubClass.NetworkBSCServicePowerupComplete:
                        case NotifySubClass.NetworkBSCServiceIdleConnection:
                        case NotifySubClass.NetworkBSCServicePowerDown:
                        case NotifySubClass.NetworkBSCServicePoweredDownConnection:
                        case NotifySubClass.NetworkBSCServiceRebooting:
                        case NotifySubClass.NetworkBSCServiceProvisioningChange:
                        case NotifySubClass.NetworkBSCServiceDisconnection: return Icons.Icon_Watch_Grid_NotifyClass_System;
                        #endregion

                        #region Data Message



                        // Data-message acknowledgements split in two. The sixteen ACK subclasses
                        // listed here, including timeouts, undelivered and unsuccessful ones, all
                        // show icon _012. Among acknowledgements, only rejected, not-available and
                        // cancelled ones show _011.
                        case NotifySubClass.ACKMessage:
                        case NotifySubClass.AckDuplicatedMessage:
                        case NotifySubClass.ACKMessageQuited:
                        case NotifySubClass.AckSecondMessage:
                        case NotifySubClass.AckUnsuccessfullMessage:
                        case NotifySubClass.AckSuccessfullMessage:
                        case NotifySubClass.AckTimeOutMessage:
                        case NotifySubClass.AckMessageCheck:
                        case NotifySubClass.AckRepeatedMessage:
                        case NotifySubClass.AckQueudMessage:
                        case NotifySubClass.AckUndelivered:
                        case NotifySubClass.AckConfermingMessage:
                        case NotifySubClass.AckPriorityMessage:
                        case NotifySubClass.AckDeliveredMessage:
                        case NotifySubClass.AckReadMessage:
                        case NotifySubClass.AckAcceptedMessage: return Icons.Icon_Watch_Grid_NotifyClass_012;


                        case NotifySubClass.AckRejectedMessage:
                        case NotifySubClass.ACKMessageNotAvailable:
                        case NotifySubClass.ACKMessageCancelled: return Icons.Icon_Watch_Grid_NotifyClass_011;






                        // DataMessage and the send, receive and response data subclasses show the
                        // Data icon, as do ResponceQueudMessage and Canned_Text.
                        case NotifySubClass.DataMessage: return Icons.Icon_Watch_Grid_NotifyClass_Data;





                        case NotifySubClass.SendDataMessage:
                        case NotifySubClass.ReceivDataMessage:
                        case NotifySubClass.ResponceDataMessage: return Icons.Icon_Watch_Grid_NotifyClass_Data;

                        // Received queued messages and both undelivered variants use _011, the
                        // same icon as rejected acknowledgements, while a queued response keeps
                        // the Data icon.
                        case NotifySubClass.ReceivQueudMessage: return Icons.Icon_Watch_Grid_NotifyClass_011;
                        case NotifySubClass.ResponceQueudMessage: return Icons.Icon_Watch_Grid_NotifyClass_Data;
                        case NotifySubClass.ResponceUndeliveredMessage:
                        case NotifySubClass.ReceivUndeliveredMessage: return Icons.Icon_Watch_Grid_NotifyClass_011;
                        case NotifySubClass.Canned_Text: return Icons.Icon_Watch_Grid_NotifyClass_Data;
                        #endregion


                        #region Voice Call
                        // Incoming and initiated voice calls share the group voice-call icon.
                        // NetworkDestinationUnReachable is placed here and shows the single
                        // VoiceCall icon.
                        case NotifySubClass.VoiceCallIncoming:
                        case NotifySubClass.VoiceCallInitiated: return Icons.Icon_Watch_Grid_NotifyClass_VoiceCallGroup;
                        case NotifySubClass.NetworkDestinationUnReachable: return Icons.Icon_Watch_Grid_NotifyClass_VoiceCall;
                        #endregion

                        #region Phone State
                        // Off-hook uses the numbered icon _003 and idle uses the Phone icon; all
                        // four group microphone and talk subclasses share PhoneGroup2.
                        case NotifySubClass.PhoneStateOffHook: return Icons.Icon_Watch_Grid_NotifyClass_003;
                        case NotifySubClass.PhoneStateIdle: return Icons.Icon_Watch_Grid_NotifyClass_Phone;
                        case NotifySubClass.PhoneGroupMicOn:
                        case NotifySubClass.PhoneGroupMicOff:
                        case NotifySubClass.PhoneGroupTalkRequest:
                        case NotifySubClass.PhoneGroupTalkSuccess: return Icons.Icon_Watch_Grid_NotifyClass_PhoneGroup2;
                        #endregion

                        #region Option Board
                        // Every option-board subclass, whether request, response, outcome or
                        // message, shows the same Optionboard icon.
                        case NotifySubClass.OptionBoardRequest:
                        case NotifySubClass.OptionBoardResponce:
                        case NotifySubClass.OptionBoardSuccess:
                        case NotifySubClass.OptionBoardFailure:
                        case NotifySubClass.OptionBoardMessage: return Icons.Icon_Watch_Grid_NotifyClass_Optionboard;
                        #endregion
                    }
                }
            }
            catch
            {
                // On an exception the input comes back as it is, the same result as an unmatched
                // subclass.
                return value;
            }
            // Reached by unmatched subclasses, by null and by values that are not NotifySubClass,
            // so the target gets the original value instead of an icon.
            return value;
        }

        /// <summary>
        /// An icon cannot be mapped back to a subclass, so any attempt to write back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
