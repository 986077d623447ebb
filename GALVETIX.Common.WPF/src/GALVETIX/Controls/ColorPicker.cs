using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GALVETIX.Controls
{
    /// <summary>
    /// Picks a colour with one slider for each channel (alpha, red, green, blue) above a sample of
    /// the colour.
    /// </summary>
    public class ColorPicker : Border
    {
        /// <summary>
        /// Alpha defaults to 255, so a new picker shows opaque black.
        /// </summary>
        public static readonly DependencyProperty RealAValueProperty = RegisterChannel("RealAValue", 255);
        public static readonly DependencyProperty RValueProperty = RegisterChannel("RValue", 0);
        public static readonly DependencyProperty GValueProperty = RegisterChannel("GValue", 0);
        public static readonly DependencyProperty BValueProperty = RegisterChannel("BValue", 0);

        /// <summary>
        /// True sets a zero border and false a one-pixel border. Later changes overwrite any
        /// BorderThickness set by hand.
        /// </summary>
        public static readonly DependencyProperty HideBorderProperty =
            DependencyProperty.Register("HideBorder", typeof(bool), typeof(ColorPicker),
                new PropertyMetadata(false, (o, args) => ((ColorPicker)o).BorderThickness = new Thickness((bool)args.NewValue ? 0 : 1)));

        private readonly Rectangle m_sample;

        public ColorPicker()
        {
            // Matches HideBorder's default of false.
            BorderThickness = new Thickness(1);
            BorderBrush = Brushes.Gray;

            var panel = new StackPanel { Margin = new Thickness(10) };
            m_sample = new Rectangle { Height = 40, Margin = new Thickness(0, 0, 0, 10) };
            panel.Children.Add(m_sample);
            panel.Children.Add(CreateSlider(RealAValueProperty));
            panel.Children.Add(CreateSlider(RValueProperty));
            panel.Children.Add(CreateSlider(GValueProperty));
            panel.Children.Add(CreateSlider(BValueProperty));
            Child = panel;
            UpdateSample();
        }

        /// <summary>
        /// The alpha channel of the picked colour.
        /// </summary>
        public byte RealAValue
        {
            get { return (byte)GetValue(RealAValueProperty); }
            set { SetValue(RealAValueProperty, value); }
        }

        public byte RValue
        {
            get { return (byte)GetValue(RValueProperty); }
            set { SetValue(RValueProperty, value); }
        }

        public byte GValue
        {
            get { return (byte)GetValue(GValueProperty); }
            set { SetValue(GValueProperty, value); }
        }

        public byte BValue
        {
            get { return (byte)GetValue(BValueProperty); }
            set { SetValue(BValueProperty, value); }
        }

        public bool HideBorder
        {
            get { return (bool)GetValue(HideBorderProperty); }
            set { SetValue(HideBorderProperty, value); }
        }

        /// <summary>
        /// The picked colour as a brush; setting it moves the sliders to the brush's colour.
        /// </summary>
        public SolidColorBrush CurrentBrush
        {
            // Each read builds a new brush, so two reads are never the same object.
            get { return new SolidColorBrush(Color.FromArgb(RealAValue, RValue, GValue, BValue)); }
            set
            {
                // A null brush becomes Transparent, which sets all four channels to 0.
                var color = value?.Color ?? Colors.Transparent;
                // Each assignment runs UpdateSample, so the sample passes through up to four
                // steps.
                RealAValue = color.A;
                RValue = color.R;
                GValue = color.G;
                BValue = color.B;
            }
        }

        private static DependencyProperty RegisterChannel(string name, byte defaultValue)
        {
            // Bindings to the channels are two-way unless stated otherwise.
            return DependencyProperty.Register(name, typeof(byte), typeof(ColorPicker),
                new FrameworkPropertyMetadata(defaultValue, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (o, args) => ((ColorPicker)o).UpdateSample()));
        }

        private Slider CreateSlider(DependencyProperty channel)
        {
            // Snapping to ticks of 1 keeps the slider on whole values from 0 to 255.
            var slider = new Slider { Minimum = 0, Maximum = 255, IsSnapToTickEnabled = true, TickFrequency = 1, Margin = new Thickness(0, 2, 0, 2) };
            // The binding names the channel property on this picker, so the slider and the
            // property follow each other both ways.
            slider.SetBinding(RangeBase.ValueProperty, new Binding(channel.Name) { Source = this, Converter = new ChannelConverter() });
            return slider;
        }

        private void UpdateSample()
        {
            if (m_sample != null)
                m_sample.Fill = CurrentBrush;
        }

        // slider value (double) <-> channel (byte)
        private class ChannelConverter : IValueConverter
        {
            public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                return System.Convert.ToDouble(value);
            }

            public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                double d = System.Convert.ToDouble(value);
                // Clamps to 0..255, then truncates: 300 gives 255 and 12.7 gives 12.
                return (byte)(d < 0 ? 0 : d > 255 ? 255 : d);
            }
        }
    }
}
