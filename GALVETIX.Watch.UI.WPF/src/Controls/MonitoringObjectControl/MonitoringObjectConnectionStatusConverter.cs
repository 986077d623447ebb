/*
 * Maps a device's connection status, taken from the first bound value, to the resource key of its
 * status icon. Connected, Disconnected and NotOnServer each get their own key. Any other status, a
 * non-status value or null gives Icon_Watch_Empty, and the remaining bound values are ignored.
 */
using GALVETIX.Watch.UI.WPF.Network.Objects.CapMax;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Network.Objects.SystemWatch;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using GALVETIX.Watch.Objects.Rest.Data.Parts;

namespace GALVETIX.Watch.UI.WPF.Controls.MonitoringObjectControl
{
    /// <summary>
    /// Конвертер состояний утройств в соответствии с которыми сменяются иконки
    /// </summary>
    public class MonitoringObjectConnectionStatusConverter : MarkupExtension, IMultiValueConverter
    {
        public static IList<Type> ConnectedTypes = new List<Type>() { typeof(DeviceServerWatch), typeof(DeviceCapMax), typeof(DeviceCapMaxRfSite), typeof(SystemObject), };


        #region Methods implementation

        /// <summary>
        /// Virtual, so a derived converter can change the mapping; only values[0] is read, so a
        /// binding with a single value is enough.
        /// </summary>
        public virtual object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            object value = values[0];
            
            if (value is ConnectionStatus)
            {
                switch ((ConnectionStatus)value)
                {
                    case ConnectionStatus.Connected:
                        {
                            return "Icon_Watch_Status_Green";
                        }
                    case ConnectionStatus.Disconnected:
                        {
                            return "Icon_Watch_Status_Disconnected";
                        }
                    case ConnectionStatus.NotOnServer:
                        {
                            return "Icon_Watch_Status_Is_not_on_the_server";
                        }
                }
            }
            
            return "Icon_Watch_Empty";
           
        }

        /// <summary>
        /// Throws, so bindings that use this converter must be one-way.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returning the instance lets the converter be written inline in XAML as a markup
        /// extension, without declaring it as a resource.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        #endregion
    }
}
