using System;
using System.Drawing;

namespace GALVETIX.Description
{
  /// <summary>
  /// The names the product is known by: captions, the settings folder
  /// (%AppData%\CompanyName\ProductFolder), the base name of the console's files and the default
  /// database name.
  /// </summary>
  public static class Config
  {
    public const string CompanyName = "GALVETIX";

    public const string ProductName = "GALVETIX Watch";

    public const string ProductFolder = "Watch";

    /// <summary>
    /// Base name of the console's .config, .data, .log and .mn files.
    /// </summary>
    public const string ConsoleFileBase = "WatchConsole";

    public const string DatabaseDefaultName = "WATCH";

    /// <summary>
    /// The contact the SNMP agent reports (sysContact).
    /// </summary>
    public const string Feedback = "support@galvetix.invalid";

    /// <summary>
    /// The window icon of the console; no icon file of its own ships, so the system application
    /// icon stands for it.
    /// </summary>
    public static Icon IconConsole => SystemIcons.Application;

    /// <summary>
    /// The main window caption: product name and version (major.minor.build).
    /// </summary>
    public static string GetConsoleApplicationCaption(Version version)
    {
      if (version == null)
        return ProductName;
      return string.Format("{0} {1}", ProductName, version.ToString(version.Build < 0 ? 2 : 3));
    }
  }
}
