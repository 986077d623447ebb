using System.Collections.Generic;
using System.IO;

namespace GALVETIX.Shared.Serializers
{
	/// <summary>
	/// Writes a dictionary as its count followed by each key and value, through the serializers
	/// of the key and the value type.
	/// </summary>
	public class SerializerDictionary<TDictionary, TKey, TValue> : ISerializer<TDictionary>
		where TDictionary : IDictionary<TKey, TValue>, new()
	{
		private readonly ISerializer<TKey> m_keySerializer;
		private readonly ISerializer<TValue> m_valueSerializer;

		public SerializerDictionary(ISerializer<TKey> keySerializer, ISerializer<TValue> valueSerializer)
		{
			m_keySerializer = keySerializer;
			m_valueSerializer = valueSerializer;
		}

		public void Serialize(BinaryWriter writer, TDictionary obj)
		{
			writer.Write(obj.Count);
			foreach (var pair in obj)
			{
				m_keySerializer.Serialize(writer, pair.Key);
				m_valueSerializer.Serialize(writer, pair.Value);
			}
		}

		public TDictionary Deserialize(BinaryReader reader)
		{
			var result = new TDictionary();
			var count = reader.ReadInt32();
			for (var i = 0; i < count; i++)
			{
				var key = m_keySerializer.Deserialize(reader);
				result[key] = m_valueSerializer.Deserialize(reader);
			}
			return result;
		}
	}
}
