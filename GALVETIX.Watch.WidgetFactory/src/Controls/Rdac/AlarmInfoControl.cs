/*
 * Displays a repeater's alarm state. When Repeater changes, the control moves its
 * CollectionChanged handler from the old repeater's State.Alarms to the new one's and recounts at
 * once. Each recount writes four counts of Detected alarms onto the repeater: the total, Major,
 * Minor and Information. If the active ShowSensors filter names a severity whose count is zero,
 * the filter falls back to All. Filter and ResetFilter set ShowSensors directly.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
using Control = System.Windows.Controls.Control;
using DependencyProperty = System.Windows.DependencyProperty;
using PropertyChangedCallback = System.Windows.PropertyChangedCallback;

namespace GALVETIX.Watch.WidgetFactory.Controls.Rdac
{
    using Grid = System.Windows.Controls.Grid;
    public class AlarmInfoControl : Control
    {
        public AlarmInfoControl()
        {
        }

        /// <summary>
        /// The part is looked up in the template on every read. The result is null when no element
        /// of type Grid named "AlarmPanel" is found.
        /// </summary>
        public Grid AlarmPanel { get { return Template.FindName("AlarmPanel", this) as Grid; } }

        public DeviceRepeater Repeater
        {
            get { return (DeviceRepeater)GetValue(RepeaterProperty); }
            // SetCurrentValue changes the value without removing a binding that is set on the
            // property.
            set { SetCurrentValue(RepeaterProperty, value); }
        }

        public static readonly DependencyProperty RepeaterProperty =
            DependencyProperty.Register(nameof(Repeater), typeof(DeviceRepeater), typeof(AlarmInfoControl),
                new PropertyMetadata(null, OnAlarmsChanged));

        private static void OnAlarmsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AlarmInfoControl control = d as AlarmInfoControl;
            if (control == null)
            {
                return;
            }

            // The old collection is unhooked so that its changes no longer trigger recounts.
            if (((DeviceRepeater)e.OldValue) != null)
            {
                ((DeviceRepeater)e.OldValue).State.Alarms.CollectionChanged -= control.AlarmsOnCollectionChanged;
            }

            if (((DeviceRepeater)e.NewValue) != null)
            {
                ((DeviceRepeater)e.NewValue).State.Alarms.CollectionChanged += control.AlarmsOnCollectionChanged;
            }

            // Recounts immediately for the new repeater. With a null repeater the handler returns
            // without doing anything.
            control.AlarmsOnCollectionChanged(null, null);
        }

        private void AlarmsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (Repeater == null)
            {
                return;
            }

            // Example: two Detected Major alarms, one Detected Minor alarm and one non-Detected
            // Information alarm give a total of 3, Major 2, Minor 1 and Information 0.
            Repeater.DetectedSensorCount = Repeater.State.Alarms.Count(el => el.State == StateType.Detected);
            Repeater.DetectedMajorSensorCount = Repeater.State.Alarms.Count(el => el.State == StateType.Detected && el.Severity == SeverityType.Major);
            Repeater.DetectedMinorSensorCount = Repeater.State.Alarms.Count(el => el.State == StateType.Detected && el.Severity == SeverityType.Minor);
            Repeater.DetectedInformationalSensorCount = Repeater.State.Alarms.Count(el => el.State == StateType.Detected && el.Severity == SeverityType.Information);

            // With the counts above, a DetectedInformationalSensor filter finds a zero count and
            // is reset to All. Filter values not listed here are never reset.
            if ((ShowSensors == AlarmFilter.DetectedSensor && Repeater.DetectedSensorCount == 0) ||
                (ShowSensors == AlarmFilter.DetectedMajorSensors && Repeater.DetectedMajorSensorCount == 0) ||
                (ShowSensors == AlarmFilter.DetectedMinorSensors && Repeater.DetectedMinorSensorCount == 0) ||
                (ShowSensors == AlarmFilter.DetectedInformationalSensor && Repeater.DetectedInformationalSensorCount == 0))
            {
                SetCurrentValue(ShowSensorsProperty, AlarmFilter.All);
            }
        }

        public AlarmData SelectedAlarm
        {
            get { return (AlarmData)GetValue(SelectedAlarmProperty); }
            set { SetCurrentValue(SelectedAlarmProperty, value); }
        }

        public static readonly DependencyProperty SelectedAlarmProperty = DependencyProperty.Register(
            nameof(SelectedAlarm), typeof(AlarmData), typeof(AlarmInfoControl), new PropertyMetadata(null, PropertyChangedCallback));

        private static void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            object value = e.NewValue;
        }

        public AlarmFilter ShowSensors
        {
            get { return (AlarmFilter)GetValue(ShowSensorsProperty); }
            set { SetCurrentValue(ShowSensorsProperty, value); }
        }

        public static readonly DependencyProperty ShowSensorsProperty = DependencyProperty.Register(
            nameof(ShowSensors), typeof(AlarmFilter), typeof(AlarmInfoControl), new PropertyMetadata(AlarmFilter.All));

        /// <summary>
        /// Any filter can be set, but the next alarm change resets it to All if its category count
        /// is zero.
        /// </summary>
        public void Filter(AlarmFilter filter)
        {
            SetCurrentValue(ShowSensorsProperty, filter);
        }

        public void ResetFilter()
        {
            SetCurrentValue(ShowSensorsProperty, AlarmFilter.All);
        }
    }
}
