namespace GALVETIX.Shared.Smtp
{
	/// <summary>
	/// How the client signs in to the outgoing mail (SMTP) server.
	/// </summary>
	public enum SmtpAuthType
	{
		Auto = 0,
		Plain = 1,
		Login = 2,
		CramMd5 = 3,
		NTLM = 4,
		NTLMOrLogin = 5,
		TLS = 6,
		Certificate = 7
	}
}
