/*
 * A WPF dialog control that edits the profile of an AccountDescriptor. It holds the two password
 * fields, the view mode, an error or status text, and the OK and Cancel commands. Both password
 * fields start as the stored password hash, so the profile is left alone unless the user types a
 * new password. OnOk hashes a new password into the profile, awaits the caller's callback, and
 * shows any exception in OkErrorText while keeping the window open. On success it closes the
 * window. While the control is loaded, the owner window is disabled.
 */
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Watch.Materials.Infrastructure.Helpers;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement.Controls.AccountControl
{
    public class AccountControl : Control, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Supplied by the command that opened the dialog; it usually performs the server call and
        /// may throw.
        /// </summary>
        private readonly Func<Task> m_onOk;

        /// <summary>
        /// Begins as the stored hash rather than plain text; OnOk compares it with the hash to tell
        /// whether the user typed something new.
        /// </summary>
        private string m_password;
        private string m_passwordRepeat;

        public AccountDescriptor Account { get; set; }

        public bool CanEditRole { get; set; }

        public bool CanEditConn { get; set; }


        public string Password
        {
            get { return m_password; }
            set
            {
                if (m_password != value)
                {
                    m_password = value;
                    OnPropertyChanged();
                }
            }
        }

        public string PasswordRepeat
        {
            get { return m_passwordRepeat; }
            set
            {
                if (m_passwordRepeat != value)
                {
                    m_passwordRepeat = value;
                    OnPropertyChanged();
                }
            }
        }

        public static readonly DependencyProperty ViewModeProperty = DependencyProperty.Register
          (
          "ViewMode", typeof(ViewMode), typeof(AccountControl));

        public ViewMode ViewMode
        {
            get { return (ViewMode)GetValue(ViewModeProperty); }
            set { SetValue(ViewModeProperty, value); }
        }

        public static readonly DependencyProperty OkErrorTextProperty = DependencyProperty.Register
           (
           "OkErrorText", typeof(string), typeof(AccountControl));

        public string OkErrorText
        {
            get { return (string)GetValue(OkErrorTextProperty); }
            set { SetValue(OkErrorTextProperty, value); }
        }

        public ICommand OkCommand { get; set; }

        private bool CanOk(object obj)
        {
            return true;
        }

        /// <summary>
        /// async void because it is a command handler; the try/catch below is what keeps callback
        /// exceptions inside the control.
        /// </summary>
        private async void OnOk(object obj)
        {
            try
            {
                // Shows a wait-for-server text bound through a resource binding while the request
                // is in progress.
                new txtWaitServerReply().SetBinding(this, OkErrorTextProperty);

                // The form is disabled while the callback is awaited, and the finally block
                // re-enables it on both success and failure.
                IsEnabled = false;

                // Password still equal to the hash means it was not edited. Otherwise the typed
                // text is hashed with CalcHash2 and also passed to SetMobilePasword, before onOk
                // runs, so the callback sees the new values.
                if (Password != Account.Profile.PasswordHash)
                {
                    Account.Profile.PasswordHash = CryptoHelper.CalcHash2(Password);
                    Account.Profile.SetMobilePasword(Password);
                }

                if (m_onOk != null)
                {
                    await m_onOk();
                }

                // Cleared only after onOk completes without throwing.
                OkErrorText = "";
            }
            catch (Exception xc)
            {
                // The server's message is left visible, and the return skips the Close below so
                // the user can correct and retry.
                OkErrorText = xc.Message;
                return;
            }
            finally
            {
                IsEnabled = true;
            }

            // Reached only on success; on closing, the window's close handler (set by the command)
            // releases the waiting Execute.
            Window.GetWindow(this)?.Close();
        }

        public ICommand CancelCommand { get; set; }

        private bool CanCancel(object obj)
        {
            return true;
        }

        private void OnCancel(object obj)
        {
            Window.GetWindow(this)?.Close();
        }

        public AccountControl(AccountDescriptor account, bool canEditRole, bool canEditConn, ViewMode viewMode, Func<Task> onOk)
        {
            m_onOk = onOk;

            Account = account;
            CanEditRole = canEditRole;
            CanEditConn = canEditConn;

            // Setting both fields to the hash makes them equal, so the password-confirmation check
            // passes for an untouched form.
            Password = PasswordRepeat = account.Profile.PasswordHash;

            ViewMode = viewMode;

            // The descriptor is the DataContext, so template bindings without an explicit source
            // resolve against the account rather than this control.
            DataContext = Account;

            // Disables the owner window while this dialog is loaded and re-enables it on unload,
            // which makes the dialog behave modally.
            Loaded += (sender, args) => { var w = Window.GetWindow(this)?.Owner; if (w != null) { w.IsEnabled = false; } };
            Unloaded += (sender, args) => { var w = Window.GetWindow(this)?.Owner; if (w != null) { w.IsEnabled = true; } };

            InitCommands();
        }

        private void InitCommands()
        {
            OkCommand = CommandHelper.Instance.NewCmd(OnOk, CanOk);

            CancelCommand = CommandHelper.Instance.NewCmd(OnCancel, CanCancel);
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
