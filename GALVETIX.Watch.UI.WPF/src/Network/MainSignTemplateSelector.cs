/*
 * Picks the WPF data template for a network device item by its runtime type. It returns one of
 * four template properties that are expected to be set, typically from XAML.
 */
using System.Windows;
using System.Windows.Controls;
using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
using GALVETIX.Watch.UI.WPF.Network.Objects.PerformanceMonitor;

namespace GALVETIX.Watch.UI.WPF.Network
{
    public class MainSignTemplateSelector : DataTemplateSelector
    {
        public DataTemplate Default { get; set; }
        public DataTemplate DeviceRepeater { get; set; }
        public DataTemplate DeviceMototrboPeer { get; set; }
        public DataTemplate DeviceEnterprisePM { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item == null)
                return Default;

            // Types are tested in this order and the first match wins. A null or unrecognised item
            // gets Default, and any template property left unset yields null.
            if (item is DeviceRepeater)
                return this.DeviceRepeater;
            else if (item is DeviceMototrboPeer)
                return this.DeviceMototrboPeer;
            else if (item is DeviceEnterprisePM)
                return this.DeviceEnterprisePM;
            else
                return Default;
        }
    }
}
