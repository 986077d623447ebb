/*
 * Backs an About panel that shows the assembly version, about text and license, and saves the
 * console logs to a zip file. The Save Logs command is bound once for the whole class, so its
 * static handler finds the instance from the sender, asks for a path, awaits the save on
 * Settings.Config, then records and shows the time of the last successful save. While the control
 * is loaded, two Settings.Config events step SaveLogsProgress up or reset it to zero.
 * OnApplyTemplate wires the template's close and license buttons.
 */
namespace GALVETIX.Watch.Console
{
    using System;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using GALVETIX.Time;
    using GALVETIX.Watch.UI.WPF;

    using Properties;
    using DialogResult = System.Windows.Forms.DialogResult;
    using SaveFileDialog = System.Windows.Forms.SaveFileDialog;
    using Window = System.Windows.Window;

    public class AboutControl : Control
    {
        public static readonly DependencyProperty AboutTextProperty = DependencyProperty.Register("AboutText", typeof(string), typeof(AboutControl), new PropertyMetadata(""));
        public static readonly DependencyProperty SelectedTabProperty = DependencyProperty.Register("SelectedTab", typeof(int), typeof(AboutControl), new PropertyMetadata(-1));
        public static DependencyProperty LicenseProperty = DependencyProperty.Register("License", typeof(LicenseInfoHolder), typeof(AboutControl), new PropertyMetadata(null));
        public static readonly DependencyProperty SaveLogsProgressProperty = DependencyProperty.Register("SaveLogsProgress", typeof(double), typeof(AboutControl), new PropertyMetadata((double)0));
        public static DependencyProperty TextLicenseProperty = DependencyProperty.Register("TextLicense", typeof(string), typeof(AboutControl));
        /// <summary>
        /// This default is replaced in the constructor by the NA3 resource text, so it shows only
        /// where a value is cleared back to the default.
        /// </summary>
        public static DependencyProperty LastSavedProperty = DependencyProperty.Register("LastSaved", typeof(string), typeof(AboutControl), new PropertyMetadata("never in this session"));
        public static DependencyProperty VersionTextProperty = DependencyProperty.Register("VersionText", typeof(string), typeof(AboutControl));
        public static DependencyProperty EnableSaveLogsProperty = DependencyProperty.Register("EnableSaveLogs", typeof(bool), typeof(AboutControl));
        public static RoutedCommand SaveLogsCommand { get; }

        /// <summary>
        /// SaveLogsCommand must be assigned before initializeCommands runs, since the class binding
        /// takes the command's value at that moment.
        /// </summary>
        static AboutControl()
        {
            SaveLogsCommand = new RoutedCommand("SaveLogsCommand", typeof(AboutControl));
            initializeCommands();
        }
    
        public AboutControl()
        {
            this.LastSaved = Properties.Resources.NA3;
            this.VersionText = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            this.AboutText = Properties.Resources.txtAboutFullText;
            this.EnableSaveLogs = true;
            // Subscribing on Loaded and removing on Unloaded keeps the long-lived Settings.Config
            // from holding an unloaded control. It also stops progress updates from reaching a
            // control that is not shown.
            Loaded += (s, e) => { Settings.Config.SaveLogsEvent += Settings_SaveLogsEvent; Settings.Config.ClearSaveLogsEvent += Settings_ClearSaveLogsEvent; };
            Unloaded += (s, e) => { Settings.Config.SaveLogsEvent -= Settings_SaveLogsEvent; Settings.Config.ClearSaveLogsEvent -= Settings_ClearSaveLogsEvent; };
        }

        public string AboutText
        {
            get => (string)GetValue(AboutTextProperty);
            set => SetValue(AboutTextProperty, value);
        }

        public string VersionText
        {
            get => (string)GetValue(VersionTextProperty);
            private set => SetValue(VersionTextProperty, value);
        }

        public string LastSaved
        {
            get => (string)GetValue(LastSavedProperty);
            set => SetValue(LastSavedProperty, value);
        }

        public bool EnableSaveLogs
        {
            get { return (bool)GetValue(EnableSaveLogsProperty); }
            set { SetValue(EnableSaveLogsProperty, value); }
        }

        public int SelectedTab
        {
            get => (int)GetValue(SelectedTabProperty);
            set => SetValue(SelectedTabProperty, value);
        }

        public LicenseInfoHolder License
        {
            get => (LicenseInfoHolder)GetValue(LicenseProperty);
            set => SetValue(LicenseProperty, value);
        }

        public void SetLastSaved(DateTimeOffset? ts)
        {
            // A null time shows the NA3 text. Otherwise the UTC-based value is converted to local
            // time and shown as day, short month name, four-digit year and 24-hour hours and
            // minutes.
            LastSaved = ts != null ? ts.Value.ToLocalTime().ToString("dd MMM yyyy HH:mm") : Properties.Resources.NA3;
        }

        public double SaveLogsProgress {
            get => (double) GetValue(SaveLogsProgressProperty);
            set => SetValue(SaveLogsProgressProperty, value);
        }


        private static void initializeCommands()
        {
            // A class binding applies to every AboutControl instance, so the handler is static and
            // receives the instance as sender.
            CommandManager.RegisterClassCommandBinding(typeof(AboutControl), new CommandBinding(SaveLogsCommand, onSaveLogsCommand));
        }

        private static async void onSaveLogsCommand(object sender, ExecutedRoutedEventArgs e)
        {
            var c = sender as AboutControl;
            if (c == null)
            {
                return;
            }

            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                // The proposed file name is the app name plus the current time. The time uses
                // underscores because a colon is not allowed in Windows file names.
                sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                sfd.Filter = "*.zip|*.zip";
                sfd.FileName = GALVETIX.Watch.UI.WPF.Settings.AppName + "_logs(" + (DateTimeEx.Now.ToString("yyyy_MM_dd HH_mm")) + ").zip";

                // Cancelling the dialog leaves the logs, the last-saved time and the display
                // unchanged.
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        await Settings.Config.SaveConsoleLogs(sfd.FileName);
                        // The time is stored only after the awaited save finishes without
                        // throwing. After a failure, the earlier time is kept.
                        Settings.Config.SaveLogsLastTs = DateTimeOffset.UtcNow;
                        c.SetLastSaved(Settings.Config.SaveLogsLastTs);
                    }
                    catch (Exception exception)
                    {
                        // GetBaseException reports the innermost cause rather than a wrapping
                        // exception.
                        MessageBox.Show(exception.GetBaseException().Message);
                    }
                }
            }
        }

        // The save raises both events from its worker thread, so the progress is set on the
        // control's own thread, in the order they were raised.
        private void Settings_SaveLogsEvent()
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // Each event raises the progress by one until it reaches 7, and later events are
                // ignored. For example, nine events leave it at 7 until the clear event sets it
                // back to 0.
                if (SaveLogsProgress < 7) {
                    SaveLogsProgress++;
                }
            }));
        }

        private void Settings_ClearSaveLogsEvent()
        {
            Dispatcher.BeginInvoke(new Action(() => SaveLogsProgress = 0));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Both parts are optional. If the template has no element of that name, or the element
            // is not a Button, nothing is wired.
            if (this.GetTemplateChild("PART_CloseButton") is Button btnClose)
            {
                btnClose.Click += (sender, e) => Window.GetWindow(btnClose).Close();
            }

            if (this.GetTemplateChild("PART_LicenseButton") is Button btnLicense)
            {
                // Copies the license's plain text to the clipboard, so the License property must
                // be set before this button is clicked.
                btnLicense.Click += (sender, e) => Clipboard.SetText(this.License.PlainText);
            }
        }
    }
}
