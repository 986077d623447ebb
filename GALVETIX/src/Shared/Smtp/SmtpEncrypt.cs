namespace GALVETIX.Shared.Smtp
{
	/// <summary>
	/// Encryption of the connection to the SMTP server.
	/// </summary>
	public enum SmtpEncrypt
	{
		None = 0,
		STARTTLS = 1,
		TLS = 2
	}
}
