/*
 * ComboBox whose items are SegmentedComboBoxItem containers exposing a read-only IsPressed flag.
 * The file also holds a multi-value converter that tells whether an index is the last in a
 * collection.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Controls.ComboBox
{
    public class SegmentedComboBox : System.Windows.Controls.ComboBox
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Every generated item gets the IsPressed tracking.
            return new SegmentedComboBoxItem();
        }
    }

    public class SegmentedComboBoxItem : ComboBoxItem
    {
        /// <summary>
        /// Read-only outside the class; only code here that holds the key can set it.
        /// </summary>
        private static readonly DependencyPropertyKey IsPressedPropertyKey =
            DependencyProperty.RegisterReadOnly("IsPressed", typeof(bool), typeof(SegmentedComboBoxItem),
                new FrameworkPropertyMetadata());

        public bool IsPressed => (bool)GetValue(IsPressedPropertyKey.DependencyProperty);

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // Each mouse handler takes the live left-button state rather than the event's, so a
            // press that began elsewhere still reads as pressed while the pointer moves over the
            // item.
            SetValue(IsPressedPropertyKey, Mouse.LeftButton == MouseButtonState.Pressed);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            SetValue(IsPressedPropertyKey, Mouse.LeftButton == MouseButtonState.Pressed);
        }

        protected override void OnMouseMove(System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseMove(e);
            SetValue(IsPressedPropertyKey, Mouse.LeftButton == MouseButtonState.Pressed);
        }

        protected override void OnMouseLeave(System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving always clears the flag, even while the button is still held.
            SetValue(IsPressedPropertyKey, false);
        }
    }

    public class IsLastConverter : MarkupExtension, IMultiValueConverter
    {

        public override object ProvideValue(System.IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Expects exactly two ints, an index and a count. For example, index 4 with count 5
            // yields true; any other shape or type yields false.
            if (values is {Length: 2} && values[0] is int index && values[1] is int last)
            {
                return index == last - 1;
            }

            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, 
            object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
