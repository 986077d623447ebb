/*
 * Edits a Ban supplied by the caller and commits it through callbacks the caller also supplies. OK
 * fills in the ban's date, issuer, expiry and reason, then awaits the onOk task. Cancel runs
 * onUndo. Both close the hosting window. While the control is loaded, the owner window is
 * disabled. If the window closes without OK or Cancel having completed, the Unloaded handler runs
 * onUndo.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Helpers;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using Account = GALVETIX.Watch.Objects.Auth.Accounts.Account;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement
{
    /// <summary>
    /// Interaction logic for IssueBanControl.xaml
    /// </summary>
    public class IssueBanControl : Control
    {
        #region Data

        readonly Func<Task> m_onOk;
        readonly Action m_onUndo;
        bool m_validClosing;
        readonly Account m_issuer;

        #endregion

        #region Properties

        public Account Subject { get; set; }

        public Account Target { get; set; }

        /// <summary>
        /// Ban length in days; the default of 100000 days is roughly 274 years.
        /// </summary>
        public int Days { get; set; } = 100000;

        private string m_reason;
        public string Reason
        {
            get => m_reason;
            set
            {
                m_reason = value;
                Validate();
            }
        }

        public IEnumerable<Account> Applicants { get; set; }

        public Watch.Objects.Auth.Accounts.Ban Ban { get; private set; }

        public static readonly DependencyProperty OkErrorTextProperty =
            DependencyProperty.Register("OkErrorText", typeof(string), typeof(IssueBanControl));
        public string OkErrorText
        {
            get => (string)GetValue(OkErrorTextProperty);
            set => SetValue(OkErrorTextProperty, value);
        }
        public static readonly DependencyProperty ValidationTextProperty =
            DependencyProperty.Register("ValidationText", typeof(string), typeof(IssueBanControl),
                                        new PropertyMetadata(string.Empty));
        public string ValidationText
        {
            get => (string)GetValue(ValidationTextProperty);
            set => SetValue(ValidationTextProperty, value);
        }

        public ICommand OkCommand { get; set; }

        private bool CanOk(object obj)
        => true;
        private async void OnOk(object obj)
        {
            try
            {
                Ban.Date = DateTimeEx.Now;
                Ban.Source = m_issuer.Guid;
                // Expiry counts from the date just set; for example, Days of 30 gives Date plus 30
                // days.
                Ban.Expire = Ban.Date + TimeSpan.FromDays(Convert.ToInt32(Days));
                // Keeps at most the first 199 characters, so a 250-character reason is cut to 199;
                // a null reason becomes an empty string.
                Ban.Reason = Reason != null ? Reason.Substring(0, Math.Min(199, Reason.Length)) : "";

                // Binds the error text to the waiting message and disables the control until the
                // onOk task finishes.
                new txtWaitServerReply().SetBinding(this, OkErrorTextProperty);
                IsEnabled = false;
                await m_onOk();
                OkErrorText = "";
            }
            catch (Exception e)
            {
                // On failure the error message stays on screen, finally re-enables the control,
                // and the window stays open for another try.
                OkErrorText = e.Message;
                return;
            }
            finally
            {
                IsEnabled = true;
            }

            // Marks the close as intended, so the Unloaded handler does not call onUndo.
            m_validClosing = true;
            Window.GetWindow(this)?.Close();
        }

        public ICommand CancelCommand { get; set; }

        private bool CanCancel(object obj)
        => true;
        private void OnCancel(object obj)
        {
            // onUndo runs here, and the flag set next stops the Unloaded handler from running it a
            // second time.
            m_onUndo();
            m_validClosing = true;
            Window.GetWindow(this)?.Close();
        }

        #endregion

        #region Construction

        public IssueBanControl(Watch.Objects.Auth.Accounts.Ban ban,
                               Account source, Account target, IEnumerable<Account> applicants,
                               Func<Task> onOk, Action onUndo)
        {
            Ban = ban;
            m_onOk = onOk;
            m_onUndo = onUndo;
            m_issuer = source;
            Applicants = applicants;
            Target = target;

            InitCommands();
            Validate();

            // Disabling the owner window keeps the user in this window until it closes; the
            // Unloaded handler enables the owner again.
            this.Loaded
                += (sender, args) =>
                {
                    var owner = Window.GetWindow(this)?.Owner;
                    if (owner != null)
                        owner.IsEnabled = false;
                };
            this.Unloaded
                += (sender, args) =>
                {
                    var owner = Window.GetWindow(this)?.Owner;
                    if (owner != null)
                        owner.IsEnabled = true;

                    if (!m_validClosing)
                        m_onUndo();
                };
        }

        private void InitCommands()
        {
            OkCommand = CommandHelper.Instance.NewCmd(OnOk, CanOk);
            CancelCommand = CommandHelper.Instance.NewCmd(OnCancel, CanCancel);
        }


        /// <summary>
        /// Binds ValidationText to the empty-reason message when the reason is null, empty or
        /// whitespace, and clears it otherwise. It runs in the constructor and on every change of
        /// Reason.
        /// </summary>
        void Validate()
        {
            if (string.IsNullOrWhiteSpace(Reason))
                new Validation_EmptyBanReason().SetBinding(this, ValidationTextProperty);
            else
                ValidationText = string.Empty;
        }

        #endregion
    }
}
