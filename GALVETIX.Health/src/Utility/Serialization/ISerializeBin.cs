using System.IO;

namespace GALVETIX.Health.Utility.Serialization
{
    /// <summary>
    /// An object written to a binary stream and read back from it in the same order.
    /// </summary>
    public interface ISerializeBin
    {
        void Serialize(BinaryWriter w);
        void Deserialize(BinaryReader r);
    }
}
