using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Network.Objects.RoIPGateway;
using GALVETIX.Watch.UI.WPF.Network.Objects.SystemWatch;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GALVETIX.Watch.UI.WPF.Controls.MonitoringObjectControl
{
    /// <summary>
    /// Converts MonitoringObject state to image.
    /// </summary>
    public class MonitoringObjectLicensedConverter : MonitoringObjectConnectionStatusConverter
    {
        public static IList<Type> LicensedTypes = new List<Type>
        {
            typeof (SystemObject),
            typeof (DeviceRoIPGatewaySwiftAgent)
        };

        /// <summary> 
        /// Custom conversion of MonitoringObject to image 
        /// </summary> 
        /// <param name="values">values[0] - MonitoringObject.</param> 
        /// <param name="targetType">This parameter is reserved for future use.</param> 
        /// <param name="parameter">This parameter is reserved for future use.</param> 
        /// <param name="culture">The culture to use in the converter.</param> 
        /// <returns>Image source.</returns> 
        public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // values[0] is a ConnectionStatus and values[1] a bool licence flag. When values[0] is
            // Connected, values must hold at least two entries.
            var status = values[0];
            // if server is connected but unlicensed
            if (status is ConnectionStatus)
            {
                if ((ConnectionStatus)status == ConnectionStatus.Connected)
                {
                    status = values[1];
                    if (status is bool)
                    {
                        if (!(bool)status)
                        {
                            // Only Connected together with an explicit false gives the unlicensed
                            // icon. A missing or non-bool flag falls through to the base
                            // converter.
                            return "Icon_Watch_Status_Unlicensed";
                        }
                    }
                }
            }
            // The full values array is passed on unchanged.
            return base.Convert(values, targetType, parameter, culture);
        }

        
    }
}
