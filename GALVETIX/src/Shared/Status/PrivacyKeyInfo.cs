using GALVETIX.Shared.Element;

namespace GALVETIX.Shared.Status
{
	/// <summary>
	/// One enhanced privacy key: its id, cipher, name and key text.
	/// </summary>
	public class PrivacyKeyInfo
	{
		public PrivacyEnhancedAlgorithms AlgId { get; set; }
		public byte KeyId { get; set; }
		public string Name { get; set; } = string.Empty;
		public string Value { get; set; } = string.Empty;
	}
}
