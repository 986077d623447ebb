/*
 * Chooses the grid icon for a notification from its NotifyClass and NotifySubClass pair, which a
 * WPF multi-binding supplies in that order. An outer switch picks the class, and an inner switch
 * for each class refines the choice by subclass; NULL and any unlisted subclass fall back to the
 * base icon of that class. If the values are not exactly two items of those two types, or if an
 * exception is thrown, the result is the generic system icon, and the same holds for classes
 * without their own branch. So every path returns one of the Icons entries, and ConvertBack
 * throws, which keeps the converter one-way.
 */
using GALVETIX.Watch.Objects.NotifyMessages;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Converters
{
    /// <summary>
    /// Converter из кода и подкода протокола в иконку.
    /// </summary>
    public class ProtocolToIconConverter : MarkupExtension, IMultiValueConverter
    {
        /// <summary>
        /// The values array must be [NotifyClass, NotifySubClass] in that order: swapped bindings
        /// fail the type checks below and produce the system icon.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The try covers the whole lookup, so an exception raised anywhere inside it becomes
            // the system icon instead of reaching the binding engine.
            try
            {
                // Exactly two values are required; a multi-binding with one or three child
                // bindings skips straight to the system icon at the end.
                if (values != null && values.Length == 2)
                    if (values[0] is NotifyClass && values[1] is NotifySubClass)
                    {
                        // The locals share their enum type names; C# still resolves names such as
                        // NotifyClass.ARS in the case labels, and NotifyClass.OPTBRD_SW in the
                        // comparison further down, to the enum members.
                        var NotifyClass = (NotifyClass)values[0];
                        var NotifySubClass = (NotifySubClass)values[1];

                        // Every path of each inner switch returns, so no class case falls through
                        // into the next one.
                        switch (NotifyClass)
                        {
                            // For ARS, NULL, the three subclasses grouped next and any unlisted
                            // subclass all share the base ARS icon; only ArsSuccess, ArsFaiure and
                            // ArsOffline get icons of their own.
                            case NotifyClass.ARS:
                                switch (NotifySubClass)
                                {
                                    case NotifySubClass.NULL:
                                        return Icons.Icon_Watch_Grid_NotifyClass_Ars;

                                    case NotifySubClass.ArsActive:
                                    case NotifySubClass.ArsAdd:
                                    case NotifySubClass.ArsСonsolidate:
                                        return Icons.Icon_Watch_Grid_NotifyClass_Ars;

                                    case NotifySubClass.ArsSuccess:
                                        return Icons.Icon_Watch_Grid_NotifyClass_ArsSuccess;

                                    case NotifySubClass.ArsFaiure:
                                        return Icons.Icon_Watch_Grid_NotifyClass_ArsFailure;

                                    case NotifySubClass.ArsOffline:
                                        return Icons.Icon_Watch_Grid_NotifyClass_ArsOffline;

                                    default:
                                        return Icons.Icon_Watch_Grid_NotifyClass_Ars;
                                }

                            // Telemetry splits its exceedance subclasses: TelemetryExeedance gets
                            // the high icon and TelemetryExceedance1 the low icon, while
                            // TelemetryExceedance2 to 4 stay with the base telemetry icon,
                            // together with the two subclasses grouped with them.
                            case NotifyClass.Telemetry:
                                switch (NotifySubClass)
                                {
                                    case NotifySubClass.NULL:
                                        return Icons.Icon_Watch_Grid_NotifyClass_Telemetry;

                                    // Subclass spellings differ (TelemetryExeedance and
                                    // TelemetryExeedanceTxt against TelemetryExceedance1 to 4), so
                                    // a new case label has to match the enum member exactly as it
                                    // is declared.
                                    case NotifySubClass.TelemetryExeedance:
                                        return Icons.Icon_Watch_Grid_NotifyClass_TelemetryHight;

                                    case NotifySubClass.TelemetryExceedance1:
                                        return Icons.Icon_Watch_Grid_NotifyClass_TelemetryLow;

                                    case NotifySubClass.TelemetryExceedance2:
                                    case NotifySubClass.TelemetryExceedance3:
                                    case NotifySubClass.TelemetryExceedance4:
                                    case NotifySubClass.TelemetryНарушение_качества_голоса_SQ:
                                    case NotifySubClass.TelemetryVoiceQualiti:
                                        return Icons.Icon_Watch_Grid_NotifyClass_Telemetry;

                                    case NotifySubClass.TelemetryExeedanceTxt:
                                        return Icons.Icon_Watch_Grid_NotifyClass_TelemetryTxt;

                                    case NotifySubClass.TelemetrySuccess:
                                        return Icons.Icon_Watch_Grid_NotifyClass_TelemetrySuccess;

                                    // SerialNumberTemeteri maps to a numbered icon instead of a
                                    // telemetry-named one; it is the only Telemetry subclass that
                                    // does so.
                                    case NotifySubClass.SerialNumberTemeteri:
                                        return Icons.Icon_Watch_Grid_NotifyClass_004;

                                    default:
                                        return Icons.Icon_Watch_Grid_NotifyClass_Telemetry;
                                }

                            // For MessageService, only PagingMessageSuccess and
                            // PagingMessageFailure change the icon; NULL, LastRadioCheckTime,
                            // LastCallAlertTime and any unlisted subclass all use the base message
                            // icon.
                            case NotifyClass.MessageService:
                                switch (NotifySubClass)
                                {
                                    case NotifySubClass.NULL:
                                        return Icons.Icon_Watch_Grid_NotifyClass_Message;

                                    case NotifySubClass.LastRadioCheckTime:
                                    case NotifySubClass.LastCallAlertTime:
                                        return Icons.Icon_Watch_Grid_NotifyClass_Message;

                                    case NotifySubClass.PagingMessageSuccess:
                                        return Icons.Icon_Watch_Grid_NotifyClass_MessageSuccess;

                                    case NotifySubClass.PagingMessageFailure:
                                        return Icons.Icon_Watch_Grid_NotifyClass_005;

                                    default:
                                        return Icons.Icon_Watch_Grid_NotifyClass_Message;
                                }

                            // Location has the most cases, and many of them share icons:
                            // GpsMessageSuccess, AvlTriggerStartSuccess and
                            // LocationExceptionSuccess all give LocationGpsEnabled. Changing one
                            // of these shared icons therefore changes several subclasses at once.
                            case NotifyClass.Location:
                                switch (NotifySubClass)
                                {
                                    case NotifySubClass.NULL:
                                        return Icons.Icon_Watch_Grid_NotifyClass_Location;

                                    case NotifySubClass.GpsMessage:
                                        return Icons.Icon_Watch_Grid_NotifyClass_Location;

                                    case NotifySubClass.GpsMessageSuccess:
                                        return Icons.Icon_Watch_Grid_NotifyClass_LocationGpsEnabled;

                                    // GpsMessageError and AvlTriggerStartError both give
                                    // LocationNoData, whereas LocationExceptionError further down
                                    // gives LocationEmergency.
                                    case NotifySubClass.GpsMessageError:
                                        return Icons.Icon_Watch_Grid_NotifyClass_LocationNoData;

                                    // GpsMessageReport gives LocationPlay, while GpsMessageResult
                                    // and AvlTriggerReport both give LocationSuccess.
                                    case NotifySubClass.GpsMessageReport:
                                        return Icons.Icon_Watch_Grid_NotifyClass_LocationPlay;

                                    case NotifySubClass.GpsMessageResult:
                                        return Icons.Icon_Watch_Grid_NotifyClass_LocationSuccess;

                                    // GpsMessageFree and AvlTriggerFree share the Location01 icon.
                                    case NotifySubClass.GpsMessageFree:
                                        return Icons.Icon_Watch_Grid_NotifyClass_Location01;

                                    case NotifySubClass.AvlTriggerStartSuccess:
                                        return Icons.Icon_Watch_Grid_NotifyClass_LocationGpsEnabled;

                                    case NotifySubClass.AvlTriggerStartError:
                                        return Icons.Icon_Watch_Grid_NotifyClass_LocationNoData;

                                    case NotifySubClass.AvlTriggerStop:
                                        return Icons.Icon_Watch_Grid_NotifyClass_LocationStop;

                                    case NotifySubClass.AvlTriggerReport:
                                        return Icons.Icon_Watch_Grid_NotifyClass_LocationSuccess;

                                    case NotifySubClass.AvlTriggerFree:
                                        return Icons.Icon_Watch_Grid_NotifyClass_Location01;

                                    // verCoordinatesTetra, LocationException, LocationRequest and
                                    // GpsMessage are listed explicitly, but they return the same
                                    // base Location icon as NULL and the default branch, so
                                    // removing any of these cases would change nothing.
                                    case NotifySubClass.verCoordinatesTetra:
                                        return Icons.Icon_Watch_Grid_NotifyClass_Location;

                                    case NotifySubClass.LocationObjectEvent:
                                        return Icons.Icon_Watch_Grid_NotifyClass_002;

                                    // The three LocationObject subclasses each get a different
                                    // icon: 002 for events, LocationOb for GPS and 001 for
                                    // LocationObjectVersus.
                                    case NotifySubClass.LocationObjectGps:
                                        return Icons.Icon_Watch_Grid_NotifyClass_LocationOb;

                                    case NotifySubClass.LocationObjectVersus:
                                        return Icons.Icon_Watch_Grid_NotifyClass_001;

                                    case NotifySubClass.LocationException:
                                        return Icons.Icon_Watch_Grid_NotifyClass_Location;

                                    case NotifySubClass.LocationExceptionSuccess:
                                        return Icons.Icon_Watch_Grid_NotifyClass_LocationGpsEnabled;

                                    case NotifySubClass.LocationExceptionError:
                                        return Icons.Icon_Watch_Grid_NotifyClass_LocationEmergency;

                                    case NotifySubClass.ЗапросПозицииПодразделения_TetraPDU_CSBK:
                                        return Icons.Icon_Watch_Grid_NotifyClass_CsbkGps;

                                    case NotifySubClass.LocationRequest:
                                        return Icons.Icon_Watch_Grid_NotifyClass_Location;

                                    default:
                                        return Icons.Icon_Watch_Grid_NotifyClass_Location;
                                }

                            // System has the widest range of subclasses. Several subclasses share
                            // an icon with a counterpart: Queu with RadioCheck, QueuCallAlert with
                            // CallAlert, and QueEnalbeRadioUnits with EnableRadioUnits.
                            case NotifyClass.System:
                                switch (NotifySubClass)
                                {
                                    case NotifySubClass.NULL:
                                        return Icons.Icon_Watch_Grid_NotifyClass_System;

                                    // UnknowSubscriber takes the SystemSuccess icon, while
                                    // InvalidSubscriberData and SubscriberStatus take
                                    // SystemWarning.
                                    case NotifySubClass.UnknowSubscriber:
                                        return Icons.Icon_Watch_Grid_NotifyClass_SystemSuccess;

                                    case NotifySubClass.InvalidSubscriberData:
                                    case NotifySubClass.SubscriberStatus:
                                        return Icons.Icon_Watch_Grid_NotifyClass_SystemWarning;

                                    // SubscriberDonotAnswer and SubscriberNoService both show the
                                    // remote-monitor request icon. The remote-monitor success and
                                    // failure icons belong only to RemoteMonitorSuccess and
                                    // RemoteMonitorError.
                                    case NotifySubClass.SubscriberDonotAnswer:
                                    case NotifySubClass.SubscriberNoService:
                                        return Icons.Icon_Watch_Grid_NotifyClass_SystemRemoteMonitorRequest;

                                    case NotifySubClass.RemoteMonitorSuccess:
                                        return Icons.Icon_Watch_Grid_NotifyClass_SystemRemoteMonitorSuccess;

                                    case NotifySubClass.RemoteMonitorError:
                                        return Icons.Icon_Watch_Grid_NotifyClass_SystemRemoteMonitorFailure;

                                    case NotifySubClass.Queu:
                                    case NotifySubClass.RadioCheck:
                                        return Icons.Icon_Watch_Grid_NotifyClass_SystemRadioCheck;

                                    case NotifySubClass.RadioCheckSuccess:
                                        return Icons.Icon_Watch_Grid_NotifyClass_SystemRadioCheckSuccess;

                                    case NotifySubClass.QueuCallAlert:
                                    case NotifySubClass.CallAlert:
                                        return Icons.Icon_Watch_Grid_NotifyClass_SystemCallAlert;

                                    case NotifySubClass.CallAlertSuccess:
                                        return Icons.Icon_Watch_Grid_NotifyClass_SystemCallAlertSuccess;

                                    case NotifySubClass.CallAlertError:
                                        return Icons.Icon_Watch_Grid_NotifyClass_SystemCallAlertFailure;

                                    case NotifySubClass.QueEnalbeRadioUnits:
                                    case NotifySubClass.EnableRadioUnits:
                                        return Icons.Icon_Watch_Grid_NotifyClass_SystemEnableRadio;

                                    case NotifySubClass.EnableRadioUnitsSuccess:
                                        return Icons.Icon_Watch_Grid_NotifyClass_SystemEnableRadioSuccess;

                                    // EnableRadioUnitsError is grouped with RadioDisablingByQueue
                                    // under the disable-radio icon; DisableRadioUnitsSuccess has a
                                    // success variant of that icon.
                                    case NotifySubClass.EnableRadioUnitsError:
                                    case NotifySubClass.RadioDisablingByQueue:
                                        return Icons.Icon_Watch_Grid_NotifyClass_SystemDisableRadio;

                                    case NotifySubClass.DisableRadioUnitsSuccess:
                                        return Icons.Icon_Watch_Grid_NotifyClass_SystemDisableRadioSuccess;

                                    // The three SubscriberPrivateCall subclasses map to request,
                                    // success and the numbered 006 icon respectively.
                                    case NotifySubClass.SubscriberPrivateCall:
                                        return Icons.Icon_Watch_Grid_NotifyClass_PrivateCallRequest;

                                    case NotifySubClass.SubscriberPrivateCallSuccess:
                                        return Icons.Icon_Watch_Grid_NotifyClass_PrivateCallSuccess;

                                    case NotifySubClass.SubscriberPrivateCallError:
                                        return Icons.Icon_Watch_Grid_NotifyClass_006;

                                    // Four subclasses share the emergency icon, including the one
                                    // with a non-Latin name; EmergencyOtap is kept apart with the
                                    // Otap icon.
                                    case NotifySubClass.Emergency:
                                    case NotifySubClass.EmergencyPriority:
                                    case NotifySubClass.EmergencySecondPriority:
                                    case NotifySubClass.ЗапросАварииВТетра:
                                        return Icons.Icon_Watch_Grid_NotifyClass_Emergency;

                                    case NotifySubClass.EmergencyOtap:
                                        return Icons.Icon_Watch_Grid_NotifyClass_Otap;

                                    case NotifySubClass.GpsUnitNotOnline:
                                        return Icons.Icon_Watch_Grid_NotifyClass_008;

                                    case NotifySubClass.bсchUnitNotOnline:
                                        return Icons.Icon_Watch_Grid_NotifyClass_009;

                                    // The TG_ subclasses split three ways. TG_RUN gets icon 010,
                                    // and TG_STA_RDY_OLD, TG_STA_RDY and TG_STA_HUNG get 007. The
                                    // six listed after them, and the non-Latin named subclass
                                    // below, return the base system icon, just as the default
                                    // branch does.
                                    case NotifySubClass.TG_RUN:
                                        return Icons.Icon_Watch_Grid_NotifyClass_010;

                                    case NotifySubClass.TG_STA_RDY_OLD:
                                    case NotifySubClass.TG_STA_RDY:
                                    case NotifySubClass.TG_STA_HUNG:
                                        return Icons.Icon_Watch_Grid_NotifyClass_007;

                                    case NotifySubClass.TG_CHECK:
                                    case NotifySubClass.TG_NOT_RESP:
                                    case NotifySubClass.TG_JAMMING:
                                    case NotifySubClass.TG_JAMMING_STA:
                                    case NotifySubClass.TG_NOT_DUPLEX:
                                    case NotifySubClass.TG_OUT:
                                        return Icons.Icon_Watch_Grid_NotifyClass_System;

                                    case NotifySubClass.ВнешнийКлиенСервера:
                                        return Icons.Icon_Watch_Grid_NotifyClass_System;

                                    default:
                                        return Icons.Icon_Watch_Grid_NotifyClass_System;
                                }

                            // Data subclasses divide between icon 012 for the large first group,
                            // icon 011 for several smaller groups further down, and the base data
                            // icon. Undefined, MedicalParametersMeasurement and every
                            // StatusDetection subclass except StatusDetectionModified stay on the
                            // base icon.
                            case NotifyClass.Data:
                                switch (NotifySubClass)
                                {
                                    case NotifySubClass.NULL:
                                        return Icons.Icon_Watch_Grid_NotifyClass_Data;

                                    case NotifySubClass.SdsDataSent:
                                    case NotifySubClass.SdsDataReceived:
                                    case NotifySubClass.SdsMessageSent:
                                    case NotifySubClass.SdsMessageReceived:
                                    case NotifySubClass.PreDefinedMessageReceived:
                                    case NotifySubClass.SdsMessageReceivedSystem:
                                    case NotifySubClass.TDCH_FLEX_TRAFFIC:
                                    case NotifySubClass.TDCH_FLEX_TRAFFIC_DIH:
                                    case NotifySubClass.SDSMessageSentDiagnostic:
                                    case NotifySubClass.SDSMessageSentDiagnosticError:
                                    case NotifySubClass.IntersoitStatus:
                                    case NotifySubClass.IntersoitClose:
                                    case NotifySubClass.SDSAssistant:
                                    case NotifySubClass.AccountDeal:
                                        return Icons.Icon_Watch_Grid_NotifyClass_012;

                                    // Icon 011 covers SdsDataSentError, SdsMessageSentSuccess and
                                    // SdsMessageSenError, whereas SdsMessageSent itself belongs to
                                    // the 012 group above.
                                    case NotifySubClass.SdsDataSentError:
                                    case NotifySubClass.SdsMessageSentSuccess:
                                    case NotifySubClass.SdsMessageSenError:
                                        return Icons.Icon_Watch_Grid_NotifyClass_011;

                                    case NotifySubClass.Undefined:
                                        return Icons.Icon_Watch_Grid_NotifyClass_Data;

                                    case NotifySubClass.StatusDetection:
                                    case NotifySubClass.StatusDetectionCancelled:
                                    case NotifySubClass.StatusDetectionRejected:
                                        return Icons.Icon_Watch_Grid_NotifyClass_Data;

                                    case NotifySubClass.StatusDetectionModified:
                                        return Icons.Icon_Watch_Grid_NotifyClass_011;

                                    case NotifySubClass.MedicalParametersMeasurement:
                                        return Icons.Icon_Watch_Grid_NotifyClass_Data;

                                    // The three StatusCheckState subclasses share icon 011 with
                                    // StatusDetectionModified.
                                    case NotifySubClass.StatusCheckStateFading:
                                    case NotifySubClass.StatusCheckStateFound:
                                    case NotifySubClass.StatusCheckStateRejected:
                                        return Icons.Icon_Watch_Grid_NotifyClass_011;

                                    default:
                                        return Icons.Icon_Watch_Grid_NotifyClass_Data;
                                }

                            // For VoiceCall, IndividualVoiceCall2 shares the group icon with
                            // GroupVoiceCall2, while IndividualVoiceCall33 keeps the base
                            // voice-call icon. PhoneReceive has its own Phone icon, and the four
                            // PhoneGroup subclasses share PhoneGroup2.
                            case NotifyClass.VoiceCall:
                                switch (NotifySubClass)
                                {
                                    case NotifySubClass.NULL:
                                        return Icons.Icon_Watch_Grid_NotifyClass_VoiceCall;

                                    case NotifySubClass.IndividualVoiceCall2:
                                    case NotifySubClass.GroupVoiceCall2:
                                        return Icons.Icon_Watch_Grid_NotifyClass_VoiceCallGroup;

                                    case NotifySubClass.IndividualVoiceCall33:
                                        return Icons.Icon_Watch_Grid_NotifyClass_VoiceCall;

                                    case NotifySubClass.CallingIsActivePhoneGroup:
                                        return Icons.Icon_Watch_Grid_NotifyClass_003;

                                    case NotifySubClass.PhoneReceive:
                                        return Icons.Icon_Watch_Grid_NotifyClass_Phone;

                                    case NotifySubClass.PhoneGroupPressed:
                                    case NotifySubClass.PhoneGroupReleased:
                                    case NotifySubClass.PhoneGroupCallStart:
                                    case NotifySubClass.PhoneGroupCallStop:
                                        return Icons.Icon_Watch_Grid_NotifyClass_PhoneGroup2;

                                    // EmergencyGroupVoiceCall is the only VoiceCall subclass that
                                    // maps to the emergency-call icon.
                                    case NotifySubClass.EmergencyGroupVoiceCall:
                                        return Icons.Icon_Watch_Grid_NotifyClass_EmergencyCall;

                                    default:
                                        return Icons.Icon_Watch_Grid_NotifyClass_VoiceCall;
                                }

                            // Classes without their own case end up here. OPTBRD_SW is tested with
                            // an if instead of a case label, and every one of its subclasses, NULL
                            // included, gives the option-board icon; any other class gets the base
                            // system icon.
                            default:
                                if (NotifyClass == NotifyClass.OPTBRD_SW)
                                {
                                    switch (NotifySubClass)
                                    {
                                        case NotifySubClass.NULL:
                                            return Icons.Icon_Watch_Grid_NotifyClass_Optionboard;

                                        default:
                                            return Icons.Icon_Watch_Grid_NotifyClass_Optionboard;
                                    }
                                }
                                else
                                {
                                    return Icons.Icon_Watch_Grid_NotifyClass_System;
                                }
                        }
                    }
            }
            catch
            {
                // The bare catch swallows any exception thrown during the lookup and answers with
                // the system icon, so the cell still shows an image.
                return Icons.Icon_Watch_Grid_NotifyClass_System;
            }

            // Reached when values is null, when it does not hold exactly two items, or when its
            // items are not a NotifyClass followed by a NotifySubClass. The last case includes a
            // child binding whose value is not yet available, since WPF then passes
            // DependencyProperty.UnsetValue.
            return Icons.Icon_Watch_Grid_NotifyClass_System;
        }

        /// <summary>
        /// ConvertBack throws on every call, so the multi-binding that uses this converter must
        /// never write values back to its sources.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returning the same instance lets XAML use the converter directly as an inline markup
        /// extension.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
