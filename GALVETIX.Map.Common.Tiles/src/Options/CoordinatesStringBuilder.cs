/*
 * Turns a latitude and longitude into one line of text, shaped by ten settings that the
 * constructor fills and CopyFrom copies. GetText formats the latitude with N/S and the longitude
 * with E/W through getValueText and joins them with Delimiter. With the defaults, 55.7558 and
 * -37.6173 give 55°45'20.9" N, 37°37'02.3" W.
 */
using System;
using System.Globalization;
using System.Text;

namespace GALVETIX.Map.Common.Options
{
    /// <summary>
    /// Строит текст координат: degrees, or degrees and minutes, or degrees, minutes and seconds,
    /// with a sign or an N/S/E/W letter.
    /// </summary>
    public class CoordinatesStringBuilder
    {
        /// <summary>
        /// The defaults give degrees, minutes and seconds with one decimal, followed by a space and
        /// the hemisphere letter.
        /// </summary>
        public CoordinatesStringBuilder()
        {
            NSEW = true;
            NSEWFirst = false;
            Minutes = true;
            Seconds = true;
            Delimiter = ", ";
            NSEWDelimiter = " ";
            DegreesSign = "°";
            MinutesSign = "'";
            SecondsSign = "\"";
            SecondsDecimals = 1;
        }

        public bool NSEW { get; set; }
        public bool NSEWFirst { get; set; }
        public bool Minutes { get; set; }
        public bool Seconds { get; set; }
        public string Delimiter { get; set; }
        public string NSEWDelimiter { get; set; }
        public string DegreesSign { get; set; }
        public string MinutesSign { get; set; }
        public string SecondsSign { get; set; }
        public int SecondsDecimals { get; set; }

        /// <summary>
        /// "latitude{Delimiter}longitude".
        /// </summary>
        public string GetText(double latitude, double longitude)
        {
            return getValueText(latitude, "N", "S") + Delimiter + getValueText(longitude, "E", "W");
        }

        string getValueText(double value, string positive, string negative)
        {
            // Zero and -0.0 are not below zero, so they get the positive letter and no minus sign.
            string letter = value < 0 ? negative : positive;
            double abs = Math.Abs(value);
            // A negative SecondsDecimals is treated as zero.
            int decimals = Math.Max(0, SecondsDecimals);
            var sb = new StringBuilder();

            if (Minutes)
            {
                int degrees = (int)abs;
                double minutes = (abs - degrees) * 60.0;
                // InvariantCulture keeps '.' as the decimal mark whatever the user's culture is.
                sb.Append(degrees.ToString(CultureInfo.InvariantCulture)).Append(DegreesSign);
                if (Seconds)
                {
                    int wholeMinutes = (int)minutes;
                    double seconds = Math.Round((minutes - wholeMinutes) * 60.0, decimals);
                    sb.Append(wholeMinutes.ToString("00", CultureInfo.InvariantCulture)).Append(MinutesSign);
                    // With zero decimals the format is "00." and yields, for example, "21.", so
                    // the trailing dot is trimmed to give "21".
                    sb.Append(seconds.ToString("00." + new string('0', decimals), CultureInfo.InvariantCulture).TrimEnd('.')).Append(SecondsSign);
                }
                else
                {
                    // Without seconds, the minutes keep three decimals, for example 45.348'.
                    sb.Append(minutes.ToString("00.000", CultureInfo.InvariantCulture)).Append(MinutesSign);
                }
            }
            else
            {
                // Degrees alone are written with six decimals, for example 55.755800°.
                sb.Append(abs.ToString("0.000000", CultureInfo.InvariantCulture)).Append(DegreesSign);
            }

            // A minus sign is used only when letters are off. Otherwise the letter stands before
            // or after the digits, separated by NSEWDelimiter.
            if (!NSEW)
                return (value < 0 ? "-" : string.Empty) + sb;
            if (NSEWFirst)
                return letter + NSEWDelimiter + sb;
            return sb + NSEWDelimiter + letter;
        }

        /// <summary>
        /// Copies all ten settings. A null source leaves this object unchanged.
        /// </summary>
        public void CopyFrom(CoordinatesStringBuilder source)
        {
            if (source == null)
                return;
            NSEW = source.NSEW;
            NSEWFirst = source.NSEWFirst;
            Minutes = source.Minutes;
            Seconds = source.Seconds;
            Delimiter = source.Delimiter;
            NSEWDelimiter = source.NSEWDelimiter;
            DegreesSign = source.DegreesSign;
            MinutesSign = source.MinutesSign;
            SecondsSign = source.SecondsSign;
            SecondsDecimals = source.SecondsDecimals;
        }
    }
}
