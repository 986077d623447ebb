/*
 * A text box that accepts only typed text that parses as an integer, and selects all its content
 * on gaining keyboard focus or on a double-click. The first click on an unfocused box only focuses
 * it, so the click does not place the caret and undo the delayed select-all.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace GALVETIX.Watch.UI.WPF.Controls.DateTimePicker
{
    public class DateTimePickerTextBox : TextBox
    {
        public DateTimePickerTextBox()
        {
            PreviewTextInput += NumericTextBox_PreviewTextInput;
            // Passing true makes these handlers run even when another handler has already marked
            // the event handled.
            AddHandler(PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(SelectivelyIgnoreMouseButton), true);
            AddHandler(GotKeyboardFocusEvent, new RoutedEventHandler(SelectAllText), true);
            AddHandler(MouseDoubleClickEvent, new RoutedEventHandler(SelectAllText), true);
        }

        private static void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            // Find the TextBox
            DependencyObject parent = e.OriginalSource as UIElement;
            while (parent != null && !(parent is TextBox))
                parent = VisualTreeHelper.GetParent(parent);

            if (parent != null)
            {
                var textBox = (TextBox)parent;
                if (!textBox.IsKeyboardFocusWithin)
                {
                    // If the text box is not yet focused, give it the focus and
                    // stop further processing of this click event.
                    textBox.Focus();
                    e.Handled = true;
                }
            }
        }

        private static void SelectAllText(object sender, RoutedEventArgs e)
        {
            var textBox = e.OriginalSource as TextBox;
            if (textBox != null)
            {
                // Selection waits 50 ms and then goes back through the Dispatcher, because the
                // continuation runs off the UI thread and the text box may only be touched on its
                // own thread.
                Task.Delay(50).ContinueWith(_ => {
                    textBox.Dispatcher.BeginInvoke(new System.Action(() => textBox.SelectAll()));
                });
            }
        }

        ~DateTimePickerTextBox()
        {
            PreviewTextInput -= NumericTextBox_PreviewTextInput;
        }

        private void NumericTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            CheckIsNumeric(e);
        }

        private void CheckIsNumeric(TextCompositionEventArgs e)
        {
            // A digit such as "5" parses and passes; "a", "-" or "." fail to parse, and marking
            // the event handled drops the character.
            if (!int.TryParse(e.Text, out int result))
                e.Handled = true;
        }

    }
}
