using System;
using System.Collections.Generic;
using System.Globalization;
using GALVETIX.Shared.Status;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.CapMax;
using GALVETIX.Watch.UI.WPF.Network.Objects.ConnectPlus;
using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
using GALVETIX.Watch.UI.WPF.Network.Objects.PerformanceMonitor;

namespace GALVETIX.Watch.UI.WPF.Controls.MonitoringObjectControl
{
	/// <summary>
	/// Converts: MonitoringObject state to image.
	/// </summary>
	public class MonitoringObjectDiagnosticsConverter : MonitoringObjectConnectionStatusConverter
	{
		public static IList<Type> StateInfoOwners = new List<Type>
		{
		    typeof (DeviceMototrboPeer),
            typeof (DeviceRepeater),
            typeof (DeviceXrcRepeater),
            typeof (DeviceXrcVirtual),
            typeof (DeviceRepeaterXrt),
            typeof (DeviceEnterprisePM),
            typeof (DeviceWatchPM)
		};

		/// <summary>
		/// Same as StateInfoOwners minus the two PM types.
		/// </summary>
		public static IList<Type> MototrboPeerTypes = new List<Type>
		{
		    typeof (DeviceMototrboPeer),
            typeof (DeviceRepeater),
            typeof (DeviceXrcRepeater),
            typeof (DeviceXrcVirtual),
            typeof (DeviceRepeaterXrt)
		};

		/// <summary> 
		/// Custom conversion of MonitoringObject to image 
		/// </summary> 
		/// <param name="values">values[0] - MonitoringObject.</param> 
		/// <param name="targetType">This parameter is reserved for future use.</param> 
		/// <param name="parameter">This parameter is reserved for future use.</param> 
		/// <param name="culture">This parameter is reserved for future use.</param> 
		/// <returns>Image source.</returns> 
		public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{

		    // Only values[0] is read. A value that is not an IMonitoringObject yields null.
		    var mo = values[0] as IMonitoringObject;
		    if (mo == null)
		    {
		        return null;
		    }
		    // The checks have a fixed priority: connection state, then licence, then worst alarm,
		    // then repeater diagnostics. Any state other than Connected shows the connection icon.
		    if (mo.State.ClientStatus != ConnectionStatus.Connected)
		    {
		        return base.Convert(new object[] { mo.State.ClientStatus }, targetType, parameter, culture);
		    }
            // if server is unlicensed
		    if (!mo.State.IsLicensed)
		    {
		        return "Icon_Watch_Status_Unlicensed";
		    }
            // if server is licensed
		    AlarmData worstAlarm = mo.State.WorstAlarm;
		    if (worstAlarm != null)
		    {
		        // Any severity other than Major, Minor or Information falls back to the connection
		        // icon, and the repeater check below is skipped.
		        switch (worstAlarm.Severity)
		        {
		            case SeverityType.Major:
		                return "Icon_Watch_AlarmMajor";
		            case SeverityType.Minor:
		                return "Icon_Watch_AlarmMinor";
		            case SeverityType.Information:
                        return "Icon_Watch_Status_Info";
                    default:
		                return base.Convert(new object[] { mo.State.ClientStatus }, targetType, parameter, culture);
		        }
		    }

            DeviceRepeater deviceRepeater = mo as DeviceRepeater;
		    if (deviceRepeater != null && mo.State.WorstAlarm == null && mo.State.Alarms.Count == 0)
		    {
		        // If SystemData.Info is null, the Level comparison yields null, which differs from
		        // NotMonitored, so the check still proceeds.
		        if (deviceRepeater.SystemData == null || 
                    deviceRepeater.SystemData.Info?.Level != MonitoringLevel.NotMonitored)
		        {
		            // No control info, or a default operation state, on an alarm-free monitored
		            // repeater shows the orange RDAC icon.
		            if (deviceRepeater.ControlInfo == null ||
                        deviceRepeater.ControlInfo.State == default(RepeaterOperationStates))
		            {
		                return "Icon_Watch_RDAC_Status_Orange";
		            }
		        }
		    }

		    return base.Convert(new object[] {mo.State.ClientStatus}, targetType, parameter, culture);
		}

       
	}
}
