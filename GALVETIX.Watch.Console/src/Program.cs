/*
 * Starts the WPF console behind a splash screen and offers a dialog-driven export of the
 * application's data folder into a zip file.
 */
using System;
using System.Threading.Tasks;
using System.Windows;

using GALVETIX.Common.Helpers;
using UIHelpers = GALVETIX.Common.Helpers.UIHelpers;
using WF = System.Windows.Forms;

namespace GALVETIX.Watch.Console
{
public static class Program
{
    /// <summary>
    /// WPF requires the UI thread to run in a single-threaded apartment.
    /// </summary>
    [STAThread]
    public static void Main(String[] args)
    {
        UIHelpers.Splash.Start("Splash.png", true, true);
        var app = new App();
        app.BeforeShow += (s, e) => { UIHelpers.Splash.Delay(); };
        app.Run();
    }


    public static async Task SaveLogs()
    {
        using (var sfd = new WF.SaveFileDialog())
        {
            sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            sfd.Filter = "*.zip|*.zip";
            // Produces a name such as AppName_logs(yyyy_MM_dd HH_mm).zip, with underscores in
            // place of colons, which Windows file names do not allow.
            sfd.FileName = UI.WPF.Settings.AppName + "_logs(" + Time.DateTimeEx.Now.ToString("yyyy_MM_dd HH_mm") + ").zip";
            if (sfd.ShowDialog() == WF.DialogResult.OK)
            {
                try
                {
                    // Awaited so the timestamp is set only after the zip has finished; errors from
                    // the path checks or from zipping land in the catch. The new time stays in
                    // memory until the config is next saved.
                    await Settings.Config.SaveConsoleLogs(sfd.FileName);
                    Settings.Config.SaveLogsLastTs = DateTimeOffset.UtcNow;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.GetBaseException().Message);
                }
            }
        }
    }

}
}
