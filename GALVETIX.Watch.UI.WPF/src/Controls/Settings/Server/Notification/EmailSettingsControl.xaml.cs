/*
 * Manages a server's email notification settings: an outgoing SMTP form, an incoming mailbox form
 * and a grid of email groups, with every command exposed for the template to bind. When the
 * template is applied, it asks the server (taken from DataContext) for the stored settings and
 * groups. The replies are posted back to the UI and fill the two edit models and the EmailGroups
 * collection. A save from either model's Apply event, or from the group dialog, sends an edit
 * request, and group replies are merged into the collection by Guid. The test and login commands
 * first copy the typed form into the models, then use those values without sending an edit
 * request.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Grid.WPF;
using GALVETIX.Shared.Notifications;
using GALVETIX.Shared.Notifications.OAuth;
using GALVETIX.Shared.Notifications.Pop3;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Notifications;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.NotificationNew;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using GALVETIX.Watch.UI.WPF.Services;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Notification
{
    /// <summary>
    /// A lookless control: commands, groups and the selection are dependency properties so the
    /// template can bind to them, and the command delegates are created once per instance in the
    /// constructor.
    /// </summary>
    public class EmailSettingsControl : Control
    {
        /// <summary>
        /// Registered under the name EmailGroups. Assigning a new collection runs OnItemChanged,
        /// but Insert or Remove on the current collection does not.
        /// </summary>
        public static readonly DependencyProperty ItemsProperty = DependencyProperty.Register("EmailGroups", typeof(ObservableCollection<EmailGroup>), typeof(EmailSettingsControl), new PropertyMetadata(null, OnItemChanged));

        private static void OnItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            EmailSettingsControl control = d as EmailSettingsControl;
            if (control != null)
            {
                // Selects the first group of the newly assigned collection, or null when it is
                // empty. The constructor's empty collection therefore leaves SelectedEmailGroup
                // null until a group is selected or inserted.
                control.SelectedEmailGroup = control.EmailGroups.FirstOrDefault();
            }
        }

        /// <summary>
        /// Drives the edit, delete and test checks, and is set to a newly added group once the
        /// server confirms it.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedEmailGroup", typeof(EmailGroup), typeof(EmailSettingsControl), new PropertyMetadata(null));

        public EmailSettingsControl()
        {
            // Assigning here runs OnItemChanged once, which sets the selection to null.
            EmailGroups = new ObservableCollection<EmailGroup>();
            ResetCmd = CommandHelper.Instance.NewCmd(ResetCmdExec, CanResetCmd);
            SettingsModel = new EmailSettingsEditVM();
            // The two Apply events are wired here so a save in either form is sent to the server
            // by SettingsModelOnApply or IncomingSettingsModelOnApply.
            SettingsModel.Apply += SettingsModelOnApply;
            IncomingSettingsModel = new EmailIncomingSettingsEditVM();
            IncomingSettingsModel.Apply += IncomingSettingsModelOnApply;
            FilterEmailGroupCmd = CommandHelper.Instance.NewCmd(OnFilterEmailGroupCmd, CanFilterEmailGroupCmd, Properties.Resources.cmd_Filter);
            GroupEmailGroupCmd = CommandHelper.Instance.NewCmd(OnGroupEmailGroupCmd, CanGroupEmailGroupCmd, Properties.Resources.cmd_Group);
            RestoreDefaultsEmailGroupCmd = CommandHelper.Instance.NewCmd(OnRestoreDefaultsEmailGroupCmd, CanRestoreDefaultsEmailGroupCmd, Properties.Resources.cmd_Reset);
            EditEmailGroupCmd = CommandHelper.Instance.NewCmd(EditEmailGroupCmdExec, CanEditEmailGroupCmd);
            AddEmailGroupCmd = CommandHelper.Instance.NewCmd(AddEmailGroupCmdExec, CanAddEmailGroupCmd);
            DeleteEmailGroupCmd = CommandHelper.Instance.NewCmd(DeleteEmailGroupCmdExec, CanDeleteEmailGroupCmd);
            LogInCmd = CommandHelper.Instance.NewCmd(LogInExec, CanLogIn);
            CheckNewEmailsCmd = CommandHelper.Instance.NewCmd(CheckNewEmailsExec, CanCheckNewEmails);
            SendTestMessageCmd = CommandHelper.Instance.NewCmd(SendTestMessageExec, CanSendTestMessage);
            TestEmailGroupCmd = CommandHelper.Instance.NewCmd(TestEmailGroupCmdExec, CanTestEmailGroupCmd);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            Unsubscribe();
            // Runs on each template application, so settings and groups are requested from the
            // server again every time.
            Subscribe();
        }


        /// <summary>
        /// Null when DataContext is not a DeviceServerWatch; Subscribe and EmailGroupOnApply then
        /// return without doing anything.
        /// </summary>
        public DeviceServerWatch Server => DataContext as DeviceServerWatch;

        /// <summary>
        /// The last configs received by EmailSettingsLoadCallback, kept so Reset can re-initialise
        /// the models from them.
        /// </summary>
        public ConfigEmail ConfigEmail { get; set; }

        public ConfigEmailIncoming ConfigEmailIncoming { get; set; }

        /// <summary>
        /// Edit model of the outgoing form; its ConfigEmail is what the test sends and saves use
        /// after FromUiToModel copies the typed values in.
        /// </summary>
        public EmailSettingsEditVM SettingsModel { get; set; }

        public EmailIncomingSettingsEditVM IncomingSettingsModel { get; set; }
        

        public ObservableCollection<EmailGroup> EmailGroups
        {
            get { return (ObservableCollection<EmailGroup>)GetValue(ItemsProperty); }
            set { SetValue(ItemsProperty, value); }
        }

        public EmailGroup SelectedEmailGroup
        {
            get { return (EmailGroup)GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }


        private void Subscribe()
        {
            if (Server == null)
                return;

            // The two loads are independent and their callbacks may arrive in either order, each
            // posting its own update to the UI.
            Server.Client.ExecuteAsyncCommand<EmailSettingsLoadRequest, EmailSettingsLoadResponse>(new EmailSettingsLoadRequest(), EmailSettingsLoadCallback);
            Server.Client.ExecuteAsyncCommand<EmailGroupLoadRequest, EmailGroupLoadResponse>(new EmailGroupLoadRequest(), LoadEmailGroupsCallback);
        }

        private void Unsubscribe()
        {

        }

        public ICommand GroupEmailGroupCmd
        {
            get { return (ICommand)GetValue(GroupEmailGroupCmdProperty); }
            set { SetValue(GroupEmailGroupCmdProperty, value); }
        }

        public static readonly DependencyProperty GroupEmailGroupCmdProperty = DependencyProperty.Register("GroupEmailGroupCmd", typeof(ICommand), typeof(EmailSettingsControl), new PropertyMetadata(null));

        private bool CanGroupEmailGroupCmd(object obj)
        {
            return true;
        }

        /// <summary>
        /// Clears any grouping on the grid passed as the command parameter; a parameter that is not
        /// a GridControl is ignored.
        /// </summary>
        private void OnGroupEmailGroupCmd(object obj)
        {
            GridControl grid = obj as GridControl;
            if (grid != null && grid.IsGrouped)
            {
                grid.ClearGrouping();
            }
        }

        public ICommand FilterEmailGroupCmd
        {
            get { return (ICommand)GetValue(FilterEmailGroupCmdProperty); }
            set { SetValue(FilterEmailGroupCmdProperty, value); }
        }

        public static readonly DependencyProperty FilterEmailGroupCmdProperty = DependencyProperty.Register("FilterEmailGroupCmd", typeof(ICommand), typeof(EmailSettingsControl), new PropertyMetadata(null));

        private bool CanFilterEmailGroupCmd(object obj)
        {
            return true;
        }

        private void OnFilterEmailGroupCmd(object obj)
        {
            var grid = obj as GridControl;
            if (grid != null)
            {
                // The check skips the assignment when no filter is active.
                if (!string.IsNullOrEmpty(grid.FilterString))
                    grid.FilterString = "";
            }
        }

        public ICommand RestoreDefaultsEmailGroupCmd
        {
            get { return (ICommand)GetValue(RestoreDefaultsEmailGroupCmdProperty); }
            set { SetValue(RestoreDefaultsEmailGroupCmdProperty, value); }
        }

        public static readonly DependencyProperty RestoreDefaultsEmailGroupCmdProperty = DependencyProperty.Register("RestoreDefaultsEmailGroupCmd", typeof(ICommand), typeof(EmailSettingsControl), new PropertyMetadata(null));

        private bool CanRestoreDefaultsEmailGroupCmd(object obj)
        {
            return true;
        }

        private void OnRestoreDefaultsEmailGroupCmd(object obj)
        {
            // Needs an XGridControl as the parameter and delegates to that grid's own
            // RestoreDefaultsCmd; other parameters are ignored.
            var xGrid = obj as XGridControl;
            if (xGrid == null)
                return;
            xGrid.RestoreDefaultsCmd.Execute(null);
        }

        public ICommand ResetCmd
        {
            get { return (ICommand)GetValue(ResetCmdProperty); }
            set { SetValue(ResetCmdProperty, value); }
        }

        public static readonly DependencyProperty ResetCmdProperty = DependencyProperty.Register("ResetCmd", typeof(ICommand), typeof(EmailSettingsControl), new PropertyMetadata(null));

        private void ResetCmdExec(object obj)
        {
            // Reset discards unsaved form edits by re-initialising both models from the configs
            // last loaded from the server. Before any load there is nothing to reset to.
            if (ConfigEmail == null || ConfigEmailIncoming == null)
                return;
            SettingsModel.Init(ConfigEmail);
            IncomingSettingsModel.Init(ConfigEmailIncoming);

        }

        private bool CanResetCmd(object obj)
        {
            return true;
        }

        public ICommand TestEmailGroupCmd
        {
            get { return (ICommand)GetValue(TestEmailGroupCmdProperty); }
            set { SetValue(TestEmailGroupCmdProperty, value); }
        }

        public static readonly DependencyProperty TestEmailGroupCmdProperty = DependencyProperty.Register("TestEmailGroupCmd", typeof(ICommand), typeof(EmailSettingsControl), new PropertyMetadata(null));

        /// <summary>
        /// Sends the test message to each address of the selected group through the outgoing
        /// settings as typed; the result shows once every address is answered, or at the first error.
        /// </summary>
        private void TestEmailGroupCmdExec(object obj)
        {
            // Copies the typed outgoing settings into SettingsModel.ConfigEmail, so the test uses
            // values that have not been saved yet.
            SettingsModel.FromUiToModel(true);
            // left and failed are shared by every callback below. Example with 3 addresses: two
            // successes take left to 1, and the third takes it to 0 and shows the success box. If
            // the second reply fails instead, its error is shown and the third reply is ignored.
            var left = SelectedEmailGroup.Emails.Count;
            var failed = false;
            foreach (var email in SelectedEmailGroup.Emails)
            {
                // One request per address, all sent at once without waiting for earlier replies;
                // each reply carries its request, so the error can name the address.
                var request = new SendTestMessageRequest() { ConfigEmail = SettingsModel.ConfigEmail, Email = email };
                Server.Client.ExecuteAsyncCommand<SendTestMessageRequest, SendTestMessageResponse>(request, (sentRequest, response) =>
                    Framework.UI.PostNormal(() =>
                    {
                        if (failed)
                            return;
                        // Once set, failed stays true, because the check above returns first on
                        // every later reply.
                        failed = !string.IsNullOrWhiteSpace(response.ErrorMessage);
                        var owner = Window.GetWindow(this) ?? Application.Current.MainWindow;
                        if (failed)
                            MessageBoxCustomWindow.ShowCompositeConsoleDialog(owner, Properties.Resources.Instance.txtResultSendingError, new Exception(sentRequest.Email + ": " + response.ErrorMessage));
                        else if (--left == 0)
                            MessageBoxCustomWindow.ShowCompositeConsoleDialog(owner, Properties.Resources.Success, Properties.Resources.Instance.txtResultSendingSuccess, MessageBoxWindowType.Information);
                    }));
            }
        }

        private bool CanTestEmailGroupCmd(object obj)
        {
            // Needs SMTP enabled and a selected group with at least one address. A null group or
            // null Emails makes the lifted comparison false.
            return SettingsModel.EnabledSmtp && SelectedEmailGroup?.Emails?.Count > 0;
        }

        public ICommand DeleteEmailGroupCmd
        {
            get { return (ICommand)GetValue(DeleteEmailGroupCmdProperty); }
            set { SetValue(DeleteEmailGroupCmdProperty, value); }
        }

        public static readonly DependencyProperty DeleteEmailGroupCmdProperty = DependencyProperty.Register("DeleteEmailGroupCmd", typeof(ICommand), typeof(EmailSettingsControl), new PropertyMetadata(null));

        private void DeleteEmailGroupCmdExec(object obj)
        {
            MessageBoxCustomWindow.ShowCompositeConsoleDeleteQuestion(Window.GetWindow(this), Properties.Resources.txtRemoveGroupEmail, Properties.Resources.txtSureRemoveGroupEmail, () =>
            {
                // Deletion goes through the same edit request as a change, with the group flagged
                // IsDeleted. The reply is not handled, and the group is removed from the local
                // list straight away.
                SelectedEmailGroup.IsDeleted = true;
                var request = new EmailGroupEditRequest()
                              {
                                  EmailGroup = SelectedEmailGroup
                              };
                Server.Client.ExecuteAsyncCommand<EmailGroupEditRequest, EmailGroupEditResponse>(request, (editRequest, response) =>
                {});

                EmailGroups.Remove(SelectedEmailGroup);
                // The confirmation callback expects a Task; the work here finishes synchronously.
                return Task.CompletedTask;
            });
        }

        private bool CanDeleteEmailGroupCmd(object obj)
        {
            // The group flagged IsEveryone cannot be deleted, and neither can anything when no
            // group is selected.
            return SelectedEmailGroup != null && SelectedEmailGroup.IsEveryone == false;
        }

        public ICommand EditEmailGroupCmd
        {
            get { return (ICommand)GetValue(EditEmailGroupCmdProperty); }
            set { SetValue(EditEmailGroupCmdProperty, value); }
        }

        public static readonly DependencyProperty EditEmailGroupCmdProperty = DependencyProperty.Register("EditEmailGroupCmd", typeof(ICommand), typeof(EmailSettingsControl), new PropertyMetadata(null));

        private void EditEmailGroupCmdExec(object obj)
        {
            // The selected group itself is handed to the dialog; EmailGroupOnApply later sends the
            // dialog's Model and closes its window.
            EmailGroupEditControl emailGroupEditControl = new EmailGroupEditControl(SelectedEmailGroup);
            emailGroupEditControl.Apply += EmailGroupOnApply;
            Windows.ShowWindow(emailGroupEditControl, Services.Windows.WindowType.EMAIL_GROUPS, emailGroupEditControl, Window.GetWindow(this), null, null, new txtEditEmailGroup().ProvideBinding());
        }

        private bool CanEditEmailGroupCmd(object obj)
        {
            return SelectedEmailGroup != null;
        }

        public ICommand AddEmailGroupCmd
        {
            get { return (ICommand)GetValue(AddEmailGroupCmdProperty); }
            set { SetValue(AddEmailGroupCmdProperty, value); }
        }

        public static readonly DependencyProperty AddEmailGroupCmdProperty = DependencyProperty.Register("AddEmailGroupCmd", typeof(ICommand), typeof(EmailSettingsControl), new PropertyMetadata(null));

        private void AddEmailGroupCmdExec(object obj)
        {
            EmailGroup emailGroup = new EmailGroup();
            // The new Guid lets EmailGroupOnApply tell this group apart from existing ones when
            // the server's reply comes back. The group joins the list only then.
            emailGroup.Guid = Guid.NewGuid();
            EmailGroupEditControl emailGroupEditControl = new EmailGroupEditControl(emailGroup);
            emailGroupEditControl.Apply += EmailGroupOnApply;

            Services.Windows.ShowWindow(emailGroupEditControl, Services.Windows.WindowType.EMAIL_GROUPS, emailGroupEditControl, Window.GetWindow(this), null, null, new txtAddEmailGroup().ProvideBinding());
        }

        private bool CanAddEmailGroupCmd(object obj)
        {
            return true;
        }

        public ICommand SendTestMessageCmd
        {
            get { return (ICommand)GetValue(SendTestMessageCmdProperty); }
            set { SetValue(SendTestMessageCmdProperty, value); }
        }

        public static readonly DependencyProperty SendTestMessageCmdProperty = DependencyProperty.Register("SendTestMessageCmd", typeof(ICommand), typeof(EmailSettingsControl), new PropertyMetadata(null));

        /// <summary>
        /// Maps each open test-address dialog's model to its host control, so a successful send can
        /// find and close that dialog's window.
        /// </summary>
        private Dictionary<EmailInputVM, Control> m_windows = new Dictionary<EmailInputVM, Control>();

        private void SendTestMessageExec(object obj)
        {
            var vm = new EmailInputVM()
                     {
                         Header = Properties.Resources.Instance.txtSpecifyTargetEmailAddress,
                         ShowSendText = true
                     };
            vm.Apply += SendTestMessageOnApply;
            Control control = GetControlForVm(vm);
            // Dictionary.Add throws on a duplicate key, but each execution creates a new vm, so
            // the keys differ.
            m_windows.Add(vm, control);
            Services.Windows.ShowWindow(control, Services.Windows.WindowType.EMAIL_INPUT, control, Window.GetWindow(this), null, null, new txtSpecifyTargetEmailAddress().ProvideBinding());
        }

        private bool CanSendTestMessage(object obj)
        {
            // Only the SMTP switch gates this; the target address is asked for in the dialog.
            return SettingsModel.EnabledSmtp;
        }
        private void SendTestMessageOnApply(object sender, EventArgs e)
        {
            var vm = sender as EmailInputVM;
            if(vm == null)
                return;

            // Takes the outgoing settings as currently typed, not as last saved.
            SettingsModel.FromUiToModel(true);
            // Sending is disabled while the request is pending and enabled again in the callback,
            // whatever the outcome.
            vm.CanSend = false;
            SendTestMessageRequest request = new SendTestMessageRequest()
                                             {
                                                 ConfigEmail = SettingsModel.ConfigEmail,
                                                 Email = vm.Email
                                             };
            Server.Client.ExecuteAsyncCommand<SendTestMessageRequest, SendTestMessageResponse>(request, (editRequest, response) =>
            {
                Framework.UI.PostNormal(() =>
                {
                    vm.CanSend = true;
                    if (string.IsNullOrWhiteSpace(response.ErrorMessage))
                    {
                        MessageBoxCustomWindow.ShowCompositeConsoleDialog(Window.GetWindow(this) ?? Application.Current.MainWindow, Properties.Resources.Success, Properties.Resources.Instance.txtResultSendingSuccess, MessageBoxWindowType.Information);
                        // On success the dialog's window is closed and its entry removed. On error
                        // the dialog stays open for another try.
                        if (m_windows.ContainsKey((EmailInputVM)sender))
                        {
                            Window.GetWindow(m_windows[(EmailInputVM)sender])?.Close();
                            m_windows.Remove((EmailInputVM) sender);
                        }
                    }
                    else
                    {
                        MessageBoxCustomWindow.ShowCompositeConsoleDialog(Window.GetWindow(this) ?? Application.Current.MainWindow, Properties.Resources.Instance.txtResultSendingError, new Exception(response.ErrorMessage));
                    }
                });
            });
        }

        public ICommand CheckNewEmailsCmd
        {
            get { return (ICommand)GetValue(CheckNewEmailsCmdProperty); }
            set { SetValue(CheckNewEmailsCmdProperty, value); }
        }

        public static readonly DependencyProperty CheckNewEmailsCmdProperty = DependencyProperty.Register("CheckNewEmailsCmd", typeof(ICommand), typeof(EmailSettingsControl), new PropertyMetadata(null));

        private void CheckNewEmailsExec(object obj)
        {
            // Tests the mailbox from this process rather than through the server. An
            // ImapClientWrapper is built from the typed settings, and TestConnection runs
            // synchronously on the calling thread.
            IncomingSettingsModel.FromUiToModel(true);
            try
            {
                var properties = IncomingSettingsModel.ConfigEmailIncoming.GetEmailProperties();
                MailboxStatus result = new ImapClientWrapper(properties).TestConnection();

                if (result.Success)
                {
                    // The success text is formatted with the message count reported by the
                    // mailbox.
                    MessageBoxCustomWindow.ShowCompositeConsoleDialog(Window.GetWindow(this) ?? Application.Current.MainWindow, Properties.Resources.Instance.Success, string.Format(Properties.Resources.EmailSettingsControl_SuccesWithCount, result.MessagesCount), MessageBoxWindowType.Information);
                }
                else
                {
                    MessageBox.Show(string.Format(Properties.Resources.EmailSettingsControl_Error, result.ErrorMessage));
                }
            }
            catch (Exception e2)
            {
                // Exceptions from building the properties or from connecting are shown in the
                // error dialog.
                MessageBoxCustomWindow.ShowCompositeConsoleDialog(Window.GetWindow(this) ?? Application.Current.MainWindow, Properties.Resources.Instance.txtResultSendingError, e2);
            }
        }

        private bool CanCheckNewEmails(object obj)
        {
            return IncomingSettingsModel.EnabledImap;
        }

        public ICommand LogInCmd
        {
            get { return (ICommand)GetValue(LogInCmdProperty); }
            set { SetValue(LogInCmdProperty, value); }
        }

        public static readonly DependencyProperty LogInCmdProperty = DependencyProperty.Register("LogInCmd", typeof(ICommand), typeof(EmailSettingsControl), new PropertyMetadata(null));

        private async void LogInExec(object obj)
        {
            IncomingSettingsModel.FromUiToModel(true);
            SettingsModel.FromUiToModel(true);
                
            // The command parameter's text selects the side: exactly "Incoming" means the mailbox
            // settings, and any other value means the outgoing SMTP settings. Both forms are
            // copied above, so either side's typed values are current.
            bool incoming = obj.ToString() == "Incoming";
            // Login, OAuth client id, secret key and provider are all read from the chosen side's
            // config.
            string email = incoming ? IncomingSettingsModel.ConfigEmailIncoming.Login: SettingsModel.ConfigEmail.SmtpLogin;
            string clientId = incoming ? IncomingSettingsModel.ConfigEmailIncoming.OAuthClientId : SettingsModel.ConfigEmail.OAuthClientId;
            string secretKey = incoming ? IncomingSettingsModel.ConfigEmailIncoming.OAuthSecretKey : SettingsModel.ConfigEmail.OAuthSecretKey;
            OAuthProviders provider = incoming ? IncomingSettingsModel.ConfigEmailIncoming.OAuthProvider : SettingsModel.ConfigEmail.OAuthProvider;
            // For the outgoing side the protocol is fixed to Smtp. For the incoming side it is the
            // stored protocol.
            var protocol = incoming ? IncomingSettingsModel.ConfigEmailIncoming.Protocol : IncomingEmailProtocol.Smtp;
            try
            {
                // An authenticator is created from the chosen provider and credentials, and
                // ConnectAsync completes the sign-in before anything is tested.
                var authenticator = BaseAuthenticator.Create(EmailDirection.Outgoing, provider, clientId, secretKey, email);

                await authenticator.ConnectAsync();
                {
                    // Only the incoming side goes on to test the mailbox with the signed-in
                    // authenticator. The outgoing side reports success as soon as ConnectAsync
                    // returns.
                    if (incoming)
                    {
                        // The wrapper is chosen by the stored protocol and given the typed
                        // settings. It then receives the authenticator before TestConnection.
                        var client = IncomingEmailFactory.GetIncomingEmailWrapper(protocol);
                        client.Update(IncomingSettingsModel.ConfigEmailIncoming.GetEmailProperties());
                        client.SetAuthenticator(authenticator);
                        var result = client.TestConnection();
                        if (result.Success)
                        {
                            MessageBoxCustomWindow.ShowCompositeConsoleDialog(Window.GetWindow(this) ?? Application.Current.MainWindow, Properties.Resources.Instance.Success, string.Format(Properties.Resources.EmailSettingsControl_SuccesWithCount, result.MessagesCount), MessageBoxWindowType.Information);
                        }
                        else
                        {
                            MessageBoxCustomWindow.ShowCompositeConsoleDialog(Window.GetWindow(this) ?? Application.Current.MainWindow, Properties.Resources.Instance.txtResultSendingError, new Exception(result.ErrorMessage));
                        }
                    }
                    else
                    {
                        MessageBoxCustomWindow.ShowCompositeConsoleDialog(Window.GetWindow(this) ?? Application.Current.MainWindow, Properties.Resources.Instance.Success, Properties.Resources.EmailSettingsControl_Succes, MessageBoxWindowType.Information);
                    }
                }

                authenticator = null;
            }
            catch (Exception ee)
            {
                // Failures in creating the authenticator, signing in or testing the mailbox are
                // all shown in the error dialog.
                MessageBoxCustomWindow.ShowCompositeConsoleDialog(Window.GetWindow(this) ?? Application.Current.MainWindow, Properties.Resources.Instance.txtResultSendingError, ee);
            }
        }

        private bool CanLogIn(object obj)
        {
            // Same rule as LogInExec: the text "Incoming" checks the IMAP switch, and any other
            // parameter checks the SMTP switch.
            if(obj.ToString() == "Incoming")
                return IncomingSettingsModel.EnabledImap;
            return SettingsModel.EnabledSmtp;
        }

        private Control GetControlForVm(object vm)
        {
            // Wraps a view model in a ContentControl so a data template can render it. While the
            // control is loaded, the owner of its hosting window is disabled, so the dialog acts
            // modally.
            var control = new ContentControl()
                          {
                              Content = vm
                          };
            control.Loaded += (sender, args) =>
            {
                // Loaded runs once the control sits in its window, so Window.GetWindow can find
                // it. A window with no Owner is left alone.
                var owner = Window.GetWindow(control)?.Owner;
                if (owner != null)
                    owner.IsEnabled = false;
            };
            control.Unloaded += (sender, args) =>
            {
                var owner = Window.GetWindow(control)?.Owner;
                // Unloaded re-enables the same owner when the dialog goes away, whether it closed
                // after a successful send or was dismissed.
                if (owner != null)
                    owner.IsEnabled = true;
            };
            return control;
        }

        private void EmailGroupOnApply(object sender, EventArgs e)
        {
            if (Server == null)
                return;
            var control = sender as EmailGroupEditControl;
            if(control == null)
                return;
            // EndEdit commits the dialog's fields into its Model before the Model is sent.
            control.EndEdit();

            EmailGroupEditRequest request = new EmailGroupEditRequest()
                                            {
                                                EmailGroup = control.Model
                                            };
            Server.Client.ExecuteAsyncCommand<EmailGroupEditRequest, EmailGroupEditResponse>(request, (editRequest, response) =>
            {
                Framework.UI.PostNormal(() =>
                {
                    // The reply is matched by Guid. An existing entry is updated in place; a new
                    // group is inserted at the top and selected; a reply for an unknown group
                    // flagged deleted is dropped.
                    var existsRecord = EmailGroups.FirstOrDefault(el => el.Guid == response.EmailGroup.Guid);
                    if (existsRecord != null)
                    {
                        existsRecord.Update(response.EmailGroup);
                    }
                    else
                    {
                        if (!response.EmailGroup.IsDeleted)
                        {
                            EmailGroups.Insert(0, response.EmailGroup);
                            SelectedEmailGroup = response.EmailGroup;
                        }
                    }
                });
            });
            // The window closes right after sending, without waiting for the reply.
            Window.GetWindow(control)?.Close();
        }

        private void LoadEmailGroupsCallback(EmailGroupLoadRequest request, EmailGroupLoadResponse response)
        {
            // A failed load leaves the collection and the selection unchanged.
            if(response.Success == false)
                return;
            Framework.UI.PostNormal(() =>
            {
                // Merges rather than replaces: known Guids are updated in place and unknown ones
                // are inserted at index 0, so OnItemChanged does not run and the selection is not
                // touched. New records end up in reverse order; records A then B become B, A at
                // the top.
                foreach (var rule in response.Records)
                {
                    var item = EmailGroups.FirstOrDefault(el => el.Guid == rule.Guid);
                    if (item != null)
                    {
                        item.Update(rule);
                    }
                    else
                    {
                        EmailGroups.Insert(0, rule);
                    }
                }
            });
        }

        private void EmailSettingsLoadCallback(EmailSettingsLoadRequest request, EmailSettingsLoadResponse response)
        {
            if (response.Success == false)
                return;
            Framework.UI.PostNormal(() =>
            {
                // The configs are stored before Init, so Reset later returns to exactly these
                // values.
                ConfigEmail = response.ConfigEmail;
                ConfigEmailIncoming = response.ConfigEmailIncoming;
                SettingsModel.Init(ConfigEmail);
                IncomingSettingsModel.Init(ConfigEmailIncoming);
            });
        }

        private void IncomingSettingsModelOnApply(object sender, EventArgs e)
        {
            // Returns until a load has given the model a config.
            if (IncomingSettingsModel.ConfigEmailIncoming == null)
                return;
            // Copies the form with false, where the test and login commands pass true.
            IncomingSettingsModel.FromUiToModel(false);
            // Only the incoming config is sent. Nothing is shown on success, and a failure is
            // reported with the server's ErrorText.
            EmailSettingsEditRequest request = new EmailSettingsEditRequest()
                                               {
                                                   ConfigEmailIncoming = IncomingSettingsModel.ConfigEmailIncoming
                                               };
            Server.Client.ExecuteAsyncCommand<EmailSettingsEditRequest, EmailSettingsEditResponse>(request, (editRequest, response) =>
            {
                if (!response.Success)
                    Framework.UI.PostNormal(() => MessageBoxCustomWindow.ShowCompositeConsoleDialog(Window.GetWindow(this) ?? Application.Current.MainWindow, Properties.Resources.Error, new Exception(response.ErrorText)));
            });
        }

        private void SettingsModelOnApply(object sender, EventArgs e)
        {
            // Saving the outgoing side sends only ConfigEmail. A failed save is reported.
            if (SettingsModel.ConfigEmail == null)
                return;
            // Copies with false, as the incoming save does. Like that save, it returns early until
            // a load has given the model a config.
            SettingsModel.FromUiToModel(false);
            EmailSettingsEditRequest request = new EmailSettingsEditRequest()
                                               {
                                                   ConfigEmail = SettingsModel.ConfigEmail
                                               };
            Server.Client.ExecuteAsyncCommand<EmailSettingsEditRequest, EmailSettingsEditResponse>(request, (editRequest, response) =>
            {
                if (!response.Success)
                    Framework.UI.PostNormal(() => MessageBoxCustomWindow.ShowCompositeConsoleDialog(Window.GetWindow(this) ?? Application.Current.MainWindow, Properties.Resources.Error, new Exception(response.ErrorText)));
            });
        }
    }
}
