using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using GALVETIX.Logger;
using GALVETIX.Watch.Console;
using Xunit;
using Settings = GALVETIX.Watch.Console.Settings;

namespace GALVETIX.Tests.Console
{
    /// <summary>
    /// The console's settings file (Settings.Config), as App loads it at start and saves it at exit.
    /// </summary>
    public class ConsoleConfigTests : IDisposable
    {
        readonly string m_folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public ConsoleConfigTests()
        {
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            Directory.Delete(m_folder, true);
        }

        [Fact]
        public void LegacySettingsFile_ServerInfo_IsTheServerTheConsoleStartsWith()
        {
            // A settings file of the first layout (no Version) names the server App_Startup adds.
            string file = Path.Combine(m_folder, "console.config");
            File.WriteAllText(file, "<Configuration><ServerInfo><Host>127.0.0.1</Host><Port>4123</Port>" +
                "<AutoStart>true</AutoStart><Login>operator</Login></ServerInfo></Configuration>");

            var config = new Config(new LoggerEmpty());
            config.Load(file);

            Assert.Equal("127.0.0.1", config.CiWatch32.Params.HostName);
            Assert.Equal(4123, config.CiWatch32.Params.Port);
            Assert.Equal("operator", config.CiWatch32.Login);
            Assert.True(config.CiWatch32.ConnectOnStartup);
        }

        [Fact]
        public void SaveConsoleLogs_ZipsTheSettingsFolderWithTheLog()
        {
            // The settings folder is under the user's application data, which Mono takes from
            // XDG_CONFIG_HOME: point that at the test folder.
            string oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_folder);
            try
            {
                File.WriteAllText(Settings.AppLogFile, "2026-01-20 10:00:00.000 [Error] lost the server" + Environment.NewLine);
                string zip = Path.Combine(m_folder, "logs", "console_logs.zip");

                var config = new Config(new LoggerEmpty());
                int steps = 0, cleared = 0;
                config.SaveLogsEvent += () => steps++;
                config.ClearSaveLogsEvent += () => cleared++;
                config.SaveConsoleLogs(zip).Wait();

                Assert.Equal(1, cleared);
                using (var archive = new ZipArchive(File.OpenRead(zip)))
                {
                    // one progress step for each file packed
                    Assert.Equal(archive.Entries.Count, steps);
                    var entry = archive.Entries.Single(e => e.FullName == Path.GetFileName(Settings.AppLogFile));
                    using (var reader = new StreamReader(entry.Open()))
                        Assert.Contains("lost the server", reader.ReadToEnd());
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfigHome);
            }
        }
    }
}
