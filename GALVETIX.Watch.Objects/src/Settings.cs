/*
 * Sets the culture used for resource strings, such as GetNames' fallback text, before they are
 * read.
 */
using System.ComponentModel.DataAnnotations;
using System.Globalization;

namespace GALVETIX.Watch.Objects
{
	public static class Settings
	{
		public const int C_MOBILESERVER_VERSION = 1;
		public static void Initialize(CultureInfo culture)
		{
			Properties.Resources.Culture = culture;
		}
	}
}
