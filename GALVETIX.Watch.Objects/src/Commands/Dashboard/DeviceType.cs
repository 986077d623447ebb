/*
 * Byte-sized kinds of device shown on the dashboard, separate from the DeviceType in the Auth
 * namespace, which has other members and values. Members run from 0 to 6 with Unknown as zero.
 * Each member carries an Enum_DeviceType_ key that the Resources class resolves into display text.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.Commands.Dashboard
{
    public enum DeviceType : byte
    {
        [LocalizableDescription("Enum_DeviceType_Unknown", typeof(Resources))]
        Unknown = 0,
        
        [LocalizableDescription("Enum_DeviceType_Radio", typeof(Resources))]
        Radio = 1,
        
        [LocalizableDescription("Enum_DeviceType_DataGw", typeof(Resources))]
        DataGw = 2,

        [LocalizableDescription("Enum_DeviceType_WaveDevice", typeof(Resources))]
        WaveDevice = 3,

        [LocalizableDescription("Enum_DeviceType_Application", typeof(Resources))]
        Application = 4,

        [LocalizableDescription("Enum_DeviceType_CmbProxyRadio", typeof(Resources))]
        CmbProxyRadio = 5,
        
        [LocalizableDescription("Enum_DeviceType_VirtualId", typeof(Resources))]
        VirtualId = 6,
    }
}
