/*
 * Turns a notification class into display text by reading its localized resource string, and uses
 * the enum name for any value without a resource entry.
 */
using GALVETIX.Watch.Objects.NotifyMessages;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Reports.Common.Helpers
{
	/// <summary>
	/// Maps notification classes to resource strings; an unknown value falls back to its enum name.
	/// </summary>
	internal static class Localizer
	{
		internal static string Localize(NotifyClass value)
		{
			// Each call reads the resource property anew and caches nothing, so callers that ask
			// on every read get text in the current resource culture.
			switch (value)
			{
				case NotifyClass.Registration:
					return Resources.NotifyClass_Registration;

				case NotifyClass.Location:
					return Resources.NotifyClass_Location;

				case NotifyClass.System:
					return Resources.NotifyClass_System;

				case NotifyClass.Telemetry:
					return Resources.NotifyClass_Telemetry;

				case NotifyClass.TextMessages:
					return Resources.NotifyClass_TextMessages;

				case NotifyClass.RCM:
					return Resources.NotifyClass_RCM;

				case NotifyClass.Voice:
					return Resources.NotifyClass_Voice;

				case NotifyClass.OptionBoard:
					return Resources.NotifyClass_OptionBoard;

				default:
					return value.ToString();
			}

		}
	}
}
