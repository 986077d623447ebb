/*
 * Edits a device server's outgoing (SMTP) and incoming (IMAP) mail settings. When the template is
 * applied, the control sends a load request through the server client. The callback stores the two
 * returned config objects and hands them to EmailSettingsEditVM, whose flat properties the
 * template binds to. Reset copies the stored configs back into those properties. Save writes the
 * properties into the configs and sends them in an edit request. Until a successful load arrives,
 * both commands return without acting.
 */
using System.Windows;
using GALVETIX.Common.WPF.Framework.Commands;
using System.Windows.Controls;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using GALVETIX.Watch.Objects.Commands.Notifications;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using System;

namespace GALVETIX.Watch.WidgetFactory.Controls.Notification
{
    public class EmailSettingsControl : Control
    {
        /// <summary>
        /// If the lookup leaves moBase null, the cast yields null too, and Subscribe and
        /// SaveCmdExec test for that; an object of another type makes the constructor's cast throw
        /// InvalidCastException.
        /// </summary>
        private readonly DeviceServerWatch m_server;
        public EmailSettingsControl( INode <IData> s )
        {
            Envr.DefaultNetwork.TryGetMonObj(s.Data, out IMonitoringObject moBase);
            m_server = (DeviceServerWatch) moBase;
            ResetCmd = CommandHelper.Instance.NewCmd(ResetCmdExec, CanResetCmd);
            SaveCmd = CommandHelper.Instance.NewCmd(SaveCmdExec, CanSaveCmd);
            // Model starts with no config objects. Reset and Save do nothing until the load
            // callback has supplied them.
            Model = new EmailSettingsEditVM();
        }

        /// <summary>
        /// Each template application sends a new load request, so a re-templated control reloads
        /// its settings and overwrites unsaved form edits once the reply arrives.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            Unsubscribe();
            Subscribe();
        }
        /// <summary>
        /// Hold the objects from the last successful load. The view model receives these same
        /// references, so Save changes them in place and a later Reset shows the saved values
        /// rather than the originally loaded ones.
        /// </summary>
        public ConfigEmail ConfigEmail { get; set; }
        public ConfigEmailIncoming ConfigEmailIncoming { get; set; }
        public EmailSettingsEditVM Model { get; set; }

        private void Subscribe()
        {
            if (m_server == null)
                return;
            var loadConfigAction = new EmailSettingsLoadRequest();
            m_server.Client.ExecuteAsyncCommand<EmailSettingsLoadRequest, EmailSettingsLoadResponse>(loadConfigAction, EmailSettingsLoadCallback);
        }

        private void Unsubscribe()
        {
        }
      
        #region Реквизиты

        public static readonly DependencyProperty ResetCmdProperty = DependencyProperty.Register("ResetCmd", typeof(ICommand), typeof(EmailSettingsControl), new PropertyMetadata(default(ICommand)));

        public ICommand ResetCmd
        {
            get { return (ICommand)GetValue(ResetCmdProperty); }
            set { SetValue(ResetCmdProperty, value); }
        }

        /// <summary>
        /// Discards form edits by refilling the fields from the stored configs; before the first
        /// successful load both are null and nothing happens.
        /// </summary>
        private void ResetCmdExec(object obj)
        {
            if (ConfigEmail == null || ConfigEmailIncoming == null)
                return;
            Model.Init(ConfigEmail, ConfigEmailIncoming);
        }
        /// <summary>
        /// Always enabled; ResetCmdExec does its own check for loaded configs.
        /// </summary>
        private bool CanResetCmd(object obj)
        {
            return true;
        }

        public static readonly DependencyProperty SaveCmdProperty = DependencyProperty.Register("SaveCmd", typeof(ICommand), typeof(EmailSettingsControl), new PropertyMetadata(default(ICommand)));

        public ICommand SaveCmd
        {
            get { return (ICommand)GetValue(SaveCmdProperty); }
            set { SetValue(SaveCmdProperty, value); }
        }

        /// <summary>
        /// Form values are written into the shared config objects before the request is built, so
        /// the request carries the edits. The callback acts only on failure; a successful save
        /// produces no output.
        /// </summary>
        private void SaveCmdExec(object obj)
        {
            if (m_server == null || Model.ConfigEmail == null || Model.ConfigEmailIncoming == null)
                return;
            Model.FromUiToModel();
            var settingsEdit = new EmailSettingsEditRequest { ConfigEmail = Model.ConfigEmail, ConfigEmailIncoming = Model.ConfigEmailIncoming };
            // A rejected or failed save is shown to the operator; the form keeps the edits.
            m_server.Client.ExecuteAsyncCommand<EmailSettingsEditRequest, EmailSettingsEditResponse>(settingsEdit, (editRequest, response)=>
            {
                if (!response.Success)
                    GALVETIX.Watch.UI.WPF.Framework.UI.PostNormal(() => MessageBoxCustomWindow.ShowCompositeConsoleDialog(Application.Current.MainWindow, Properties.Resources.Error2, new Exception(response.ErrorText)));
            });
        }
        /// <summary>
        /// Always enabled as well; SaveCmdExec returns early when the server or either config is
        /// missing.
        /// </summary>
        private bool CanSaveCmd(object obj)
        {
            return true;
        }

        #endregion
        /// <summary>
        /// A failed load is dropped silently, leaving the form empty and both commands inert. On
        /// success the configs and model are updated inside UI.PostNormal, so bound properties
        /// change through that route rather than directly in the callback.
        /// </summary>
        private void EmailSettingsLoadCallback(EmailSettingsLoadRequest request, EmailSettingsLoadResponse response)
        {
            if (!response.Success) return;
            GALVETIX.Watch.UI.WPF.Framework.UI.PostNormal(() =>
            {
                ConfigEmail = response.ConfigEmail;
                ConfigEmailIncoming = response.ConfigEmailIncoming;
                Model.Init(ConfigEmail, ConfigEmailIncoming);
            });
        }
    }

    /// <summary>
    /// Flat, bindable copy of the two config objects. Values move between the two sides only when
    /// FromModelToUi or FromUiToModel is called, not as each field is edited.
    /// </summary>
    public class EmailSettingsEditVM : INotifyPropertyChanged
    {
        public ConfigEmail ConfigEmail { get; set; }
        public ConfigEmailIncoming ConfigEmailIncoming { get; set; }

        /// <summary>
        /// Each setter returns early on an equal value (string equality compares text), so
        /// PropertyChanged fires only for real changes.
        /// </summary>
        public string Login
        {
            get { return m_login; }
            set
            {
                if (value == m_login) return;
                m_login = value;
                OnPropertyChanged();
            }
        }
        private string m_login;
        public string Password
        {
            get { return m_password; }
            set
            {
                if (value == m_password) return;
                m_password = value;
                OnPropertyChanged();
            }
        }
        private string m_password;

        public string ImapServer
        {
            get { return m_imapServer; }
            set
            {
                if (value == m_imapServer) return;
                m_imapServer = value;
                OnPropertyChanged();
            }
        }
        private string m_imapServer;
        public int ImapPort
        {
            get { return m_imapPort; }
            set
            { if (value == m_imapPort) return;
                m_imapPort = value;
                OnPropertyChanged();
            }

        }

        private int m_imapPort;

        public int CheckTime
        {
            get { return m_checkTime; }
            set
            { if (value == m_checkTime) return;
                m_checkTime = value;
                OnPropertyChanged();
            }
        }

        private int m_checkTime;

        /// <summary>
        /// UseSSL belongs to the incoming (IMAP) side; SmtpUseSSL is the outgoing one.
        /// </summary>
        public bool UseSSL
        {
            get { return m_useSSL; }
            set
            { if (value == m_useSSL) return;
                m_useSSL = value;
                OnPropertyChanged();
            }
        }

        private bool m_useSSL;

        public string ImapProtocol
        {
            get { return m_imapProtocol; }
            set
            { if (value == m_imapProtocol) return;
                m_imapProtocol = value;
                OnPropertyChanged();
            }
        }

        private string m_imapProtocol;

        public string SmtpServer
        {
            get { return m_smtpServer; }
            set
            { if (value == m_smtpServer) return;
                m_smtpServer = value;
                OnPropertyChanged();
            }
        }

        private string m_smtpServer;

        public int SmtpPort
        {
            get { return m_smtpPort; }
            set
            { if (value == m_smtpPort) return;
                m_smtpPort = value;
                OnPropertyChanged();
            }
        }
        private int m_smtpPort;

        public string Sender
        {
            get { return m_sender; }
            set
            { if (value == m_sender) return;
                m_sender = value;
                OnPropertyChanged();
            }
        }
        private string m_sender;

        public bool SmtpUseSSL
        {
            get { return m_smtpUseSSL; }
            set
            {
                if (value == m_smtpUseSSL) return;
                m_smtpUseSSL = value;
                OnPropertyChanged();
            }
        }
        private bool m_smtpUseSSL;


        public bool EnabledSmtp
        {
            get { return m_enabledSmtp; }
            set
            {
                if (value == m_enabledSmtp) return;
                m_enabledSmtp = value;
                OnPropertyChanged();
            }
        }
        private bool m_enabledSmtp;

        public bool EnabledImap
        {
            get { return m_enabledImap; }
            set
            {
                if (value == m_enabledImap) return;
                m_enabledImap = value;
                OnPropertyChanged();
            }
        }
        private bool m_enabledImap;

        /// <summary>
        /// Both arguments must be non-null, because FromModelToUi dereferences them without checks.
        /// The references are stored rather than copied, and every field is then refreshed, raising
        /// PropertyChanged for each one whose value differs.
        /// </summary>
        public void Init(ConfigEmail configEmail, ConfigEmailIncoming configEmailIncoming)
        {
            ConfigEmail = configEmail;
            ConfigEmailIncoming = configEmailIncoming;
            FromModelToUi();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


        /// <summary>
        /// Overwrites every field, including unsaved edits, from the current config objects.
        /// </summary>
        public void FromModelToUi()
        {
            Login = ConfigEmail.SmtpLogin;
            Password = ConfigEmail.SmtpPassword;
            EnabledSmtp = ConfigEmail.Enabled;
            Sender = ConfigEmail.Sender;
            SmtpServer = ConfigEmail.SmtpServer;
            SmtpPort = ConfigEmail.SmtpPort;
            SmtpUseSSL = ConfigEmail.UseSSL;
            EnabledImap = ConfigEmailIncoming.Enabled;
            ImapServer = ConfigEmailIncoming.Server;
            ImapPort = ConfigEmailIncoming.Port;
            UseSSL = ConfigEmailIncoming.UseSSL;
            CheckTime = ConfigEmailIncoming.CheckTime;
        }
        /// <summary>
        /// Mutates the config objects in place. Both must be set, which SaveCmdExec checks before
        /// calling.
        /// </summary>
        public void FromUiToModel()
        {
            ConfigEmail.SmtpLogin = Login;
            ConfigEmail.SmtpPassword = Password;
            ConfigEmail.Enabled = EnabledSmtp;
            ConfigEmail.Sender = Sender;
            ConfigEmail.SmtpServer = SmtpServer;
            ConfigEmail.SmtpPort = SmtpPort;
            // UseSSL is read from the encryption mode: switching SSL on keeps a mode already set,
            // or takes TLS; switching it off clears the mode.
            if (!SmtpUseSSL)
                ConfigEmail.SmtpEcrypt = GALVETIX.Shared.Smtp.SmtpEncrypt.None;
            else if (ConfigEmail.SmtpEcrypt == GALVETIX.Shared.Smtp.SmtpEncrypt.None)
                ConfigEmail.SmtpEcrypt = GALVETIX.Shared.Smtp.SmtpEncrypt.TLS;

            // Incoming credentials come from the same Login and Password fields that FromModelToUi
            // filled from the SMTP config, so saving makes the IMAP login match the SMTP one.
            ConfigEmailIncoming.Login = Login;
            ConfigEmailIncoming.Password = Password;
            ConfigEmailIncoming.Enabled = EnabledImap;
            ConfigEmailIncoming.Server = ImapServer;
            ConfigEmailIncoming.Port = ImapPort;
            ConfigEmailIncoming.UseSSL = UseSSL;
            ConfigEmailIncoming.CheckTime = CheckTime;
        }
    }


}
