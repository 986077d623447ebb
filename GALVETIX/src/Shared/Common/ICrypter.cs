using System;

namespace GALVETIX.Shared.Common
{
	/// <summary>
	/// Encrypts and decrypts strings and packet data. The id names the client whose key is used,
	/// where a crypter keeps a key per client.
	/// </summary>
	public interface ICrypter
	{
		String Encrypt(string value, int? id = null);
		String Decrypt(string value, int? id = null);
		byte[] Encrypt(byte[] data, int? id = null);
		byte[] Decrypt(byte[] data, int? id = null);
		byte[] AddClient(int clientId);
		byte[] AddServer(byte[] data);
		void SetClientsKey(int clientId, byte[] data);
	}
}
