/*
 * Static home of the console's shared state: the logger, the loaded Config and the paths under the
 * per-user application data folder. Load must run before Config is used. It hands the new Config
 * whichever logger is current at that moment.
 */
using System;
using System.IO;
using System.Reflection;

using GALVETIX.Description;
using GALVETIX.Logger;
using GALVETIX.Watch.Objects.Config;

namespace GALVETIX.Watch.Console
{
public static class Settings
{
    private static string m_appDataDirectory;

    /// <summary>
    /// The start-up logger logs nothing (level None) until InitLogger replaces it.
    /// </summary>
    public static ILogger Logger { get; private set; } = new LoggerDebug { LoggingLevel = LogSeverity.None };
    public static void InitLogger(ILogger logger)
    {
        // The level Load read from the config goes to the logger that replaces the start-up one.
        if (Config != null)
            logger.LoggingLevel = Config.OutputLogSeverity;
        Logger = logger;
    }

    public static string AppName => GALVETIX.Description.Config.GetConsoleApplicationCaption(ReleaseVersion);
    public static Version ReleaseVersion => Assembly.GetExecutingAssembly().GetName().Version;

    internal static Config Config { get; private set; }

    /// <summary>
    /// These paths follow AppDataDirectory, so they become bare relative file names when that
    /// folder resolves to empty.
    /// </summary>
    internal static string AppConfigFile => Path.Combine(AppDataDirectory, GALVETIX.Description.Config.ConsoleFileBase + ".config");
    private static string AppDataFile => Path.Combine(AppDataDirectory, GALVETIX.Description.Config.ConsoleFileBase + ".data");
    internal static string AppLogFile => Path.Combine(AppDataDirectory, GALVETIX.Description.Config.ConsoleFileBase + ".log");
    internal static string AppMnFile => Path.Combine(AppDataDirectory, GALVETIX.Description.Config.ConsoleFileBase + ".mn");
    internal static string CallsLogFile => Path.Combine(AppDataDirectory, "calls.log");

    public static string WidgetSettingsDirectory
    {
        get
        {
            var s = Path.Combine(AppDataDirectory, "Widgets");
            if (!Directory.Exists(s))
                Directory.CreateDirectory(s);
            return s;
        }
    }

    internal static string AppDataDirectory
    {
        get
        {
            // Only a successful path is cached. After a failure, every access tries again and logs
            // another warning.
            if (!string.IsNullOrEmpty(m_appDataDirectory))
                return m_appDataDirectory;

            var s = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), $@"{GALVETIX.Description.Config.CompanyName}\{GALVETIX.Description.Config.ProductFolder}");

            try
            {
                if (!Directory.Exists(s))
                    Directory.CreateDirectory(s);
                m_appDataDirectory = s;
                return m_appDataDirectory;
            }
            catch (Exception e)
            {
                Logger.WriteLog(LogSeverity.Warning, String.Format(Watch.Console.Properties.Resources.Info_CannotCreateFolder, s, e.Message));
            }

            return string.Empty;
        }
    }

    public static string ConsoleSoundsDirectory
    {
        get
        {
            var s = $@"{AppDataDirectory}\sounds\";
            if (!Directory.Exists(s))
                Directory.CreateDirectory(s);
            return s;
        }
    }

    public static string AudioSessionFolder
    {
        get
        {
            // Unlike the sounds and widget folders, this folder is not created on access.
            return $@"{AppDataDirectory}\audio sessions\";
        }
    }
    

    public static string AssemblyDirectory
    {
        get
        {
            // CodeBase is a file URI. Unescaping its path turns sequences such as %20 back into
            // spaces before the file name is stripped.
            var codeBase = Assembly.GetExecutingAssembly().CodeBase;
            var uri = new UriBuilder(codeBase);
            var path = Uri.UnescapeDataString(uri.Path);
            return Path.GetDirectoryName(path);
        }
    }

    public static void Save()
    {
        Config.Save();
    }

    public static void Load()
    {
        // A fresh Config replaces any earlier one and keeps the logger current at this point. The
        // level read from the file is then applied to that same logger.
        Config = new Config(Logger);
        Config.Load(AppConfigFile);
        Logger.LoggingLevel = Config.OutputLogSeverity;
    }
}
}
