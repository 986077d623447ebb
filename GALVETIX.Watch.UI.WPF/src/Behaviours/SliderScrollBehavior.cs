/*
 * Lets the mouse wheel step a Slider while the ShiftWheelMovesSlider attached property is true;
 * setting the property to false unhooks the handler.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GALVETIX.Watch.UI.WPF.Behaviours
{
    public static class SliderScrollBehavior
    {
        public static readonly DependencyProperty ShiftWheelMovesSliderProperty =
            DependencyProperty.RegisterAttached("ShiftWheelMovesSlider", typeof(bool), typeof(SliderScrollBehavior),
                new PropertyMetadata(false, RegisterScrollSlider));

        public static void SetShiftWheelMovesSlider(Slider slider, bool value)
        {
            slider.SetValue(ShiftWheelMovesSliderProperty, value);  
        }

        public static bool GetShiftWheelMovesSlider(Slider slider)
        {
            return (bool)slider.GetValue(ShiftWheelMovesSliderProperty);
        }

        private static void RegisterScrollSlider(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is Slider slider))
            {
                return;
            }

            // Unsubscribing first keeps at most one handler when the property is set to true
            // repeatedly.
            slider.PreviewMouseWheel -= OnPreviewMouseWheel;

            if ((bool) e.NewValue)
            {
                slider.PreviewMouseWheel += OnPreviewMouseWheel;
            }
            else
            {
                slider.PreviewMouseWheel -= OnPreviewMouseWheel;
            }
        }

        private static void OnPreviewMouseWheel(object sender, MouseWheelEventArgs args)
        {
            Slider target = (Slider) sender;

            // Each wheel event moves the value by one hundredth of the range, whatever the delta
            // size. For example, Minimum 0 and Maximum 200 give ±2 per event.
            double increment = (target.Maximum - target.Minimum) / 100.0;

            if (args.Delta < 0)
            {
                increment *= -1;
            }

            target.Value += increment;
            // Marking the event handled stops the wheel from also scrolling an enclosing
            // container.
            args.Handled = true;
        }
    }
}
