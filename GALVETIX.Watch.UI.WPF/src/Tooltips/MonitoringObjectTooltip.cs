using System.Windows;
using System.Windows.Controls;
using GALVETIX.Watch.Objects.Rest.Data.Parts;

namespace GALVETIX.Watch.UI.WPF.Tooltips
{
    /// <summary>
    /// Tooltip of a monitoring object: the object's name as header, its sections as content, and the
    /// severity of its worst alarm for the style to show.
    /// </summary>
    public class MonitoringObjectTooltip : HeaderedContentControl
    {
        public static readonly DependencyProperty AlarmLevelProperty = DependencyProperty.Register(
            nameof(AlarmLevel), typeof(SeverityType), typeof(MonitoringObjectTooltip), new PropertyMetadata(default(SeverityType)));

        public SeverityType AlarmLevel
        {
            get => (SeverityType)GetValue(AlarmLevelProperty);
            set => SetValue(AlarmLevelProperty, value);
        }
    }
}
