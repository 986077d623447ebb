namespace GALVETIX.Shared.Pop3
{
	/// <summary>
	/// How the client signs in to the incoming mail server.
	/// </summary>
	public enum Pop3AuthType
	{
		PassOnly = 0,
		LOGIN = 1,
		CRAM_MD5 = 2,
		NTLM = 3,
		OAuth = 4
	}
}
