/*
 * Packing and unpacking are inverses: unpacking gives back the same count and strings, except that
 * a null item comes back as an empty string.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace GALVETIX.Watch.Materials.Infrastructure.Mmf
{
	/// <summary>
	/// Packs a list of strings into one text and back: the strings (count, then each) are
	/// gzip-compressed and written as Base64.
	/// </summary>
	public static class StringPackHelper
	{
		public static string PackStr(string[] items)
		{
			using(var mem = new MemoryStream())
			{
				// leaveOpen keeps mem usable after the gzip stream is disposed. The inner block
				// must end before ToArray so that the gzip data is flushed and complete.
				using(var zip = new GZipStream(mem, CompressionMode.Compress, true))
				using(var writer = new BinaryWriter(zip, Encoding.UTF8))
				{
					writer.Write(items.Length);
					foreach(string item in items)
					{
						writer.Write(item ?? string.Empty);
					}
				}
				return Convert.ToBase64String(mem.ToArray());
			}
		}

		public static string[] UnpackStr(string packed)
		{
			using(var mem = new MemoryStream(Convert.FromBase64String(packed)))
			using(var zip = new GZipStream(mem, CompressionMode.Decompress))
			using(var reader = new BinaryReader(zip, Encoding.UTF8))
			{
				int count = reader.ReadInt32();
				// A negative count from damaged input is rejected before the array is allocated.
				if(count < 0)
				{
					throw new InvalidDataException("Negative item count: " + count);
				}
				var items = new string[count];
				for(int n = 0; n < count; n++)
				{
					items[n] = reader.ReadString();
				}
				return items;
			}
		}
	}
}
