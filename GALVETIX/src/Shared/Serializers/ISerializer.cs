using System.IO;

namespace GALVETIX.Shared.Serializers
{
	/// <summary>
	/// Writes a value of T to a binary stream and reads it back.
	/// </summary>
	public interface ISerializer<T>
	{
		void Serialize(BinaryWriter writer, T obj);

		T Deserialize(BinaryReader reader);
	}
}
