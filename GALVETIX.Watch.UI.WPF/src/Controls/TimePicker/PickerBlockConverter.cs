/*
 * Formats integer date and time parts as zero-padded text for a picker and parses the text back.
 * The converter parameter names the part and is matched case-insensitively: year pads to four
 * digits, and the other named parts pad to two.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Controls.TimePicker
{
   public class PickerBlockConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything that is not a boxed int shows as empty text.
            if (!(value is Int32))
                return "";
            var int32 = (Int32)value;

            switch (parameter.ToString().ToLower())
            {
                // For example, 7 gives "0007", 42 gives "0042", 999 gives "0999", and 2024 falls
                // through to "2024".
                case "year":
                    if (int32 < 10)
                        return string.Format("000{0}", int32);
                    if (int32 < 100 && int32 > 9)
                        return string.Format("00{0}", int32);
                    if (int32 < 1000 && int32 > 99)
                        return string.Format("0{0}", int32);
                    break;
                case "month":
                    if (int32 < 10)
                        return string.Format("0{0}", int32);
                    break;
                case "day":
                    if (int32 < 10)
                        return string.Format("0{0}", int32);
                    break;
                case "hour":
                    if (int32 < 10)
                        return string.Format("0{0}", int32);
                    break;
                case "minute":
                    if (int32 < 10)
                        return string.Format("0{0}", int32);
                    break;
                case "second":
                    if (int32 < 10)
                        return string.Format("0{0}", int32);
                    break;
            }

            // Reached for values that are already wide enough and for any parameter not listed, so
            // the number is left unpadded.
            return (int32).ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is String))
                return 0;
            var string_v = (String)value;
            var int32 = 0;
            // Unparseable or non-string input maps to 0, and "07" parses back to 7, so the padding
            // does not survive the round trip.
            if (Int32.TryParse(string_v, out int32))
                return int32;
            return 0;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
