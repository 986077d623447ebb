/*
 * Edits one e-mail notification group in a WPF control: a group name, a description and a list of
 * addresses, all held in dependency properties. BeginEdit and CancelEdit copy the Model into those
 * properties, and EndEdit copies them back, so edits stay off the model until EndEdit is called.
 * New addresses come from a separate input window per request. Each EmailInputVM is kept with its
 * dialog in m_windows until an address it sends passes the address check. Apply is raised only
 * after the group name is found non-blank, and the owner of the window is disabled while the
 * control or an input dialog is loaded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using GALVETIX.Watch.UI.WPF.Properties;

using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Watch.Objects.NotificationNew;
using System.Text.RegularExpressions;
using System.Windows.Interactivity;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Notification
{
    /// <summary>
    /// Needs Model set before BeginEdit. The model-taking constructor does both, while the
    /// parameterless one leaves EmailList null until BeginEdit runs.
    /// </summary>
    public class EmailGroupEditControl : Control
    {


        /// <summary>
        /// The group that BeginEdit and CancelEdit read from and EndEdit writes into. The control
        /// only reads or replaces its members and never creates a new group.
        /// </summary>
        public EmailGroup Model { get; set; }

        /// <summary>
        /// Maps each open address-input view model to the ContentControl shown for it, so
        /// EmailOnApply can find the window to close or to own its error box. An entry is removed
        /// only when its address is accepted.
        /// </summary>
        Dictionary<EmailInputVM, ContentControl> m_windows = new Dictionary<EmailInputVM, ContentControl>();

        #region DependencyProperties

        public static readonly DependencyProperty GroupNameProperty =
            DependencyProperty.Register(
                "GroupName",
                typeof(string),
                typeof(EmailGroupEditControl),
                new PropertyMetadata(default(string)));

        public string GroupName
        {
            get { return (string)GetValue(GroupNameProperty); }
            set { SetValue(GroupNameProperty, value); }
        }

        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.Register(
                "Description",
                typeof(string),
                typeof(EmailGroupEditControl),
                new PropertyMetadata(default(string)));

        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        /// <summary>
        /// Working copy of the group's addresses. FromModelToUi replaces it with a new collection
        /// on each call, so bindings receive a fresh instance rather than a cleared one.
        /// </summary>
        public static readonly DependencyProperty EmailListProperty =
            DependencyProperty.Register(
                "EmailList",
                typeof(ObservableCollection<string>),
                typeof(EmailGroupEditControl),
                new PropertyMetadata(default(ObservableCollection<string>)));

        public ObservableCollection<string> EmailList
        {
            get { return (ObservableCollection<string>)GetValue(EmailListProperty); }
            set { SetValue(EmailListProperty, value); }
        }

        /// <summary>
        /// The address currently selected in the list. DeleteEmailCmd is enabled only while it is
        /// non-blank.
        /// </summary>
        public static readonly DependencyProperty SelectedEmailProperty =
            DependencyProperty.Register(
                "SelectedEmail",
                typeof(string),
                typeof(EmailGroupEditControl),
                new PropertyMetadata(default(string)));

        public string SelectedEmail
        {
            get { return (string)GetValue(SelectedEmailProperty); }
            set { SetValue(SelectedEmailProperty, value); }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Backing store for ApplayCmd, which the constructor sets to a command that runs
        /// ApplayExec.
        /// </summary>
        public static readonly DependencyProperty ApplayCmdProperty =
            DependencyProperty.Register(
                "ApplayCmd",
                typeof(ICommand),
                typeof(EmailGroupEditControl),
                new PropertyMetadata(default(ICommand)));

        /// <summary>
        /// Creates the three commands and ties the owner window's enabled state to this control's
        /// lifetime: the owner is disabled when the control loads and enabled again when it
        /// unloads.
        /// </summary>
        public EmailGroupEditControl()
        {
            this.AddEmailCmd = CommandHelper.Instance.NewCmd(AddEmailCmdExec, CanAddEmailCmd);
            this.DeleteEmailCmd = CommandHelper.Instance.NewCmd(DeleteEmailCmdExec, CanDeleteEmailCmd);
            this.ApplayCmd = CommandHelper.Instance.NewCmd(ApplayExec, CanApplay);
            this.Loaded += (sender, args) =>
            {
                // GetWindow returns null while the control is not in a window, and a window
                // without an owner has a null Owner, so both are checked.
                Window window = Window.GetWindow(this);
                if (window != null && window.Owner != null)

                {
                    window.Owner.IsEnabled = false;
                }
            };

            this.Unloaded += (sender, args) =>
            {
                Window window = Window.GetWindow(this);
                if (window != null && window.Owner != null)

                {

                    window.Owner.IsEnabled = true;
                }
            };
        }

        /// <summary>
        /// Model is assigned first because BeginEdit reads it immediately.
        /// </summary>
        public EmailGroupEditControl(EmailGroup model) : this()
        {
            Model = model;
            BeginEdit();
        }

        #region events

        /// <summary>
        /// Событие нажатия на кнопку применить
        /// </summary>
        public event EventHandler Apply
        {
            add
            {
                m_applyButtonEventHandler += value;
            }
            remove
            {
                m_applyButtonEventHandler -= value;
            }
        }

        /// <summary>
        /// Основное событие контрола 
        /// </summary>
        private EventHandler m_applyButtonEventHandler;

        /// <summary>
        /// The delegate is copied to a local before the null check, so a handler removed between
        /// the check and the call cannot leave a null to invoke.
        /// </summary>
        protected void OnApplyButtonClick()
        {
            EventHandler handler = m_applyButtonEventHandler;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        #endregion

        public ICommand ApplayCmd
        {
            get { return (ICommand)GetValue(ApplayCmdProperty); }
            set { SetValue(ApplayCmdProperty, value); }
        }

        /// <summary>
        /// A blank or whitespace-only group name stops here with an information box owned by this
        /// control's window; otherwise Apply is raised. Raising Apply copies nothing into Model, so
        /// handlers must call EndEdit to keep the edits.
        /// </summary>
        private void ApplayExec(object obj)
        {
            if (string.IsNullOrWhiteSpace(GroupName))
            {
                MessageBoxCustomWindow.ShowCompositeConsoleDialog((Window.GetWindow(this)), new Properties.Bindings.EmailGroupName().ProvideBinding(), new Properties.Bindings.Validation_EmptyEmailGroup().ProvideBinding(), MessageBoxWindowType.Information);
                return;
            }
            
            OnApplyButtonClick();
        }

        /// <summary>
        /// Always true, so the command never disables its button; the name check happens in
        /// ApplayExec instead.
        /// </summary>
        private bool CanApplay(object obj)
        {
            return true;
        }

        /// <summary>
        /// Backing store for AddEmailCmd.
        /// </summary>
        public static readonly DependencyProperty AddEmailGroupCmdProperty =
            DependencyProperty.Register(
                "AddEmailGroupCmd",
                typeof(ICommand),
                typeof(EmailGroupEditControl),
                new PropertyMetadata(default(ICommand)));

        public ICommand AddEmailCmd
        {
            get { return (ICommand)GetValue(AddEmailGroupCmdProperty); }
            set { SetValue(AddEmailGroupCmdProperty, value); }
        }

        /// <summary>
        /// Opens a new input window for one address. A fresh EmailInputVM is wrapped in a
        /// ContentControl, stored in m_windows and shown with this control's window passed as
        /// owner. The address reaches EmailList only through EmailOnApply, which is subscribed
        /// before the window opens.
        /// </summary>
        private void AddEmailCmdExec(object obj)
        {
            EmailInputVM vm = new EmailInputVM() { Header = Properties.Resources.Instance.txtNewEmail};
            vm.Apply += EmailOnApply;
            ContentControl dialog = new ContentControl() { Content = vm};
            
          // Uses the same owner-disabling as the constructor, but for the input dialog's own
          // window, so that window's owner cannot be used while an address is being entered.
          dialog.Loaded += (sender, args) =>
            {
                Window window = Window.GetWindow(dialog);
                if (window != null && window.Owner != null)
               
                {
                    window.Owner.IsEnabled = false;
                }
            };

            dialog.Unloaded += (sender, args) =>
            {
                Window window = Window.GetWindow(dialog);
                if (window != null && window.Owner != null)

                {

                    window.Owner.IsEnabled = true;
                }
            };
            // Registered before ShowWindow so the entry already exists by the time the dialog can
            // raise Apply.
            m_windows.Add(vm, dialog);
            GALVETIX.Watch.UI.WPF.Services.Windows.ShowWindow(
              dialog,
              GALVETIX.Watch.UI.WPF.Services.Windows.WindowType.EMAIL_INPUT,
              dialog,
              Window.GetWindow(this), null, null, new GALVETIX.Watch.UI.WPF.Properties.Bindings.txtNewEmailAddress().ProvideBinding());
        }

        private bool CanAddEmailCmd(object obj)
        {
            return true;
        }

        public static readonly DependencyProperty DeleteEmailGroupCmdProperty =
            DependencyProperty.Register(
                "DeleteEmailGroupCmd",
                typeof(ICommand),
                typeof(EmailGroupEditControl),
                new PropertyMetadata(default(ICommand)));

        public ICommand DeleteEmailCmd
        {
            get { return (ICommand)GetValue(DeleteEmailGroupCmdProperty); }
            set { SetValue(DeleteEmailGroupCmdProperty, value); }
        }

        /// <summary>
        /// ObservableCollection.Remove drops only the first matching string, so one of two
        /// duplicate addresses is left. Nothing changes if the selection is not in the list.
        /// </summary>
        private void DeleteEmailCmdExec(object obj)
        {
            EmailList.Remove(SelectedEmail);
        }

        private bool CanDeleteEmailCmd(object obj)
        {
            return !String.IsNullOrWhiteSpace(SelectedEmail);
        }

        #endregion

        #region Edit

        /// <summary>
        /// BeginEdit and CancelEdit do the same work: each throws away UI edits by reloading from
        /// Model.
        /// </summary>
        public void BeginEdit()
        {
            FromModelToUi(Model);
        }

        public void CancelEdit()
        {
            FromModelToUi(Model);
        }

        /// <summary>
        /// Overwrites the model's name, description and address list with the current UI values.
        /// </summary>
        public void EndEdit()
        {
            FromUiToModel(Model);
        }

        /// <summary>
        /// Handles Apply from an input dialog. An accepted address is appended, the dialog is
        /// closed and its m_windows entry is dropped. Otherwise an error box is shown over the
        /// dialog, which stays open for another try.
        /// </summary>
        private void EmailOnApply(object sender, EventArgs e)
        {
            EmailInputVM vm = sender as EmailInputVM;
            if (vm == null)
            {
                return;
            }
            
            Window window = Window.GetWindow(m_windows[vm]);
            
            if (!String.IsNullOrWhiteSpace(vm.Email) && Regex.IsMatch(vm.Email, "(\\w+([-+.]\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*)"))
            {
                EmailList.Add(vm.Email);
                window?.Close();
                m_windows.Remove(vm);
            }
            else
            {
                MessageBoxCustomWindow.ShowCompositeConsoleDialog(window, Properties.Resources.txt_AddEmail_Error_Header, Properties.Resources.txt_AddEmail_Error_Message, MessageBoxWindowType.Information);
            }
           
        }

        private void FromModelToUi(EmailGroup source)
        {
            GroupName = source.Name;
            this.Description = source.Description;
            EmailList = new ObservableCollection<string>();
            foreach (string el in source.Emails.Where(el => !String.IsNullOrWhiteSpace(el)))
            {
                EmailList.Add(el);
            }

        }
        /// <summary>
        /// Assigns a new list to target.Emails rather than changing the old one, again dropping
        /// blank entries. A list reference a caller took before this call is left as it was.
        /// </summary>
        private void FromUiToModel(EmailGroup target)
        {
            target.Name = GroupName;
            target.Description = this.Description;

            target.Emails = new List<string>();
            foreach (string el in EmailList.Where(el => !String.IsNullOrWhiteSpace(el)))
            {
                target.Emails.Add(el);
            }
               
        }

        #endregion
    }
}
