/*
 * A text box that accepts typed digits only when the resulting number stays within MinValue and
 * MaxValue, and steps the value by one on each mouse wheel event. The range defaults to the whole
 * int range.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace GALVETIX.Map.Wpf.UI.Controls
{
    public class NumericEdit : TextBox
    {
        public NumericEdit()
        {
            MinValue = Int32.MinValue;
            MaxValue = Int32.MaxValue;
            TextAlignment = System.Windows.TextAlignment.Right;
        }
        public int MinValue { get; set; }
        public int MaxValue { get; set; }

        /// <summary>
        /// Text that does not parse as an int, including empty text, reads as 0; setting writes the
        /// number back as text.
        /// </summary>
        public int NumericValue
        {
            get
            {
                int val = 0;
                Int32.TryParse(Text, out val);
                return val;
            }
            set { Text = value.ToString(); }
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            base.OnPreviewTextInput(e);
            // Only the last character of the input is checked, so a minus sign is rejected and
            // negative values can't be typed.
            if (!char.IsDigit(e.Text, e.Text.Length - 1))
            {
                e.Handled = true;
                return;
            }

            // The candidate is the current text with the selection replaced by the input. Example: with
            // MaxValue 100 and text "10", typing "5" at the end gives 105 and is rejected.
            var sNumValue = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, e.Text);
            int val = 0;
            // Text too long for an int fails TryParse and is rejected as well.
            if (!Int32.TryParse(sNumValue, out val))
            {
                e.Handled = true;
                return;
            }

            if ((val < MinValue) || (val > MaxValue))
                e.Handled = true;
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);
            var sVal = Text.Trim();
            int val = 0;
            Int32.TryParse(sVal, out val);

            // One step per wheel event regardless of the size of Delta, and unparsable text starts
            // from 0. A step that leaves the range is ignored: with MaxValue 5 and text "5",
            // wheeling up leaves "5".
            if (e.Delta > 0)
                val++;
            else if (e.Delta < 0)
                val--;

            if ((val >= MinValue) && (val <= MaxValue))
                Text = val.ToString();
        }
    }
}
