/*
 * View model for editing the outgoing SMTP mail settings held in a ConfigEmail. Init stores the
 * config and calls FromModelToUi, which fills the option lists and copies config values into
 * bindable properties. Each setter that changes a value raises PropertyChanged and sets
 * m_hasChanged, and that flag enables both ApplyCmd and ResetCmd. Authentication is chosen on two
 * levels: SelectedAuthenticationMode picks Auto, NTLM, Login or Plain, where Plain carries the
 * OAuth fields, and in Login mode SelectedAuthType picks the concrete method. ApplyCmd only raises
 * the Apply event; FromUiToModel is the separate step that writes the properties back into
 * ConfigEmail.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using DevExpress.Xpf.Bars;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Shared.Notifications.OAuth;
using GALVETIX.Shared.Smtp;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Config;
using JetBrains.Annotations;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Notification
{
	public class EmailSettingsEditVM : INotifyPropertyChanged
	{
		/// <summary>
		/// Set to true by every OnPropertyChanged call and cleared at the end of FromModelToUi.
		/// FromUiToModel sets it to its argument. Both command CanExecute checks return it.
		/// </summary>
		private bool m_hasChanged;


		
		/// <summary>
		/// Параметры модели почтового сервера
		/// </summary>
		public ConfigEmail ConfigEmail { get; set; }

		#region CheckBoxParams

		private bool m_showOauthSecret;
		/// <summary>
		/// Может ли пользователь выбрать провайдер <see cref="SmtpAuthType.Plain">Oauth</see> в указанном способе аутентификации в элементе
		/// </summary>
		public bool ShowOauthSecret
		{
			get => m_showOauthSecret;
			set
			{
				if (value == m_showOauthSecret) 
					return;

				m_showOauthSecret = value; 
				OnPropertyChanged();
			}
		}

		private bool m_showOauthTenant;
		/// <summary>
		/// Может ли пользователь выбрать провайдер <see cref="SmtpAuthType.Plain">Oauth</see> в указанном способе аутентификации в элементе
		/// </summary>
		public bool ShowOauthTenant
		{
			get => m_showOauthTenant;
			set
			{
				if (value == m_showOauthTenant) 
					return;

				m_showOauthTenant = value; 
				OnPropertyChanged();
			}
		}

		private bool m_showOauthParams;
		/// <summary>
		/// Before Init the mode is already Login. As a result, loading a Login-type config
		/// reassigns the same value, and the mode setter returns early without raising
		/// PropertyChanged.
		/// </summary>
		private SmtpAuthType m_selectedAuthenticationMode = SmtpAuthType.Login;
		/// <summary>
		/// Может ли пользователь выбрать провайдер <see cref="SmtpAuthType.Plain">Plain</see> в указанном способе аутентификации в элементе
		/// </summary>
		public bool ShowOauthParams
		{
			get => m_showOauthParams;
			set
			{
				if (value == m_showOauthParams) 
					return;

				m_showOauthParams = value; 
				OnPropertyChanged();
			}
		}

		private bool m_showLoginParams;
		/// <summary>
		/// Может ли пользователь выбрать провайдер <see cref="SmtpAuthType.Login">Login</see> в указанном способе аутентификации в элементе 
		/// </summary>
		public bool ShowLoginParams
		{
			get => m_showLoginParams;
			set
			{
				if (value == m_showLoginParams) 
					return;

				m_showLoginParams = value; 
				OnPropertyChanged();
			}
		}

		#endregion

		#region OauthParams

		private string m_login;
		/// <summary>
		/// Параметры аутентификации: Email
		/// </summary>
		public string Login
		{
			get => m_login;
			set
			{
				if (value == m_login) 
					return;

				m_login = value; 
				OnPropertyChanged();
			}
		}

		private string m_password;
		/// <summary>
		/// Параметры аутентификации: Password
		/// </summary>
		public string Password
		{
			get => m_password;
			set
			{
				if (value == m_password) 
					return;

				m_password = value; 
				OnPropertyChanged();
			}
		}

		private string m_smtpServer;
		/// <summary>
		/// Параметры аутентификации: SMTP server
		/// </summary>
		public string SmtpServer
		{
			get => m_smtpServer;
			set
			{
				if (value == m_smtpServer) 
					return;
				
				m_smtpServer = value; 
				OnPropertyChanged();
			}
		}

		private int m_smtpPort;
		/// <summary>
		/// Параметры аутентификации: SMTP port
		/// </summary>
		public int SmtpPort
		{
			get => m_smtpPort;
			set
			{
				if (value == m_smtpPort) 
					return;

				m_smtpPort = value; 
				OnPropertyChanged();
			}
		}

		private string m_sender;
		/// <summary>
		/// Параметры аутентификации: Sender
		/// </summary>
		public string Sender
		{
			get => m_sender;
			set
			{
				if (value == m_sender) 
					return;
				
				m_sender = value; 
				OnPropertyChanged();
			}
		}

		private SmtpEncrypt m_selectedSmtpEncrypt;
		/// <summary>
		/// Выбранный тип шифрования
		/// </summary>
		public SmtpEncrypt SelectedSmtpEncrypt
		{
			get => m_selectedSmtpEncrypt;
			set
			{
				if (value == m_selectedSmtpEncrypt)
					return;

				// Changing the encryption overwrites the port with that mode's default: None gives
				// 25, STARTTLS gives 587 and TLS gives 465. Any other value leaves the port
				// unchanged. The port is assigned before the field, so SmtpPort's notification
				// fires first.
				switch (value)
				{
					case SmtpEncrypt.None:
						SmtpPort = 25;
						break;
					case SmtpEncrypt.STARTTLS:
						SmtpPort = 587;
						break;
					case SmtpEncrypt.TLS:
						SmtpPort = 465;
						break;
				}

				m_selectedSmtpEncrypt = value;
				OnPropertyChanged();
			}
		}

		private bool m_enabledSmtp;
		/// <summary>
		/// Параметры аутентификации: SMPT варианты валидации (вкл./выкл.)
		/// </summary>
		public bool EnabledSmtp
		{
			get => m_enabledSmtp;
			set
			{
				if (value == m_enabledSmtp) 
					return;

				m_enabledSmtp = value; 
				OnPropertyChanged();
			}
		}

		#endregion
		

		#region AuthenticationShorcutButts

		private ObservableCollection<SmtpAuthType> m_authenticationModeList;
		/// <summary>
		/// Коллекция видимых провайдеров аутентификации
		/// </summary>
		public ObservableCollection<SmtpAuthType> AuthenticationModeList
		{
			get => m_authenticationModeList;
			set
			{
				if (Equals(value, m_authenticationModeList)) 
					return;

				m_authenticationModeList = value; 
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Выбранный провайдер аутентификации
		/// </summary>
		public SmtpAuthType SelectedAuthenticationMode
		{
			get => m_selectedAuthenticationMode;
			set
			{
				// The visibility flags are recomputed before the equality check, so reassigning
				// the current mode still refreshes them. This matters for the default Login during
				// load. The tenant field shows only for Microsoft with Plain, and the secret field
				// only for Google with Plain.
				ShowOauthParams = value == SmtpAuthType.Plain;
				ShowLoginParams = value == SmtpAuthType.Login;
				ShowOauthTenant = SelectedOauthProvider == OAuthProviders.Microsoft && value == SmtpAuthType.Plain;
				ShowOauthSecret = SelectedOauthProvider == OAuthProviders.Google && value == SmtpAuthType.Plain;

				if (value == m_selectedAuthenticationMode) 
					return;

				m_selectedAuthenticationMode = value;
				// Switching to Plain with no provider falls back to Google. The field is stored on
				// the line above first, so the provider setter sees Plain as the current mode and
				// turns on ShowOauthSecret.
				if (value == SmtpAuthType.Plain && SelectedOauthProvider == OAuthProviders.Undefined)
				{
					SelectedOauthProvider = OAuthProviders.Google;
				}
				OnPropertyChanged();
			}
		}

		private ObservableCollection<OAuthProviders> m_oauthProvidersList;
		/// <summary>
		/// Defaults to Google, so before Init the Plain mode already has a provider.
		/// </summary>
		private OAuthProviders m_selectedOauthProvider = OAuthProviders.Google;
		/// <summary>
		/// Коллекция видимых провайдеров OAuth
		/// </summary>
		public ObservableCollection<OAuthProviders> OauthProvidersList
		{
			get => m_oauthProvidersList;
			set
			{
				if (Equals(value, m_oauthProvidersList)) 
					return;

				m_oauthProvidersList = value; 
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Выбранный провайдер OAuth
		/// </summary>
		public OAuthProviders SelectedOauthProvider
		{
			get => m_selectedOauthProvider;
			set
			{
				// Mirrors the flag logic in SelectedAuthenticationMode, so the two stay consistent
				// whichever of them changes last.
				ShowOauthTenant = value == OAuthProviders.Microsoft && SelectedAuthenticationMode == SmtpAuthType.Plain;
				ShowOauthSecret = value == OAuthProviders.Google && SelectedAuthenticationMode == SmtpAuthType.Plain;

				if (value == m_selectedOauthProvider) 
					return;
				
				m_selectedOauthProvider = value;
				OnPropertyChanged();
			}
		}

		private ObservableCollection<SmtpAuthType> m_allowedAuthTypeList;
		/// <summary>
		/// Only meaningful in Login mode. FromUiToModel stores this value as the logon type when
		/// the mode is anything other than Auto, NTLM or Plain.
		/// </summary>
		private SmtpAuthType m_selectedAuthType = SmtpAuthType.Login;
		/// <summary>
		/// Коллекция видимых провайдеров SMPT варианты валидации
		/// </summary>
		public ObservableCollection<SmtpAuthType> AllowedAuthTypeList
		{
			get => m_allowedAuthTypeList;
			set
			{
				if (Equals(value, m_allowedAuthTypeList)) 
					return;

				m_allowedAuthTypeList = value; 
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Выбранный провайдер SMPT варианты валидации
		/// </summary>
		public SmtpAuthType SelectedAuthType
		{
			get => m_selectedAuthType;
			set
			{
				if (value == m_selectedAuthType) 
					return;
				
				m_selectedAuthType = value; 
				OnPropertyChanged();
			}
		}

		#endregion

		#region OAuth

		private string m_oauthEmail;
		/// <summary>
		/// Выбранный почтовый ящик для указанного провайдера <see cref="SmtpAuthType.Plain">OAuth</see> (Email)
		/// </summary>
		public string OauthEmail
		{
			get => m_oauthEmail;
			set
			{
				if (value == m_oauthEmail) 
					return;

				m_oauthEmail = value; 
				OnPropertyChanged();
			}
		}

		private string m_clientId;
		/// <summary>
		/// Идентификатор клиента
		/// </summary>
		public string ClientId
		{
			get => m_clientId;
			set
			{
				if (value == m_clientId) 
					return;

				m_clientId = value; 
				OnPropertyChanged();
			}
		}

		private string m_secretKey;
		/// <summary>
		/// Секретный ключ клиента
		/// </summary>
		public string SecretKey
		{
			get => m_secretKey;
			set
			{
				if (value == m_secretKey) 
					return;

				m_secretKey = value; 
				OnPropertyChanged();
			}
		}

		#endregion

		/// <summary>
		/// Инициализация
		/// </summary>
		public void Init(ConfigEmail configEmail)
		{
			ConfigEmail = configEmail;

			FromModelToUi();
		}

		#region INotifyPropertyChanged

		/// <summary>
		/// See <see cref="INotifyPropertyChanged.PropertyChanged"/>.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		///     Метод уведомления об изменении свойства
		/// </summary>
		[NotifyPropertyChangedInvocator]
		private void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

			m_hasChanged = true;
		}

		#endregion

		#region Commands

		/// <summary>
		///     Событие для нажатия кнопки Применить
		/// </summary>
		public event EventHandler Apply
		{
			add => m_applyButtonEventHandler += value;
			remove => m_applyButtonEventHandler -= value;
		}

		/// <summary>
		///     Обработчик нажатия кнопки Применить
		/// </summary>
		protected void OnApplyButtonClick()
		{
			// Copying the delegate to a local first means a handler removed on another thread
			// between the null check and the call does not cause a null invocation.
			EventHandler handler = m_applyButtonEventHandler;
			handler?.Invoke(this, EventArgs.Empty);
		}

		private EventHandler m_applyButtonEventHandler;

		private ICommand m_applyCmd;

		/// <summary>
		/// Применить
		/// </summary>
		public ICommand ApplyCmd => m_applyCmd ??= CommandHelper.Instance.NewCmd(ExecuteApplyCmd, CanApplyCmd);
		

		private void ExecuteApplyCmd(object arg)
		{
			OnApplyButtonClick();
		}

		private bool CanApplyCmd(object arg)
		{
			return m_hasChanged;
		}

		private ICommand m_resetCmd;

		/// <summary>
		/// Сбросить
		/// </summary>
		public ICommand ResetCmd => m_resetCmd ??= CommandHelper.Instance.NewCmd(ExecuteResetCmd, CanResetCmd);


		private void ExecuteResetCmd(object arg)
		{
			// Reset reloads every property from ConfigEmail, discarding unsaved edits and clearing
			// m_hasChanged.
			FromModelToUi();
		}

		private bool CanResetCmd(object arg)
		{
			return m_hasChanged;
		}

		#endregion

		#region FromModelToUi
		/// <summary>
		/// Загрузить настройки из модели в UI
		/// </summary>
		public void FromModelToUi()
		{
			// A new collection is created on each load. The reference comparison in the list
			// setters therefore never matches, and every reload raises PropertyChanged for the
			// lists.
			AuthenticationModeList = new ObservableCollection<SmtpAuthType>
			{
				SmtpAuthType.Auto,
				SmtpAuthType.NTLM,
				SmtpAuthType.Login,
				SmtpAuthType.Plain,
			};
			// These are the sub-types offered in Login mode. They match the cases in the switch
			// below that map to SelectedAuthenticationMode = Login.
			AllowedAuthTypeList = new ObservableCollection<SmtpAuthType>
			{
				SmtpAuthType.TLS,
				SmtpAuthType.Login,
				SmtpAuthType.CramMd5,
				SmtpAuthType.Certificate,
				SmtpAuthType.NTLMOrLogin
			};
			OauthProvidersList = new ObservableCollection<OAuthProviders>
			{
				OAuthProviders.Google,
				OAuthProviders.Microsoft
			};
			// Заполняем список UI значениями из конфига
			Login = ConfigEmail.SmtpLogin;
			Password = ConfigEmail.SmtpPassword;
			EnabledSmtp = ConfigEmail.Enabled;
			Sender = ConfigEmail.Sender;
			SmtpServer = ConfigEmail.SmtpServer;
			OauthEmail = ConfigEmail.SmtpLogin;
			ClientId = ConfigEmail.OAuthClientId;
			SecretKey = ConfigEmail.OAuthSecretKey;
			// The provider is loaded before the authentication mode so that the mode setter
			// computes ShowOauthTenant and ShowOauthSecret from the stored provider.
			SelectedOauthProvider = ConfigEmail.OAuthProvider;
			// Seeds the backing field with a value different from the stored one, so the setter on
			// the next line never hits its early return. It always assigns the default port and
			// notifies. For example, stored STARTTLS seeds None, then the setter runs and sets the
			// port to 587.
			m_selectedSmtpEncrypt = ConfigEmail.SmtpEcrypt == SmtpEncrypt.None ? SmtpEncrypt.TLS : SmtpEncrypt.None;
			SelectedSmtpEncrypt = ConfigEmail.SmtpEcrypt;
			// A stored port replaces the encryption default only when it is positive. A stored 0
			// with TLS keeps 465.
			if (ConfigEmail.SmtpPort > 0)
			{
				SmtpPort = ConfigEmail.SmtpPort;
			}

			// Auto, NTLM and Plain are top-level modes of their own. Login, CramMd5, Certificate,
			// TLS and NTLMOrLogin select mode Login plus the matching sub-type. An unlisted value
			// leaves both selectors as they were, and SelectedAuthType is not reset for Auto, NTLM
			// or Plain.
			switch (ConfigEmail.SmtpLogonType)
			{
				case SmtpAuthType.Auto:
					SelectedAuthenticationMode = SmtpAuthType.Auto;
					break;
				case SmtpAuthType.NTLM:
					SelectedAuthenticationMode = SmtpAuthType.NTLM;
					break;
				case SmtpAuthType.Login:
					SelectedAuthenticationMode = SmtpAuthType.Login;
					SelectedAuthType = SmtpAuthType.Login;
					break;
				case SmtpAuthType.CramMd5:
					SelectedAuthenticationMode = SmtpAuthType.Login;
					SelectedAuthType = SmtpAuthType.CramMd5;
					break;
				case SmtpAuthType.Certificate:
					SelectedAuthenticationMode = SmtpAuthType.Login;
					SelectedAuthType = SmtpAuthType.Certificate;
					break;
				case SmtpAuthType.TLS:
					SelectedAuthenticationMode = SmtpAuthType.Login;
					SelectedAuthType = SmtpAuthType.TLS;
					break;
				case SmtpAuthType.NTLMOrLogin:
					SelectedAuthenticationMode = SmtpAuthType.Login;
					SelectedAuthType = SmtpAuthType.NTLMOrLogin;
					break;
				case SmtpAuthType.Plain:
					SelectedAuthenticationMode = SmtpAuthType.Plain;
					break;
			}

			// Cleared last because every assignment above went through OnPropertyChanged and set
			// the flag.
			m_hasChanged = false;
		}
		#endregion

		#region FromUiToModel
		/// <summary>
		/// Сохранить настройки из UI в модель
		/// </summary>
		/// <param name="hasChanged">Флаг изменений</param>
		public void FromUiToModel(bool hasChanged = false)
		{

			// Clears the OAuth fields and sets TLS as a provisional logon type before copying. As
			// a result, client id, secret key and provider are only kept when the mode is Plain.
			// SmtpLogin is reassigned on the following lines anyway.
			ConfigEmail.SmtpLogin = null;
			ConfigEmail.OAuthClientId = null;
			ConfigEmail.OAuthSecretKey = null;
			ConfigEmail.OAuthProvider = OAuthProviders.Undefined;
			ConfigEmail.SmtpLogonType = SmtpAuthType.TLS;

			ConfigEmail.SmtpLogin = Login;
            ConfigEmail.SmtpPassword = Password;
            ConfigEmail.Enabled = EnabledSmtp;
            ConfigEmail.Sender = Sender;
            ConfigEmail.SmtpServer = SmtpServer;
            ConfigEmail.SmtpEcrypt = SelectedSmtpEncrypt;
            ConfigEmail.SmtpPort = SmtpPort;
            if (SelectedAuthenticationMode == SmtpAuthType.Auto)
            {
                ConfigEmail.SmtpLogonType = SmtpAuthType.Auto;
            }
            else if (SelectedAuthenticationMode == SmtpAuthType.NTLM)
            {
	            ConfigEmail.SmtpLogonType = SmtpAuthType.NTLM;
            }
            else if (SelectedAuthenticationMode == SmtpAuthType.Plain)
            {
	            // In Plain mode the OAuth mailbox replaces the login written above, so
	            // ConfigEmail.SmtpLogin holds OauthEmail, not Login.
	            ConfigEmail.SmtpLogin = OauthEmail;
	            ConfigEmail.OAuthClientId = ClientId;
	            ConfigEmail.OAuthSecretKey = SecretKey;
	            ConfigEmail.OAuthProvider = SelectedOauthProvider;
	            ConfigEmail.SmtpLogonType = SmtpAuthType.Plain;
			}
			else
            {
                // Reached for Login mode and for any mode value not named above, storing the
                // sub-type chosen in SelectedAuthType.
                ConfigEmail.SmtpLogonType = SelectedAuthType;
            }
            
			// The default of false disables Apply and Reset after a save until the next edit.
			m_hasChanged = hasChanged;
		}
		#endregion
	}
}
