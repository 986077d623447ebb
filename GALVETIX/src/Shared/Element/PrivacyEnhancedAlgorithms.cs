namespace GALVETIX.Shared.Element
{
	/// <summary>
	/// Cipher of an enhanced privacy key (stored as its byte value).
	/// </summary>
	public enum PrivacyEnhancedAlgorithms : byte
	{
		None = 0,
		Kasumi = 1,
		Snow3G = 2,
		AES = 3
	}
}
