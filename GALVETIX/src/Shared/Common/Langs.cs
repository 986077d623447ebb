using System.Globalization;
using System.Linq;
using GALVETIX.Localization;

namespace GALVETIX.Shared.Common
{
  /// <summary>
  /// The language files (Settings\lang.{culture}.lxml) of the application.
  /// </summary>
  public static class Langs
  {
    private const string FileTemplate = @"Settings\lang.{0}.lxml";
    private const string DefaultLanguage = "en";

    /// <summary>
    /// The language of the system when a file for it is installed, else English.
    /// </summary>
    public static CultureInfo GetDefaultLang()
    {
      string system = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
      bool installed = LocalizationStorage.GetInstalledCultures(FileTemplate)
        .Any(x => x.TwoLetterISOLanguageName == system);
      return new CultureInfo(installed ? system : DefaultLanguage);
    }

    /// <summary>
    /// Makes the file of that language the source of the localized strings.
    /// </summary>
    public static void SetCulture(CultureInfo culture)
    {
      LocalizationStorage.SetLocalization(string.Format(FileTemplate, (culture ?? new CultureInfo(DefaultLanguage)).TwoLetterISOLanguageName));
    }
  }
}
