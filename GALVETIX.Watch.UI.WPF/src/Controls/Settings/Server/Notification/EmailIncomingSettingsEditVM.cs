using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using DevExpress.Xpf.Bars;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Shared.Notifications.OAuth;
using GALVETIX.Shared.Pop3;
using GALVETIX.Shared.Smtp;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Config;
using JetBrains.Annotations;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Notification
{
	/// <summary>
	/// View model for the incoming mail settings: loads a ConfigEmailIncoming into editable
	/// properties, writes them back, and gates Apply and Reset on the changed flag.
	/// </summary>
	public class EmailIncomingSettingsEditVM: INotifyPropertyChanged
	{
		private bool m_hasChanged;



		/// <summary>
		/// Параметры модели почтового сервера входящих
		/// </summary>
		public ConfigEmailIncoming ConfigEmailIncoming { get; set; }

		#region OauthParams
		
		private bool m_showOauthSecret;
		/// <summary>
		/// Может ли пользователь выбрать провайдер <see cref="Pop3AuthType.OAuth">Oauth</see> в указанном способе аутентификации в элементе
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
		/// Может ли пользователь выбрать провайдер <see cref="Pop3AuthType.OAuth">Oauth</see> в указанном способе аутентификации в элементе
		/// </summary>
		public bool ShowOauthTenant {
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
		/// Может ли пользователь выбрать провайдер <see cref="Pop3AuthType.OAuth">OAuth</see> в указанном способе аутентификации в элементе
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
		/// Может ли пользователь выбрать провайдер <see cref="Pop3AuthType.LOGIN">LOGIN</see> в указанном способе аутентификации в элементе 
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

    
		private string m_imapServer;
		/// <summary>
		/// Параметры аутентификации: Server
		/// </summary>
		public string ImapServer
		{
			get => m_imapServer;
			set
			{
				if (value == m_imapServer)
					return;

				m_imapServer = value;
				OnPropertyChanged();
			}
		}

    
		private int m_imapPort;
		/// <summary>
		/// Параметры аутентификации: Port
		/// </summary>
		public int ImapPort
		{
			get => m_imapPort;
			set
			{
				if (value == m_imapPort)
					return;

				m_imapPort = value;
				OnPropertyChanged();
			}
		}

    
		private int m_checkTime;
		/// <summary>
		/// Параметры аутентификации: CheckTime
		/// </summary>
		public int CheckTime
		{
			get => m_checkTime;
			set
			{
				if (value == m_checkTime)
					return;

				m_checkTime = value;
				OnPropertyChanged();
			}
		}

       
		private bool m_useSSL;
		/// <summary>
		/// Параметры аутентификации: UseSSL
		/// </summary>
		public bool UseSSL
		{
			get => m_useSSL;
			set
			{
				if (value == m_useSSL)
					return;
				
				// Switching SSL overwrites the port with 993 when on and 143 when off; a custom
				// port must be entered afterwards.
				ImapPort = value ? 993 : 143;
				m_useSSL = value;
				OnPropertyChanged();
			}
		}

    
		private string m_imapProtocol;
		/// <summary>
		/// Параметры аутентификации: ImapProtocol
		/// </summary>
		public string ImapProtocol
		{
			get => m_imapProtocol;
			set
			{
				if (value == m_imapProtocol)
					return;

				m_imapProtocol = value;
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

    
		private bool m_enabledImap;
		/// <summary>
		/// Параметры аутентификации: Enabled
		/// </summary>
		public bool EnabledImap
		{
			get => m_enabledImap;
			set
			{
				if (value == m_enabledImap)
					return;

				m_enabledImap = value;
				OnPropertyChanged();
			}
		}

		#endregion

		#region AuthParams
		
		private ObservableCollection<Pop3AuthType> m_allowedAuthTypeList;
		private Pop3AuthType m_selectedAuthType;
		/// <summary>
		/// Коллекция видимых провайдеров POP3 аутентификации
		/// </summary>
		public ObservableCollection<Pop3AuthType> AllowedAuthTypeList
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
		/// Выбранный провайдер POP3 аутентификации
		/// </summary>
		public Pop3AuthType SelectedAuthType
		{
			get => m_selectedAuthType;
			set
			{
				// Flags are recomputed before the equality check, so setting the same type still
				// refreshes them.
				ShowOauthParams = value == Pop3AuthType.OAuth;
				// Every type but OAuth signs in with the login and password (IncomingEmailWrapper.Authenticate).
				ShowLoginParams = value != Pop3AuthType.OAuth;
				ShowOauthTenant = SelectedOauthProvider == OAuthProviders.Microsoft && value == Pop3AuthType.OAuth;
				ShowOauthSecret = SelectedOauthProvider == OAuthProviders.Google && value == Pop3AuthType.OAuth;

				if (value == m_selectedAuthType) 
					return;

				m_selectedAuthType = value;
				OnPropertyChanged();
			}
		}

		private string m_oauthEmail;
		/// <summary>
		/// Выбранный почтовый ящик для указанного провайдера <see cref="Pop3AuthType.OAuth">OAuth</see> (Email)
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
		
		private OAuthProviders m_selectedOauthProvider;
		/// <summary>
		/// Выбранный провайдер OAuth
		/// </summary>
		public OAuthProviders SelectedOauthProvider
		{
			get => m_selectedOauthProvider;
			set
			{
				// Flags follow the current SelectedAuthType even when the provider value is
				// unchanged.
				ShowOauthTenant = value == OAuthProviders.Microsoft && SelectedAuthType == Pop3AuthType.OAuth;
				ShowOauthSecret = value == OAuthProviders.Google && SelectedAuthType == Pop3AuthType.OAuth;

				if (value == m_selectedOauthProvider) 
					return;
				
				m_selectedOauthProvider = value;
				OnPropertyChanged();
			}
		}

		private ObservableCollection<OAuthProviders> m_oauthProvidersList;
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

		private bool m_showOauth;
		/// <summary>
		/// Проверяем, назначена ли итоговая модель как <see cref="Pop3AuthType.OAuth">OAuth</see>
		/// </summary>
		public bool ShowOauth
		{
			get => m_showOauth;
			set
			{
				if (value == m_showOauth) 
					return;

				m_showOauth = value; 
				OnPropertyChanged();
			}
		}
		
		#endregion 
		
		/// <summary>
		/// Инициализация
		/// </summary>
		public void Init(ConfigEmailIncoming configEmailIncoming)
		{
			ConfigEmailIncoming = configEmailIncoming;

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

			// Every notification, including ones raised during loading, marks the model as changed
			// until FromModelToUi or FromUiToModel resets the flag.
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
		public ICommand ResetCmd => m_resetCmd ?? (m_resetCmd = CommandHelper.Instance.NewCmd(ExecuteResetCmd, CanResetCmd));


		private void ExecuteResetCmd(object arg)
		{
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
			AllowedAuthTypeList = new ObservableCollection<Pop3AuthType>
			{
				Pop3AuthType.CRAM_MD5,
				Pop3AuthType.NTLM,
				Pop3AuthType.LOGIN,
				Pop3AuthType.OAuth
			};

			OauthProvidersList = new ObservableCollection<OAuthProviders>
			{
				OAuthProviders.Google,
				OAuthProviders.Microsoft
			};

			// The auth type is set before the provider, so the tenant and secret flags it computes
			// use the previous provider; SelectedOauthProvider below recomputes them with the
			// loaded one.
			SelectedAuthType = ConfigEmailIncoming.LogonType;
            Login = ConfigEmailIncoming.Login;
            Password = ConfigEmailIncoming.Password;
            EnabledImap = ConfigEmailIncoming.Enabled;
            ImapServer = ConfigEmailIncoming.Server;
            UseSSL = ConfigEmailIncoming.UseSSL;
            // Set after UseSSL so the stored port replaces the SSL default, even when it is zero.
            ImapPort = ConfigEmailIncoming.Port;
            CheckTime = ConfigEmailIncoming.CheckTime;
            SelectedOauthProvider = ConfigEmailIncoming.OAuthProvider;
            // OauthEmail and Login both load from the same stored login field.
            OauthEmail = ConfigEmailIncoming.Login;
            ClientId = ConfigEmailIncoming.OAuthClientId;
            SecretKey = ConfigEmailIncoming.OAuthSecretKey;

			// Cleared last because the assignments above raise notifications that set the flag.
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
            ConfigEmailIncoming.LogonType = SelectedAuthType;
            // Only one login is stored: OauthEmail for OAuth, otherwise Login. The type is
            // assigned on the line above so this check uses it.
            ConfigEmailIncoming.Login = ConfigEmailIncoming.LogonType == Pop3AuthType.OAuth ? OauthEmail : Login;
            ConfigEmailIncoming.Password = Password;
            ConfigEmailIncoming.Enabled = EnabledImap;
            ConfigEmailIncoming.Server = ImapServer;
            ConfigEmailIncoming.Port = ImapPort;
            ConfigEmailIncoming.UseSSL = UseSSL;
            ConfigEmailIncoming.CheckTime = CheckTime;
            ConfigEmailIncoming.OAuthProvider = SelectedOauthProvider;
            ConfigEmailIncoming.OAuthClientId = ClientId;
            ConfigEmailIncoming.OAuthSecretKey = SecretKey;

			// The caller chooses whether Apply and Reset stay enabled after saving; by default
			// they are disabled.
			m_hasChanged = hasChanged;
		}
		#endregion
		
	}
}
