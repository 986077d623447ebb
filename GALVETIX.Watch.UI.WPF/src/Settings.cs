/*
 * Holds process-wide UI settings. The per-user data folder under ApplicationData is created on
 * first read and then cached, and the log file path is built inside it. The logger is built on
 * that path the first time it is read, unless another logger was assigned first.
 */
using GALVETIX.Description;
using GALVETIX.Logger;
using System;
using System.IO;

namespace GALVETIX.Watch.UI.WPF
{
    public static class Settings
    {
        static string s_appDataDirectory;

        internal static string AppDataDirectory
        {
            get
            {
                // After the first read the cached path is returned without touching the disk.
                if (string.IsNullOrEmpty(s_appDataDirectory))
                {
                    s_appDataDirectory = CreateDirIfNotExists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), $"{Config.CompanyName}\\{Config.ProductFolder}");
                }
                return s_appDataDirectory;
            }
        }

        public static string AppName
        {
            get { return Config.ProductName; }
        }

        public static string AppLogFile
        {
            get { return Path.Combine(AppDataDirectory, Config.ConsoleFileBase + ".ui.log"); }
        }

        static bool m_debugMode;

        public static bool DebugMode
        {
            get { return m_debugMode; }
            set { m_debugMode = value; }
        }

        static ILogger s_logger;

        public static ILogger Logger
        {
            get
            {
                return s_logger ?? (s_logger = new LoggerFile(AppLogFile));
            }
            set
            {
                s_logger = value;
            }
        }

        public static string CreateDirIfNotExists(string directory, string appendPath)
        {
            // With a null or empty appendPath, the given directory itself is created and returned.
            // CreateDirectory also creates any missing parent folders.
            if (! string.IsNullOrEmpty(appendPath))
            {
                directory = Path.Combine(directory, appendPath);
            }

            if (! Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            return directory;
        }

    }
}
