/*
 * Provides a templated WPF control for editing one server connection: host, port, caption, login,
 * password and two startup flags, plus an error area and slots for connect, cancel, skip and close
 * commands. Set loads a ConnectionInfo into the properties and validates every field. Get builds a
 * new ConnectionInfo from the current values. Each edit callback revalidates its field into
 * m_errors and then calls ResetExternalError, which clears the error texts or shows the first
 * validation message through IsValid. ErrorTextBody drives LowerSection, which switches between
 * the checkbox area and the error area.
 */
using DevExpress.Xpf.Editors;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Framework.Commands.AsyncCommand;
using GALVETIX.Controls.DevExpress.CustomControls.PasswordBoxEdit;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using ServerObj = GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch.DeviceServerWatch;

namespace GALVETIX.Watch.UI.WPF.Network.Controls.ConnectionControl
{
    /// <summary>
    /// Implements IDataErrorInfo through m_errors, so bindings with error validation read per-field
    /// messages from the indexer. ConnObj is the server object being edited: caption and checkbox
    /// changes are written into it, and it is excluded from the duplicate check.
    /// </summary>
    public class ConnectionControlWatch : Control, IDataErrorInfo
    {
        #region ServerList dependency property

        /// <summary>
        /// Items for the host selector. The metadata has no default value, so the constructor gives
        /// each instance its own collection, and Set adds loaded hosts to it.
        /// </summary>
        public static readonly DependencyProperty ServerListProperty = DependencyProperty.Register(nameof(ServerList), typeof(ObservableCollection<string>), typeof(ConnectionControlWatch), new PropertyMetadata());

        public ObservableCollection<string> ServerList
        {
            get { return (ObservableCollection<string>)GetValue(ServerListProperty); }
            set { SetValue(ServerListProperty, value); }
        }

        #endregion ServerList dependency property


        #region NewServer dependency property

        /// <summary>
        /// The callback fires only when the value actually changes. For that reason Set still calls
        /// ValidateAll at the end, so that a value equal to the current one is also checked.
        /// </summary>
        public static readonly DependencyProperty NewServerProperty = DependencyProperty.Register(nameof(NewServer), typeof(string), typeof(ConnectionControlWatch), new PropertyMetadata(null, OnServerHostChanged));

        public string NewServer
        {
            get { return (string)GetValue(NewServerProperty); }
            set { SetValue(NewServerProperty, value); }
        }

        /// <summary>
        /// Validation must come before ResetExternalError. ResetExternalError reads IsValid, which
        /// looks at the m_errors entries written here. If the steps were reversed, a stale message
        /// could stay or a new one could be missed.
        /// </summary>
        private static void OnServerHostChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ConnectionControlWatch senderCtrl)
            {
                senderCtrl.ValidateServerHost();
                senderCtrl.ValidateConnection();
                senderCtrl.ResetExternalError();
            }
        }

        #endregion NewServer dependency property


        #region IsServerHostFocused dependency property

        public static readonly DependencyProperty IsServerHostFocusedProperty = DependencyProperty.Register(nameof(IsServerHostFocused), typeof(bool), typeof(ConnectionControlWatch), new PropertyMetadata(false));

        public bool IsServerHostFocused
        {
            get { return (bool)GetValue(IsServerHostFocusedProperty); }
            set { SetValue(IsServerHostFocusedProperty, value); }
        }

        #endregion IsServerHostFocused dependency property


        #region Port dependency property

        /// <summary>
        /// The default is 0, which fails the port range check. Because the callback does not fire
        /// when 0 is assigned again, a loaded port of 0 is only flagged by ValidateAll.
        /// </summary>
        public static readonly DependencyProperty PortProperty = DependencyProperty.Register(nameof(Port), typeof(int), typeof(ConnectionControlWatch), new PropertyMetadata(0, OnServerPortChanged));

        public int Port
        {
            get { return (int)GetValue(PortProperty); }
            set { SetValue(PortProperty, value); }
        }

        /// <summary>
        /// Same order as the host callback: the field check, then the duplicate check (Get includes
        /// the port, so a port change can create or remove a duplicate), then the error reset.
        /// </summary>
        private static void OnServerPortChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ConnectionControlWatch senderCtrl)
            {
                senderCtrl.ValidateServerPort();
                senderCtrl.ValidateConnection();
                senderCtrl.ResetExternalError();
            }
        }

        #endregion Port dependency property


        #region IsServerPortFocused dependency property

        public static readonly DependencyProperty IsServerPortFocusedProperty = DependencyProperty.Register(nameof(IsServerPortFocused), typeof(bool), typeof(ConnectionControlWatch), new PropertyMetadata(false));

        public bool IsServerPortFocused
        {
            get { return (bool)GetValue(IsServerPortFocusedProperty); }
            set { SetValue(IsServerPortFocusedProperty, value); }
        }

        #endregion IsServerPortFocused dependency property


        #region ServerCaption dependency property

        /// <summary>
        /// Serves as both the connection's display name and a required field. A valid value is
        /// copied straight into ConnObj.
        /// </summary>
        public static readonly DependencyProperty ServerCaptionProperty = DependencyProperty.Register(nameof(ServerCaption), typeof(string), typeof(ConnectionControlWatch), new PropertyMetadata(null, OnServerCaptionChanged));

        public string ServerCaption
        {
            get { return (string)GetValue(ServerCaptionProperty); }
            set { SetValue(ServerCaptionProperty, value); }
        }

        /// <summary>
        /// Only a non-blank caption is pushed into ConnObj, so a blank value never overwrites the
        /// stored name. ConnObj is dereferenced here without a null check, so it has to be assigned
        /// before a non-blank caption is set.
        /// </summary>
        private static void OnServerCaptionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ConnectionControlWatch senderCtrl)
            {
                if (senderCtrl.ValidateServerCaption())
				{
                    // Writes the same caption to the state name, the display name and the sorting
                    // key, so all three stay in step.
                    senderCtrl.ConnObj.State.Name = senderCtrl.ServerCaption;
                    senderCtrl.ConnObj.Name = senderCtrl.ServerCaption;
                    senderCtrl.ConnObj.NameForSorting = senderCtrl.ServerCaption;
				}
                senderCtrl.ResetExternalError();
            }
        }

		#endregion ServerCaption dependency property


		#region IsServerCaptionFocused dependency property

		public static readonly DependencyProperty IsServerCaptionFocusedProperty = DependencyProperty.Register(nameof(IsServerCaptionFocused), typeof(bool), typeof(ConnectionControlWatch), new PropertyMetadata(false));

        public bool IsServerCaptionFocused
        {
            get { return (bool)GetValue(IsServerCaptionFocusedProperty); }
            set { SetValue(IsServerCaptionFocusedProperty, value); }
        }

        #endregion IsServerCaptionFocused dependency property


        #region AuthenticationTypeList dependency property

        public static readonly DependencyProperty AuthenticationTypeListProperty = DependencyProperty.Register(nameof(AuthenticationTypeList), typeof(ObservableCollection<string>), typeof(ConnectionControlWatch), new PropertyMetadata());

        public ObservableCollection<string> AuthenticationTypeList
        {
            get { return (ObservableCollection<string>)GetValue(AuthenticationTypeListProperty); }
            set { SetValue(AuthenticationTypeListProperty, value); }
        }

        #endregion AuthenticationTypeList dependency property


        #region SelectedAuthenticationType dependency property

        /// <summary>
        /// Starts as the first entry of AuthenticationTypeList. Get does not include it, so it only
        /// affects the error reset.
        /// </summary>
        public static readonly DependencyProperty SelectedAuthenticationTypeProperty = DependencyProperty.Register(nameof(SelectedAuthenticationType), typeof(string), typeof(ConnectionControlWatch), new PropertyMetadata(null, OnSelectedAuthenticationTypeChanged));

        public string SelectedAuthenticationType
        {
            get { return (string)GetValue(SelectedAuthenticationTypeProperty); }
            set { SetValue(SelectedAuthenticationTypeProperty, value); }
        }

        /// <summary>
        /// A different authentication choice counts as an edit, so a previously shown external
        /// error is cleared if all fields are valid.
        /// </summary>
        private static void OnSelectedAuthenticationTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ConnectionControlWatch senderCtrl)
            {
                senderCtrl.ResetExternalError();
            }
        }

        #endregion SelectedAuthenticationType dependency property


        #region UserList dependency property

        public static readonly DependencyProperty UserListProperty = DependencyProperty.Register(nameof(UserList), typeof(ObservableCollection<string>), typeof(ConnectionControlWatch), new PropertyMetadata());

        public ObservableCollection<string> UserList
        {
            get { return (ObservableCollection<string>)GetValue(UserListProperty); }
            set { SetValue(UserListProperty, value); }
        }

        #endregion UserList dependency property


        #region SelectedUser dependency property

        /// <summary>
        /// The item picked in the user list. It feeds NewUser, which is the value that gets
        /// validated and returned by Get.
        /// </summary>
        public static readonly DependencyProperty SelectedUserProperty = DependencyProperty.Register(nameof(SelectedUser), typeof(string), typeof(ConnectionControlWatch), new PropertyMetadata(null, OnSelectedUserChanged));

        public string SelectedUser
        {
            get { return (string)GetValue(SelectedUserProperty); }
            set { SetValue(SelectedUserProperty, value); }
        }

        /// <summary>
        /// Copies the selection into NewUser. When the selection changes, the NewUser callback then
        /// validates the login and resets the error.
        /// </summary>
        private static void OnSelectedUserChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ConnectionControlWatch senderCtrl)
            {
                senderCtrl.NewUser = (string)e.NewValue;
            }
        }

        #endregion SelectedUser dependency property


        #region NewUser dependency property

        /// <summary>
        /// The login value itself, which can be typed in or come from SelectedUser. ValidateUser
        /// checks this property, not SelectedUser.
        /// </summary>
        public static readonly DependencyProperty NewUserProperty = DependencyProperty.Register(nameof(NewUser), typeof(string), typeof(ConnectionControlWatch), new PropertyMetadata(null, OnUserChanged));

        public string NewUser
        {
            get { return (string)GetValue(NewUserProperty); }
            set { SetValue(NewUserProperty, value); }
        }

        /// <summary>
        /// The login has no duplicate-check step, unlike host and port, because it is only checked
        /// for blank text here.
        /// </summary>
        private static void OnUserChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ConnectionControlWatch senderCtrl)
            {
                senderCtrl.ValidateUser();
                senderCtrl.ResetExternalError();
            }
        }

        #endregion NewUser dependency property


        #region IsUserFocused dependency property

        public static readonly DependencyProperty IsUserFocusedProperty = DependencyProperty.Register(nameof(IsUserFocused), typeof(bool), typeof(ConnectionControlWatch), new PropertyMetadata(false));

        public bool IsUserFocused
        {
            get { return (bool)GetValue(IsUserFocusedProperty); }
            set { SetValue(IsUserFocusedProperty, value); }
        }

        #endregion IsUserFocused dependency property


        #region Password dependency property

        //error: cannot make async binding of password
        //we got stack overflow so, we used this hack with PB

        private string Password
        {
            get => m_password;
            // Keeps the field and the template's password box in step. Before the template is
            // applied, only the field holds the value.
            set
            {
                m_password = value;

                if (m_pb != null)
                {
                    m_pb.Password = value;
                }
            }
        }

        /// <summary>
        /// The password box found under the name "pb" in the control template. It is null until
        /// OnApplyTemplate runs, or if the template has no such element.
        /// </summary>
        private NSPasswordBoxEdit m_pb;
        /// <summary>
        /// The last password assigned through Set. Typing in the box does not update this field,
        /// which is why Get reads the box when it exists.
        /// </summary>
        private string m_password;

        /// <summary>
        /// Can run more than once if the template is replaced, so the box lookup, the password push
        /// and the event wiring are all repeated here.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            m_pb = Template.FindName("pb", this) as NSPasswordBoxEdit;

            // Self-assignment runs the setter, which pushes a password stored by an earlier Set
            // into the newly found box.
            Password = Password;

            if (m_pb != null)
            {
                // Removing before adding keeps exactly one handler attached when the same box
                // instance is seen again on a repeated template application.
                m_pb.EditValueChanged -= pb_EditValueChanged;
                m_pb.EditValueChanged += pb_EditValueChanged;
            }
        }

        /// <summary>
        /// Typing a password counts as an edit. The password is not validated, so this only clears
        /// or refreshes the error display.
        /// </summary>
        private void pb_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            ResetExternalError();
        }

        #endregion Password dependency property


        #region LowerSection dependency property

        /// <summary>
        /// The default is Checkboxes, and the callback does not run for a default value. The
        /// visibility defaults (checkboxes visible, error hidden) therefore have to match it.
        /// </summary>
        public static readonly DependencyProperty LowerSectionProperty = DependencyProperty.Register(nameof(LowerSection), typeof(LowerSectionView), typeof(ConnectionControlWatch), new PropertyMetadata(LowerSectionView.Checkboxes, OnLowerSectionChanged));

        public LowerSectionView LowerSection
        {
            get { return (LowerSectionView)GetValue(LowerSectionProperty); }
            set { SetValue(LowerSectionProperty, value); }
        }

        /// <summary>
        /// Hides both areas first and then shows only the one chosen. Unset, or any other value,
        /// leaves both hidden. For example, Error gives CheckboxesVisibility Hidden and
        /// ErrorVisibility Visible.
        /// </summary>
        private static void OnLowerSectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ConnectionControlWatch senderCtrl)
            {
                senderCtrl.CheckboxesVisibility = Visibility.Hidden;
                senderCtrl.ErrorVisibility = Visibility.Hidden;

                switch ((LowerSectionView)e.NewValue)
                {
                    case LowerSectionView.Checkboxes:
                        senderCtrl.CheckboxesVisibility = Visibility.Visible;
                        break;
                    case LowerSectionView.Error:
                        senderCtrl.ErrorVisibility = Visibility.Visible;
                        break;
                    default: break;
                }
            }
        }

        #endregion LowerSection dependency property


        #region RememberPassword dependency property

        /// <summary>
        /// The metadata sets only a callback, so the default is false. Setting true from Set writes
        /// it into ConnObj.ConnectionInfo.
        /// </summary>
        public static readonly DependencyProperty RememberPasswordProperty = DependencyProperty.Register(nameof(RememberPassword), typeof(bool), typeof(ConnectionControlWatch), new PropertyMetadata(OnRememberPasswordChanged));

        public bool RememberPassword
        {
            get { return (bool)GetValue(RememberPasswordProperty); }
            set { SetValue(RememberPasswordProperty, value); }
        }

        /// <summary>
        /// Mirrors the flag into the edited server's ConnectionInfo, so ConnObj must already be
        /// assigned when the value changes.
        /// </summary>
        private static void OnRememberPasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ConnectionControlWatch senderCtrl)
            {
                senderCtrl.ConnObj.ConnectionInfo.RememberPassword = (bool)e.NewValue;
            }
        }

        #endregion RememberPassword dependency property


        #region ConnectOnStartup dependency property

        /// <summary>
        /// Same pattern as RememberPassword: the default is false, and a change is copied into
        /// ConnObj.ConnectionInfo.
        /// </summary>
        public static readonly DependencyProperty ConnectOnStartupProperty = DependencyProperty.Register(nameof(ConnectOnStartup), typeof(bool), typeof(ConnectionControlWatch), new PropertyMetadata(OnConnectOnStartupChanged));

        public bool ConnectOnStartup
        {
            get { return (bool)GetValue(ConnectOnStartupProperty); }
            set { SetValue(ConnectOnStartupProperty, value); }
        }

        private static void OnConnectOnStartupChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ConnectionControlWatch senderCtrl)
            {
                senderCtrl.ConnObj.ConnectionInfo.ConnectOnStartup = (bool)e.NewValue;
            }
        }

        #endregion ConnectOnStartup dependency property


        #region CheckboxesVisibility dependency property

        /// <summary>
        /// Set by OnLowerSectionChanged rather than directly. It uses Hidden, not Collapsed, so the
        /// area keeps its layout space when the error area is shown.
        /// </summary>
        public static readonly DependencyProperty CheckboxesVisibilityProperty = DependencyProperty.Register(nameof(CheckboxesVisibility), typeof(Visibility), typeof(ConnectionControlWatch), new PropertyMetadata(Visibility.Visible));

        public Visibility CheckboxesVisibility
        {
            get { return (Visibility)GetValue(CheckboxesVisibilityProperty); }
            set { SetValue(CheckboxesVisibilityProperty, value); }
        }

        #endregion CheckboxesVisibility dependency property


        #region ErrorVisibility dependency property

        public static readonly DependencyProperty ErrorVisibilityProperty = DependencyProperty.Register(nameof(ErrorVisibility), typeof(Visibility), typeof(ConnectionControlWatch), new PropertyMetadata(Visibility.Hidden));

        public Visibility ErrorVisibility
        {
            get { return (Visibility)GetValue(ErrorVisibilityProperty); }
            set { SetValue(ErrorVisibilityProperty, value); }
        }

        #endregion ErrorVisibility dependency property

        #region ErrorTextHeader dependency property

        /// <summary>
        /// Filled through a binding in SetExternalError, so the header text can follow the bound
        /// source, and cleared to null by ResetExternalError.
        /// </summary>
        public static readonly DependencyProperty ErrorTextHeaderProperty = DependencyProperty.Register(nameof(ErrorTextHeader), typeof(string), typeof(ConnectionControlWatch), new PropertyMetadata());

        public string ErrorTextHeader
        {
            get { return (string)GetValue(ErrorTextHeaderProperty); }
            set { SetValue(ErrorTextHeaderProperty, value); }
        }

        #endregion ErrorTextHeader dependency property


        #region ErrorTextBody dependency property

        /// <summary>
        /// The single switch for the lower area: any non-blank text shows the error area, and null,
        /// empty or whitespace shows the checkboxes.
        /// </summary>
        public static readonly DependencyProperty ErrorTextBodyProperty = DependencyProperty.Register(nameof(ErrorTextBody), typeof(string), typeof(ConnectionControlWatch), new PropertyMetadata(null, OnErrorTextChanged));

        public string ErrorTextBody
        {
            get { return (string)GetValue(ErrorTextBodyProperty); }
            set { SetValue(ErrorTextBodyProperty, value); }
        }

        private static void OnErrorTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ConnectionControlWatch senderCtrl)
            {
                // For example, "" or "  " selects Checkboxes, and any visible message selects
                // Error. This property then hides and shows the two areas.
                senderCtrl.LowerSection = string.IsNullOrWhiteSpace((string)e.NewValue) ? LowerSectionView.Checkboxes : LowerSectionView.Error;
            }
        }

        #endregion ErrorTextBody dependency property


        #region IsBusy dependency property

        /// <summary>
        /// Driven by the connect command: it turns true when the command starts and false when it
        /// ends, and Reset also forces it to false.
        /// </summary>
        public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register(nameof(IsBusy), typeof(bool), typeof(ConnectionControlWatch), new PropertyMetadata(false, OnIsBusyChanged));

        public bool IsBusy
        {
            get { return (bool)GetValue(IsBusyProperty); }
            set { SetValue(IsBusyProperty, value); }
        }

        private static void OnIsBusyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        #endregion IsBusy dependency property


        #region ConnectCmd dependency property

        /// <summary>
        /// The control listens to this command's start and end events to keep IsBusy in step with a
        /// running connect.
        /// </summary>
        public static readonly DependencyProperty ConnectCmdProperty = DependencyProperty.Register(nameof(ConnectCmd), typeof(AsyncCommand<object>), typeof(ConnectionControlWatch), new PropertyMetadata(null, OnConnectCmdChanged));

        public AsyncCommand<object> ConnectCmd
        {
            get { return (AsyncCommand<object>)GetValue(ConnectCmdProperty); }
            set { SetValue(ConnectCmdProperty, value); }
        }

        /// <summary>
        /// Unsubscribes from the old command before subscribing to the new one. Without that, a
        /// replaced command could still toggle IsBusy on this control, and the control would stay
        /// reachable from the old command.
        /// </summary>
        private static void OnConnectCmdChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ConnectionControlWatch senderCtrl)
            {
                if (e.OldValue is AsyncCommand<object> oldCmd)
                {
                    oldCmd.OnStart -= senderCtrl.OnConnectStart;
                    oldCmd.OnEnd -= senderCtrl.OnConnectEnd;
                }

                if (e.NewValue is AsyncCommand<object> newCmd)
                {
                    newCmd.OnStart += senderCtrl.OnConnectStart;
                    newCmd.OnEnd += senderCtrl.OnConnectEnd;
                }
            }
        }

        /// <summary>
        /// Handler for the command's start event, which marks the control as busy.
        /// </summary>
        private void OnConnectStart()
        {
            IsBusy = true;
        }

        /// <summary>
        /// Handler for the command's end event. The argument passed with the end event is ignored,
        /// so IsBusy clears however the command finished.
        /// </summary>
        private void OnConnectEnd(object x)
        {
            IsBusy = false;
        }

        #endregion ConnectCmd dependency property


        #region ConnectCmdParameter dependency property

        /// <summary>
        /// The parameter to pass when ConnectCmd runs. The control only stores it, so the template
        /// can bind it.
        /// </summary>
        public static readonly DependencyProperty ConnectCmdParameterProperty = DependencyProperty.Register(nameof(ConnectCmdParameter), typeof(object), typeof(ConnectionControlWatch), new PropertyMetadata(null));

        public object ConnectCmdParameter
        {
            get { return GetValue(ConnectCmdParameterProperty); }
            set { SetValue(ConnectCmdParameterProperty, value); }
        }

        #endregion ConnectCmdParameter dependency property


        #region ConnectCmdVisibility dependency property

        public static readonly DependencyProperty ConnectCmdVisibilityProperty = DependencyProperty.Register(nameof(ConnectCmdVisibility), typeof(Visibility), typeof(ConnectionControlWatch), new PropertyMetadata(Visibility.Visible));

        public Visibility ConnectCmdVisibility
        {
            get { return (Visibility)GetValue(ConnectCmdVisibilityProperty); }
            set { SetValue(ConnectCmdVisibilityProperty, value); }
        }

        #endregion ConnectCmdVisibility dependency property


        #region CancelConnectCmd dependency property

        /// <summary>
        /// Held for the template to bind. Unlike ConnectCmd, changing it is not observed, so it
        /// does not affect IsBusy.
        /// </summary>
        public static readonly DependencyProperty CancelConnectCmdProperty = DependencyProperty.Register(nameof(CancelConnectCmd), typeof(AsyncCommand<object>), typeof(ConnectionControlWatch), new PropertyMetadata(null));

        public AsyncCommand<object> CancelConnectCmd
        {
            get { return (AsyncCommand<object>)GetValue(CancelConnectCmdProperty); }
            set { SetValue(CancelConnectCmdProperty, value); }
        }

        #endregion CancelConnectCmd dependency property


        #region CancelConnectCmdVisibility dependency property

        public static readonly DependencyProperty CancelConnectCmdVisibilityProperty = DependencyProperty.Register(nameof(CancelConnectCmdVisibility), typeof(Visibility), typeof(ConnectionControlWatch), new PropertyMetadata(Visibility.Collapsed));

        public Visibility CancelConnectCmdVisibility
        {
            get { return (Visibility)GetValue(CancelConnectCmdVisibilityProperty); }
            set { SetValue(CancelConnectCmdVisibilityProperty, value); }
        }

        #endregion CancelConnectCmdVisibility dependency property


        #region SkipCmd dependency property

        /// <summary>
        /// A plain command slot. Its button is collapsed by default, per SkipCmdVisibility.
        /// </summary>
        public static readonly DependencyProperty SkipCmdProperty = DependencyProperty.Register(nameof(SkipCmd), typeof(ICommand), typeof(ConnectionControlWatch), new PropertyMetadata(null));

        public ICommand SkipCmd
        {
            get { return (ICommand)GetValue(SkipCmdProperty); }
            set { SetValue(SkipCmdProperty, value); }
        }

        #endregion SkipCmd dependency property


        #region SkipCmdVisibility dependency property

        public static readonly DependencyProperty SkipCmdVisibilityProperty = DependencyProperty.Register(nameof(SkipCmdVisibility), typeof(Visibility), typeof(ConnectionControlWatch), new PropertyMetadata(Visibility.Collapsed));

        public Visibility SkipCmdVisibility
        {
            get { return (Visibility)GetValue(SkipCmdVisibilityProperty); }
            set { SetValue(SkipCmdVisibilityProperty, value); }
        }

        #endregion SkipCmdVisibility dependency property


        #region CloseCmd dependency property

        public static readonly DependencyProperty CloseCmdProperty = DependencyProperty.Register(nameof(CloseCmd), typeof(ICommand), typeof(ConnectionControlWatch), new PropertyMetadata(null));

        public ICommand CloseCmd
        {
            get { return (ICommand)GetValue(CloseCmdProperty); }
            set { SetValue(CloseCmdProperty, value); }
        }

        #endregion CloseCmd dependency property


        #region CloseCmdVisibility dependency property

        public static readonly DependencyProperty CloseCmdVisibilityProperty = DependencyProperty.Register(nameof(CloseCmdVisibility), typeof(Visibility), typeof(ConnectionControlWatch), new PropertyMetadata(Visibility.Collapsed));

        public Visibility CloseCmdVisibility
        {
            get { return (Visibility)GetValue(CloseCmdVisibilityProperty); }
            set { SetValue(CloseCmdVisibilityProperty, value); }
        }

        #endregion CloseCmdVisibility dependency property


        #region ClearErrorCommand dependency property

        /// <summary>
        /// Created in the constructor. It runs ResetExternalError, so it only clears the error if
        /// every field is valid, and otherwise shows the first validation message.
        /// </summary>
        public static readonly DependencyProperty ClearErrorCommandProperty = DependencyProperty.Register(nameof(ClearErrorCommand), typeof(ICommand), typeof(ConnectionControlWatch), new PropertyMetadata());

        public ICommand ClearErrorCommand
        {
            get { return (ICommand)GetValue(ClearErrorCommandProperty); }
            set { SetValue(ClearErrorCommandProperty, value); }
        }

        #endregion ClearErrorCommand dependency property


        #region CopyErrorCmd dependency property

        /// <summary>
        /// Created in the constructor. It copies the current ErrorTextBody to the system clipboard.
        /// </summary>
        public static readonly DependencyProperty CopyErrorCmdProperty = DependencyProperty.Register(nameof(CopyErrorCmd), typeof(ICommand), typeof(ConnectionControlWatch), new PropertyMetadata());

        public ICommand CopyErrorCmd
        {
            get { return (ICommand)GetValue(CopyErrorCmdProperty); }
            set { SetValue(CopyErrorCmdProperty, value); }
        }

        #endregion CopyErrorCmd dependency property


        #region Members

        /// <summary>
        /// The server object this control edits. The caption, RememberPassword and ConnectOnStartup
        /// callbacks write into it, and duplicate checks skip it, with no check at all while it is
        /// null.
        /// </summary>
        public ServerObj ConnObj { get; set; }

        /// <summary>
        /// Creates per-instance collections and commands. Assigning through the properties also
        /// triggers SelectedAuthenticationType's callback here, before ConnObj exists.
        /// </summary>
        public ConnectionControlWatch()
        {
            ServerList = new ObservableCollection<string>();
            UserList = new ObservableCollection<string>();
            // A single fixed entry, which becomes the selected type on the next line.
            AuthenticationTypeList = new ObservableCollection<string> { "RalreNex Authentication" };
            SelectedAuthenticationType = AuthenticationTypeList.First();

            CopyErrorCmd = Common.WPF.Framework.Commands.CommandHelper.Instance.NewCmd(new Action<object>(_ =>
           {
               Clipboard.SetText(ErrorTextBody);
           }));

            ClearErrorCommand = Common.WPF.Framework.Commands.CommandHelper.Instance.NewCmd(new Action<object>(_ =>
           {
               ResetExternalError();
           }));
        }

        /// <summary>
        /// The order matters. The host and user are added to their lists before being selected, so
        /// the selectors contain them. Each assignment runs its callback, and ValidateAll at the
        /// end covers values that did not change. The caption and both checkbox values are written
        /// into ConnObj as they change.
        /// </summary>
        public void Set(ConnectionInfo connectionInfo)
        {
            // Adds the host to ServerList before it is set, so the selector shows it, and Contains
            // keeps repeated loads from adding duplicates.
            TryAddServer(connectionInfo.Params.HostName);
            NewServer = connectionInfo.Params.HostName;

            Port = connectionInfo.Params.Port;

            ServerCaption = connectionInfo.Name;

            TryAddUser(connectionInfo.Login);
            // Setting SelectedUser also sets NewUser through its callback, so the login is
            // validated without a separate assignment.
            SelectedUser = connectionInfo.Login;

            //see Password dependency property
            Password = connectionInfo.Password;

            RememberPassword = connectionInfo.RememberPassword;

            ConnectOnStartup = connectionInfo.ConnectOnStartup;

            // Runs every check even when a callback already ran, so a field left at its current
            // value, such as a port still 0, is flagged, and the first failing field is focused.
            ValidateAll();
        }

        /// <summary>
        /// Returns a new object on each call. The duplicate check calls it once per connection it
        /// compares, so it must stay free of side effects.
        /// </summary>
        public ConnectionInfo Get()
        {
            //see Password dependency property
            var pass = m_pb == null ? Password : m_pb.Password;

            // The authentication type is not part of the result; only these seven values are.
            return new ConnectionInfo(NewServer, Port, ServerCaption, NewUser, pass, RememberPassword, ConnectOnStartup);
        }

        /// <summary>
        /// Clears the busy flag and forgets all validation results, so IsValid reports true until a
        /// field is validated again. The error texts themselves are left as they are.
        /// </summary>
        public void Reset()
        {
            IsBusy = false;
            // With no entries, the indexer returns null for every field and IsValid finds nothing
            // to report.
            m_errors.Clear();
        }

        /// <summary>
        /// Adds only if the exact string is absent. The match is case-sensitive, so "Host" and
        /// "host" would both be listed.
        /// </summary>
        private void TryAddServer(string hostname)
        {
            if (!ServerList.Contains(hostname))
            {
                ServerList.Add(hostname);
            }
        }

        /// <summary>
        /// Same rule as TryAddServer, applied to the login list.
        /// </summary>
        private void TryAddUser(string user)
        {
            if (!UserList.Contains(user))
            {
                UserList.Add(user);
            }
        }

        #endregion Members


        #region IDataErrorInfo

        /// <summary>
        /// Maps a field name, or "ConnectDuplication", to a function producing its message. A null
        /// value means the field passed its last check, and a missing key means it was never
        /// checked.
        /// </summary>
        private readonly Dictionary<string, Func<string>> m_errors = new Dictionary<string, Func<string>>();

        /// <summary>
        /// Returns null for an unknown or valid field. Otherwise the message is built at read time,
        /// so it reflects the current resource text, for example a formatted port range.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (!m_errors.ContainsKey(columnName))
                {
                    return null;
                }

                return m_errors[columnName]?.Invoke();
            }
        }

        /// <summary>
        /// Has no setter and no initializer, so it always returns null, and whole-object errors
        /// come from the per-field indexer.
        /// </summary>
        public string Error { get; }

        /// <summary>
        /// Reading this property has an effect: on the first failing entry, it writes that message
        /// into the error header and body, which switches the lower area to the error view. It
        /// reports at most one error, whichever non-null entry the dictionary enumeration returns
        /// first.
        /// </summary>
        public bool IsValid
        {
            get
            {
                bool hasAnyError = false;
                foreach (var error in m_errors)
                {
                    if (error.Value != null)
                    {
                        // Builds the generic invalid-input header binding and uses the field's own
                        // message as the body.
                        SetExternalError(new Validation_InvalidInput().ProvideBinding(), error.Value());
                        hasAnyError = true;

                        break;
                    }
                }

                return !hasAnyError;
            }
        }

        /// <summary>
        /// Used by IsValid and by callers reporting a failure, such as a failed connect. A
        /// non-blank details value shows the error area through the ErrorTextBody callback.
        /// </summary>
        public void SetExternalError(BindingBase error, string details)
        {
            // Binds the header rather than copying its text, so it can update from its source
            // while the error is shown.
            SetBinding(ErrorTextHeaderProperty, error);
            ErrorTextBody = details;
        }

        /// <summary>
        /// Called after every edit. If any field is invalid, IsValid has already replaced the shown
        /// error with that field's message, so it returns early. Only when every field is valid are
        /// the texts cleared, which brings back the checkboxes.
        /// </summary>
        private void ResetExternalError()
        {
            if (!IsValid)
            {
                return;
            }

            // Clearing the body to null makes its callback select Checkboxes, which hides the
            // error area.
            ErrorTextHeader = null;
            ErrorTextBody = null;
        }

        #endregion IDataErrorInfo


        #region Validation

        /// <summary>
        /// Validates all fields.
        /// </summary>
        private void ValidateAll()
        {
            // Every check runs, and more than one focus flag can be set. The trailing semicolons
            // after the blocks are empty statements with no effect.
            if (!ValidateServerHost()) { IsServerHostFocused = true; };
            if (!ValidateServerPort()) { IsServerPortFocused = true; };
            // A duplicate is reported on the host field because the host is the usual way to tell
            // connections apart.
            if (!ValidateConnection()) { IsServerHostFocused = true; };
            if (!ValidateServerCaption()) { IsServerCaptionFocused = true; };
            if (!ValidateUser()) { IsUserFocused = true; };
        }

        /// <summary>
        /// Treats null, empty and whitespace-only hosts as errors, and stores a message factory for
        /// a bad host or null for a good one.
        /// </summary>
        private bool ValidateServerHost()
        {
            bool hasError = string.IsNullOrWhiteSpace(NewServer);
            if (hasError)
            {
                m_errors[nameof(NewServer)] = () => GALVETIX.Watch.UI.WPF.Properties.Resources.Instance.Validation_EmptyServerAddress;
            }
            else
            {
                m_errors[nameof(NewServer)] = null;
            }

            return !hasError;
        }

        private bool ValidateServerPort()
        {
            // Allows 1 through 65535 inclusive. For example, 0 and 65536 fail, while 1 and 65535
            // pass.
            bool hasError = Port < 1 || Port > ushort.MaxValue;
            if (hasError)
            {
                // The message is built when it is read, with the bounds 1 and 65535 filled into
                // the resource format.
                m_errors[nameof(Port)] = () => string.Format(GALVETIX.Watch.UI.WPF.Properties.Resources.Instance.Validation_InvalidServerPort, 1, ushort.MaxValue);
            }
            else
            {
                m_errors[nameof(Port)] = null;
            }

            return !hasError;
        }

        /// <summary>
        /// Same blank-text rule as the host. The caption callback only copies the caption into
        /// ConnObj when this returns true.
        /// </summary>
        private bool ValidateServerCaption()
        {
            bool hasError = string.IsNullOrWhiteSpace(ServerCaption);
            if (hasError)
            {
                m_errors[nameof(ServerCaption)] = () => GALVETIX.Watch.UI.WPF.Properties.Resources.Instance.Validation_EmptyServerName;
            }
            else
            {
                m_errors[nameof(ServerCaption)] = null;
            }

            return !hasError;
        }

        private bool ValidateUser()
        {
            bool hasError = string.IsNullOrWhiteSpace(NewUser);
            if (hasError)
            {
                m_errors[nameof(NewUser)] = () => GALVETIX.Watch.UI.WPF.Properties.Resources.Instance.Validation_EmptyLogin;
            }
            else
            {
                m_errors[nameof(NewUser)] = null;
            }

            return !hasError;
        }

        /// <summary>
        /// Stored under a key that matches no property, so no binding shows it next to a field. It
        /// only appears through IsValid's error display.
        /// </summary>
        private bool ValidateConnection()
        {
            bool hasError = IsExistConnectDuplication();
            if (hasError)
            {
                m_errors["ConnectDuplication"] = () => GALVETIX.Watch.UI.WPF.Properties.Resources.Instance.Validation_ServerConnectionDuplicate;
            }
            else
            {
                m_errors["ConnectDuplication"] = null;
            }

            return !hasError;
        }

        /// <summary>
        /// Compares the current input against every other connection in ConnObj.Network using
        /// ConnectionInfo.Comparer. The element is skipped by reference so the connection being
        /// edited is not counted as its own duplicate. Without a ConnObj there is nothing to
        /// compare against, so the result is false.
        /// </summary>
        private bool IsExistConnectDuplication()
        {
            if (ConnObj == null)
            {
                return false;
            }

            bool exist = false;
            foreach (var conn in ConnObj.Network.GetConnections())
            {
                // Get is called again on each pass, so the comparison always uses the current
                // field values and the current password box text.
                if (conn.Element != ConnObj && ConnectionInfo.Comparer.Equals(conn.Connection, Get()))
                {
                    exist = true;
                    break;
                }
            }

            return exist;
        }

        #endregion Validation



        /// <summary>
        /// Chooses what the lower area shows. Unset hides both the checkboxes and the error.
        /// </summary>
        public enum LowerSectionView
        {
            Unset,
            Checkboxes,
            Error,
        }
    }
}
