/*
 * Pairs a notification class with a numeric value for a chart. Argument gives the localized class
 * name and Color picks a legend brush from the current theme. Both are computed from NotifyClass
 * on every read, so they follow later changes to it or to the theme.
 */
using System;
using System.Windows.Media;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Watch.Objects.NotifyMessages;

namespace GALVETIX.Watch.UI.WPF.Reports.Common.Helpers
{
	public class ValueArgumentProtocol
	{
		public double Value { get; set; }
		public NotifyClass NotifyClass { get; set; }

		public String Argument { get { return GetArgument(); } }
		public Brush Color { get { return GetColorBrush(); } }

		/// <summary>
		/// Leaves Value at 0 and NotifyClass at its default enum value.
		/// </summary>
		public ValueArgumentProtocol() {}

		public ValueArgumentProtocol(NotifyClass arg, double val)
		{
			Value = val;
			NotifyClass = arg;
		}

		/// <summary>
		/// For a Value of 12 this gives the localized class name followed by ": 12".
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0}: {1}", Argument, Value);
		}

		/// <summary>
		/// Classes without a case keep a black brush. A listed class whose theme entry is not a
		/// SolidColorBrush makes the cast throw.
		/// </summary>
		private Brush GetColorBrush()
		{
			Brush result = new SolidColorBrush(System.Windows.Media.Colors.Black);

			switch(NotifyClass)
			{
				case NotifyClass.Registration:
					result = (SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Registration"];
					break;

				case NotifyClass.Telemetry:
					result = (SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Telemetry"];
					break;

				case NotifyClass.TextMessages:
					result = (SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_TextMessage"];
					break;

				case NotifyClass.Location:
					result = (SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Location"];
					break;

				case NotifyClass.System:
					result = (SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_System"];
					break;
						
				case NotifyClass.Voice:
					result = (SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Voice"];
					break;

				case NotifyClass.RCM:
					result = (SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Rcm"];
					break;
				case NotifyClass.OptionBoard:
					result = (SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_OptionBoard"];
					break;
			}

			return result;
		}

		/// <summary>
		/// Each listed class is passed to Localizer.Localize. Any other value falls back to the
		/// enum's own name, so an unlisted class is shown untranslated.
		/// </summary>
		public string GetArgument()
		{
			switch(NotifyClass)
			{
				case NotifyClass.Registration:
					return Localizer.Localize(NotifyClass.Registration);

				case NotifyClass.Telemetry:
					return Localizer.Localize(NotifyClass.Telemetry);

				case NotifyClass.TextMessages:
					return Localizer.Localize(NotifyClass.TextMessages);

				case NotifyClass.Location:
					return Localizer.Localize(NotifyClass.Location);

				case NotifyClass.System:
					return Localizer.Localize(NotifyClass.System);

				case NotifyClass.RCM:
					return Localizer.Localize(NotifyClass.RCM);

				case NotifyClass.Voice:
					return Localizer.Localize(NotifyClass.Voice);

				case NotifyClass.OptionBoard:
					return Localizer.Localize(NotifyClass.OptionBoard);

				default:
					return NotifyClass.ToString();
			}
		}
	}
}
