/*
 * Picks the border brush for a monitored object from six bound values read by position: connection
 * status, a bool flag, monitoring level, repeater state, current alarm and the device object.
 * Tests run in a fixed order and the first match returns. Any status other than Connected decides
 * the brush at once; only a connected object goes on to the flag, hibernation, peer health, ping
 * and alarm tests, and it ends with Brush_73B800 when none of them applies.
 */
using GALVETIX.Watch.UI.WPF.Network.Objects.CapMax;
using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
using GALVETIX.Watch.UI.WPF.Network.Objects.SystemWatch;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using RestData = GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Shared.Status;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.UI.WPF.Converters;

namespace GALVETIX.Watch.UI.WPF.Controls.MonitoringObjectControl
{
    public class MonitoringObjectBorderConverter : MarkupExtension, IMultiValueConverter
    {
        #region Static fields

        private static readonly Brush Brush_38619E = StringToBrushConverter.GetBrush("#38619E");
        private static readonly Brush Brush_ABABAB = StringToBrushConverter.GetBrush("#ABABAB");
        private static readonly Brush Brush_00B7B5 = StringToBrushConverter.GetBrush("#00B7B5");
        private static readonly Brush Brush_718399 = StringToBrushConverter.GetBrush("#718399");
        private static readonly Brush Brush_E78B00 = StringToBrushConverter.GetBrush("#E78B00");
        private static readonly Brush Brush_AC1717 = StringToBrushConverter.GetBrush("#AC1717");
        private static readonly Brush Brush_73B800 = StringToBrushConverter.GetBrush("#73B800");

        #endregion

        #region Methods implementation

        /// <summary>
        /// Once values[0] is a connected ConnectionStatus, indexes 1 to 5 are all read, so a
        /// shorter array throws IndexOutOfRangeException; for any other value of values[0] only
        /// index 0 is read.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            #region Input parameters verification

            object value = values[0];
            if (value is ConnectionStatus)
            {
                switch((ConnectionStatus)value)
                {
                    case ConnectionStatus.Disconnected:
                        {
                            return Brush_ABABAB;
                        }

                    case ConnectionStatus.NotOnServer:
                        {
                            return Brush_38619E;
                        }
                    default:
                    {
                        // Statuses other than the two named cases yield Black; only Connected
                        // breaks out of the switch to the tests below.
                        if (!(((ConnectionStatus)value).Equals(ConnectionStatus.Connected)))
                        {
                            return Brushes.Black;
                        }
                        break;
                    }
                }
               
                value = values[1];
                // Only an explicit false returns here; true or a non-bool value, such as an unset
                // binding, lets the tests continue.
                if (value is bool)
                {
                    if (!(bool)value)
                    {
                        return Brush_00B7B5;
                    }
                }

                // The order of these checks sets the priority. A hibernating repeater or a connected
                // peer health client wins over ping errors and alarms.
                if (values[5] is DeviceRepeater)
                {
                    // Equals on the boxed enum is true only when values[3] is a
                    // RepeaterOperationStates equal to Hibernate, so null or another type simply
                    // falls through.
                    if (RepeaterOperationStates.Hibernate.Equals(values[3]))
                    {
                        return Brush_718399;
                    }
                }

                if (values[5] is DeviceMototrboPeer deviceMototrboPeer)
                {
                    var data = deviceMototrboPeer.Data as RestData.MototrboPeer;
                    // Each link is null-checked, so a peer whose data is not RestData.MototrboPeer
                    // or has no health part goes on to the ping and alarm tests.
                    if (data != null && data.Health != null && data.Health.HealthClientConnectionStatus == ConnectionStatus.Connected)
                    {
                        return Brush_ABABAB;
                    }
                }

                value = values[2];
                if (value is MonitoringLevel)
                {
                    // A ping error counts only when the level is a MonitoringLevel other than
                    // NotExists; for example NotExists with PingError skips this and reaches the
                    // alarm test.
                    if ((MonitoringLevel)value != MonitoringLevel.NotExists)
                    {
                        value = values[3];
                        if (value is RepeaterOperationStates)
                        {
                            if ((RepeaterOperationStates)value == RepeaterOperationStates.PingError)
                            {
                                return Brush_E78B00;
                            }
                        }
                    }
                }

                var alarm = values[4] as RestData.Parts.AlarmData;
                if (alarm != null)
                {
                    // Other severities, or no alarm, fall through to Brush_73B800. Major shares
                    // Brush_E78B00 with the ping error case, and Minor shares Brush_38619E with
                    // NotOnServer.
                    if (alarm.Severity == SeverityType.Critical)
                    {
                        return Brush_AC1717;
                    }
                    if (alarm.Severity == SeverityType.Major)
                    {
                        return Brush_E78B00;
                    }
                    if (alarm.Severity == SeverityType.Minor)
                    {
                        return Brush_38619E;
                    }
                }

                return Brush_73B800;
            }
            #endregion
            // Reached only when values[0] is not a ConnectionStatus, for example null before the
            // binding has a value.
            return Brushes.Black;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        #endregion
    }
}
