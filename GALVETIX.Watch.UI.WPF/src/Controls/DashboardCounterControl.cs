/*
 * Exposes a label string, a value string, a brush for each and an icon template as dependency
 * properties, so XAML can bind, style and animate them. The class adds no layout or drawing of its
 * own, so how these five values appear depends entirely on the control's template.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GALVETIX.Watch.UI.WPF.Controls
{
    public class DashboardCounterControl : Control
    {
        
        /// <summary>
        /// Registered with empty metadata, so Text defaults to null until it is set or bound.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(DashboardCounterControl), new PropertyMetadata());
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        /// <summary>
        /// Value is typed as a string rather than a number, so any formatting of the counter
        /// happens before it reaches the control.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(string), typeof(DashboardCounterControl), new PropertyMetadata());
        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Separate brushes for the label and the value let the two be coloured independently.
        /// </summary>
        public static readonly DependencyProperty TextForegroundProperty = DependencyProperty.Register("TextForeground", typeof(Brush), typeof(DashboardCounterControl), new PropertyMetadata());
        public Brush TextForeground
        {
            get { return (Brush)GetValue(TextForegroundProperty); }
            set { SetValue(TextForegroundProperty, value); }
        }
        public static readonly DependencyProperty ValueForegroundProperty = DependencyProperty.Register("ValueForeground", typeof(Brush), typeof(DashboardCounterControl), new PropertyMetadata());
        public Brush ValueForeground
        {
            get { return (Brush)GetValue(ValueForegroundProperty); }
            set { SetValue(ValueForegroundProperty, value); }
        }
        /// <summary>
        /// Icon is a DataTemplate rather than an image, so each control instance builds its own
        /// visual tree from it.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(DataTemplate), typeof(DashboardCounterControl), new PropertyMetadata());
        public DataTemplate Icon
        {
            get { return (DataTemplate)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }
    }
}
