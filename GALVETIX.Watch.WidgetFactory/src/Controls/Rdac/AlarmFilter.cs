using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace GALVETIX.Watch.WidgetFactory.Controls.Rdac
{
    public enum AlarmFilter
    {
        All,
        DetectedSensor,
        DetectedMajorSensors,
        DetectedMinorSensors,
        DetectedInformationalSensor
    }
}
