/*
 * Draws the RSSI-threshold pie chart from RssiThresholdsValues and turns slice clicks into RSSI
 * ranges. The owner fills RssiThresholdsValues and then calls UpdatePoints, which rebuilds the
 * bound Items collection. Assigning RangeSet or changing any property on it reruns UpdatePoints
 * and SetPalette, so slice colours follow the range set. A click on a slice raises RangeClicked
 * with the slice's lower threshold and the next higher threshold.
 */
using DevExpress.Xpf.Charts;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Ranges.Vms;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsRSSILevelsAllData
{
    public class ToolbarPieChartControl : BaseChartControl
    {
        public event EventHandler<(double? min, double? max)> RangeClicked;

        public static readonly DependencyProperty RangeSetProperty = DependencyProperty.Register(nameof(RangeSet), typeof(RangeSetVm), typeof(ToolbarPieChartControl),
            new PropertyMetadata((o, args) =>
            {
                var chart = (ToolbarPieChartControl)o;
                chart.SetPalette();
                // The handler is removed from the old range set and removed from the new one
                // before it is added, so reassigning the same set never subscribes it twice.
                if (args.OldValue is RangeSetVm oldValue)
                {
                    oldValue.PropertyChanged -= chart.NewOnPropertyChanged;
                }
                if (args.NewValue is RangeSetVm newValue)
                {
                    newValue.PropertyChanged -= chart.NewOnPropertyChanged;
                    newValue.PropertyChanged += chart.NewOnPropertyChanged;
                }
            }));

        public RangeSetVm RangeSet
        {
            get => (RangeSetVm)this.GetValue(RangeSetProperty);
            set => this.SetValue(RangeSetProperty, value);
        }

        private void NewOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdatePoints();
            SetPalette();
        }

        public System.Collections.ObjectModel.ObservableCollection<ToolbarModel> Items { get; } = new System.Collections.ObjectModel.ObservableCollection<ToolbarModel>();

        public Dictionary<RangeItemVm, int> RssiThresholdsValues { get; } = new Dictionary<RangeItemVm, int>();

        public ToolbarPieChartControl(Binding header) : base(header)
        {

        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (ChartControl != null)
            {
                ChartControl.MouseDown += ChartControlOnMouseDown;
            }
        }

        private void ChartControlOnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clicks with exactly the Control modifier held are ignored and raise no range.
            if (Keyboard.Modifiers == ModifierKeys.Control) return;
            var chart = (ChartControl)sender;
            var hitInfo = chart.CalcHitInfo(e.GetPosition(chart));
            if (hitInfo?.SeriesPoint == null) return;
            var x = hitInfo.SeriesPoint.Argument;
            var y = hitInfo.SeriesPoint.Value;
            var value = (int)y;
            // A slice is matched by both its count and its range text. The next key is the
            // smallest threshold above the clicked one, and a range with no Value counts as
            // int.MinValue. With thresholds -90, -70, -50, clicking -70 gives (-70, -50) and
            // clicking -50 gives (-50, null).
            var key = RssiThresholdsValues.FirstOrDefault(el => el.Value == value && el.Key.GetText() == x).Key;
            if (key == null) return;
            var nextKey = RssiThresholdsValues.Keys.Where(el => el.Value > (key.Value ?? int.MinValue)).OrderBy(el => el.Value)
                .FirstOrDefault();
            RangeClicked?.Invoke(this, ((double?)key.Value, (double?)nextKey?.Value));
        }

        public void UpdatePoints()
        {
            if (this.Items == null) return;
            Items.Clear();
            foreach (var pair in RssiThresholdsValues)
            {
                Items.Add(new ToolbarModel(pair.Key, pair.Value));
            }
            // EmptuItems is true when RssiThresholdsValues held no entries.
            EmptuItems = !Items.Any();
        }

        public override void SetPalette()
        {
            var palette = new DevExpress.Xpf.Charts.CustomPalette();
            if (RangeSet?.Items != null)
            {
                var colors = RangeSet.Items.ToList();
                // The palette colours are in the reverse order of RangeSet.Items.
                colors.Reverse();
                foreach (var color in colors)
                {
                    palette.Colors.Add(color.GetColor());
                }
            }
            // SetCurrentValue changes the palette without removing any binding or local value set
            // on PaletteProperty.
            this.SetCurrentValue(PaletteProperty, palette);
        }
        protected override void CurrentCultureChanged(DependencyPropertyChangedEventArgs e)
        {
            // The points are rebuilt so each Argument string is computed again through GetText.
            this.UpdatePoints();
        }
        protected override void InstanceOnThemeChanged()
        {
            this.SetPalette();
        }
    }
}
