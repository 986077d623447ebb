/*
 * Holds fixed status and background colors and derives per-row shades from a base color, either by
 * fading its alpha or by blending it toward the current theme's background.
 */
namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.OverviewControl
{
	public class ColorSettings
	{
		public static System.Windows.Media.Color NoData = System.Windows.Media.Color.FromRgb(236, 115, 57);
		public static System.Windows.Media.Color Disconnected = System.Windows.Media.Color.FromRgb(255, 0, 0);
		public static System.Windows.Media.Color Busy = System.Windows.Media.Color.FromRgb(23, 129, 196);
		public static System.Windows.Media.Color DarkBackground = System.Windows.Media.Color.FromRgb(40, 46, 2);
		public static System.Windows.Media.Color GrayBackground = System.Windows.Media.Color.FromRgb(255, 255, 255);
		/// <summary>
		/// Keeps the RGB of settings and sets alpha from 255 at i = 0 down to 105 at i =
		/// yPointsCount; for example, yPointsCount 10 and i 5 give 0.5 * 150 + 105 = 180.
		/// </summary>
		public static System.Windows.Media.Color GetColor2(int i, int yPointsCount, System.Windows.Media.Color settings)
		{
			byte a = settings.R;
			byte b = settings.G;
			byte c = settings.B;
			return System.Windows.Media.Color.FromArgb((byte)(((float)(yPointsCount - i) / yPointsCount) * 150 + 105), a, b, c);
		}
		public static System.Windows.Media.Color GetColor(int i, int yPointsCount, System.Windows.Media.Color settings)
		{

			// Blends toward DarkBackground under the Dark theme and toward GrayBackground under
			// any other theme.
			var targetColor = GALVETIX.Common.WPF.Framework.Theming.GlobalThemeHelper
				.FindThemeCore(GALVETIX.Common.WPF.Framework.Theming.GlobalThemeHelper.Instance.SelectedThemeType)
				.ThemeType == GALVETIX.Common.WPF.Framework.Theming.ThemeType.Dark ? DarkBackground : GrayBackground;

			// This is linear interpolation, so i = 0 gives the base channel and i = yPointsCount
			// gives the target channel; for example, R 200, target 40, count 4 and i 1 give 200 -
			// 160 / 4 = 160.
			byte r = (byte)(settings.R - (float)(settings.R - targetColor.R) / (float)yPointsCount * i);
			byte g = (byte)(settings.G - (float)(settings.G - targetColor.G) / (float)yPointsCount * i);
			byte b = (byte)(settings.B - (float)(settings.B - targetColor.B) / (float)yPointsCount * i);
			return System.Windows.Media.Color.FromRgb(r, g, b);
		}
	}
}
