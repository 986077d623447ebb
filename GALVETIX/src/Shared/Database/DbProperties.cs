using System.Data.Common;
using System.Data.SqlClient;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Shared.Common;

namespace GALVETIX.Shared.Database
{
	/// <summary>
	/// Connection settings of a database server. The password is kept in plain text here; the
	/// crypter encrypts it where the settings are saved.
	/// </summary>
	public class DbProperties
	{
		public const int DefaultConnectionTimeoutSec = 15;

		public ICrypter Crypter { get; }
		public ServerType ServerType { get; }
		public string Server { get; set; } = string.Empty;
		public string Database { get; set; } = string.Empty;
		public string Username { get; set; } = string.Empty;
		public string Password { get; set; } = string.Empty;
		public LoginType LoginType { get; set; } = LoginType.Windows;
		public int ConnectionTimeout { get; set; } = DefaultConnectionTimeoutSec;
		public int DefaultConnectionTimeout => DefaultConnectionTimeoutSec;

		/// <summary>
		/// Settings of an MSSQL server with the given database name.
		/// </summary>
		public DbProperties(ICrypter crypter, string defaultDbName)
			: this(crypter, ServerType.MSSQL, defaultDbName)
		{
		}

		public DbProperties(ICrypter crypter, ServerType serverType)
			: this(crypter, serverType, null)
		{
		}

		public DbProperties(ICrypter crypter, ServerType serverType, string defaultDbName)
		{
			Crypter = crypter;
			ServerType = serverType;
			Database = defaultDbName ?? string.Empty;
		}

		/// <summary>
		/// Windows login uses the integrated security of the server's account; any other login
		/// passes the user name and password.
		/// </summary>
		public string ConnectionString
		{
			get
			{
				if (ServerType == ServerType.MSSQL)
				{
					var builder = new SqlConnectionStringBuilder
					{
						DataSource = Server ?? string.Empty,
						InitialCatalog = Database ?? string.Empty,
						ConnectTimeout = ConnectionTimeout,
						IntegratedSecurity = LoginType == LoginType.Windows
					};
					if (LoginType != LoginType.Windows)
					{
						builder.UserID = Username ?? string.Empty;
						builder.Password = Password ?? string.Empty;
					}
					return builder.ConnectionString;
				}

				var generic = new DbConnectionStringBuilder
				{
					["DataSource"] = Server ?? string.Empty,
					["Database"] = Database ?? string.Empty,
					["User"] = Username ?? string.Empty,
					["Password"] = Password ?? string.Empty,
					["Connection Timeout"] = ConnectionTimeout
				};
				return generic.ConnectionString;
			}
		}

		/// <summary>
		/// Writes the settings as children of rootNode; the password only in encrypted form, and
		/// not at all without a crypter.
		/// </summary>
		public void Save(XmlDocument config, XmlElement rootNode)
		{
			Xml_Helper.AddValue(rootNode, "Server", Server);
			Xml_Helper.AddValue(rootNode, "Database", Database);
			Xml_Helper.AddValue(rootNode, "Username", Username);
			Xml_Helper.AddValue(rootNode, "Password", Crypter?.Encrypt(Password ?? string.Empty));
			Xml_Helper.AddValue(rootNode, "LoginType", (int)LoginType);
			Xml_Helper.AddValue(rootNode, "ConnectionTimeout", ConnectionTimeout);
		}

		/// <summary>
		/// Reads what Save writes; a missing element keeps the current value.
		/// </summary>
		public void Load(XmlNode rootNode)
		{
			Server = Xml_Helper.GetValueStr(rootNode, "Server", Server);
			Database = Xml_Helper.GetValueStr(rootNode, "Database", Database);
			Username = Xml_Helper.GetValueStr(rootNode, "Username", Username);
			var password = Xml_Helper.GetValueStr(rootNode, "Password");
			if (password != null && Crypter != null)
				Password = Crypter.Decrypt(password);
			LoginType = (LoginType)Xml_Helper.GetSimpleValueInt(rootNode, "LoginType", (int)LoginType);
			ConnectionTimeout = Xml_Helper.GetSimpleValueInt(rootNode, "ConnectionTimeout", ConnectionTimeout);
		}
	}
}
