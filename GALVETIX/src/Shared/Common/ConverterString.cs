using System.Text;

namespace GALVETIX.Shared.Common
{
	/// <summary>
	/// Text forms of binary data.
	/// </summary>
	public static class ConverterString
	{
		/// <summary>
		/// Two upper-case hex digits a byte, no separators: { 0x0A, 0xFF } gives "0AFF".
		/// </summary>
		public static string ArrayToHex(this byte[] data)
		{
			if (data == null)
				return string.Empty;
			var sb = new StringBuilder(data.Length * 2);
			foreach (var b in data)
				sb.Append(b.ToString("X2"));
			return sb.ToString();
		}
	}
}
