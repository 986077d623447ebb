/*
 * A WPF control whose only state is a Text dependency property, defaulting to null; the second
 * constructor sets it directly.
 */
using System.Windows;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter
{
    public class InfoFilterControl : System.Windows.Controls.Control
    {
        public InfoFilterControl()
        {

        }

        public InfoFilterControl(string text)
        {
            Text = text;
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        /// <summary>
        /// Registered under "Text" so XAML bindings and styles can target it.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(InfoFilterControl), new PropertyMetadata(null));
    }
}
