using System.IO;

namespace GALVETIX.Shared.Common
{
  /// <summary>
  /// An object written to and read from a binary stream; Deserialize reads the fields in the
  /// order Serialize writes them.
  /// </summary>
  public interface ISerializableObject
  {
    void Serialize(BinaryWriter writer);

    void Deserialize(BinaryReader reader);
  }
}
