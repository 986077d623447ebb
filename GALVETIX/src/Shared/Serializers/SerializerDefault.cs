using System.IO;
using GALVETIX.Shared.Common;

namespace GALVETIX.Shared.Serializers
{
	/// <summary>
	/// Serializer of an object that writes and reads itself.
	/// </summary>
	public class SerializerDefault<T> : ISerializer<T> where T : ISerializableObject, new()
	{
		public void Serialize(BinaryWriter writer, T obj)
		{
			obj.Serialize(writer);
		}

		public T Deserialize(BinaryReader reader)
		{
			var obj = new T();
			obj.Deserialize(reader);
			return obj;
		}
	}
}
