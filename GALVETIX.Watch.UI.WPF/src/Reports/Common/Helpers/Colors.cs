/*
 * Named opaque colors, since FromRgb sets alpha to 255, for the highlighted state and the message
 * and voice categories drawn in reports. The fields are public static and not readonly, so any
 * assignment changes the value for every later reader. Code in this namespace that writes Colors
 * gets this class rather than System.Windows.Media.Colors.
 */
using System.Windows.Media;

namespace GALVETIX.Watch.UI.WPF.Reports.Common.Helpers {
    public static class Colors {
        public static Color IsHighlighted = Color.FromRgb(220, 220, 220);
        public static Color Registration = Color.FromRgb(131, 124, 210);
        public static Color Telemetry = Color.FromRgb(244, 153, 91);
        public static Color TextMessages = Color.FromRgb(255, 201, 14);
        public static Color Location = Color.FromRgb(136, 211, 127);
        public static Color System = Color.FromRgb(199, 138, 168);
        public static Color Voice = Color.FromRgb(123, 180, 220);
        public static Color User = Color.FromRgb(230, 108, 115);
        public static Color Rcm = Color.FromRgb(83, 83, 83);
        public static Color OptionBoard = Color.FromRgb(0, 160, 97);
        public static Color Voice_Group = Color.FromRgb(232, 147, 159);
        public static Color Voice_AllCall = Color.FromRgb(125, 156, 199);
        public static Color Voice_Private = Color.FromRgb(204, 153, 216);
    }
}
