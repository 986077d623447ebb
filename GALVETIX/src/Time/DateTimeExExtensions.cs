using System.IO;

namespace GALVETIX.Time
{
  /// <summary>
  /// DateTimeEx on binary streams, in the form of DateTimeEx.Serialize.
  /// </summary>
  public static class DateTimeExExtensions
  {
    public static void Write(this BinaryWriter writer, DateTimeEx value)
    {
      value.Serialize(writer);
    }

    public static DateTimeEx ReadDateTimeEx(this BinaryReader reader, bool check = true)
    {
      return DateTimeEx.Deserialize(reader, check);
    }
  }
}
