using System.Collections.Generic;
using System.IO;
using GALVETIX.Time;

namespace GALVETIX.License
{
  /// <summary>
  /// A feature as one licence grants it: on or off, an optional end date and its data (a count,
  /// a list of strings or an enumerator number).
  /// </summary>
  public class FeatureParams
  {
    public bool Value { get; set; }

    public DateTimeEx? ExpirationDate { get; set; }

    public FeatureDataTypes DataType { get; set; }

    public int Count { get; set; }

    public List<string> List { get; set; } = new List<string>();

    public bool IsExpired => ExpirationDate.HasValue && ExpirationDate.Value < DateTimeEx.Now;

    internal void Serialize(BinaryWriter writer)
    {
      writer.Write(Value);
      writer.Write(ExpirationDate.HasValue);
      if (ExpirationDate.HasValue)
        ExpirationDate.Value.Serialize(writer);
      writer.Write((int)DataType);
      writer.Write(Count);
      writer.Write(List.Count);
      foreach (string item in List)
        writer.Write(item);
    }

    internal void Deserialize(BinaryReader reader)
    {
      Value = reader.ReadBoolean();
      ExpirationDate = reader.ReadBoolean() ? DateTimeEx.Deserialize(reader) : (DateTimeEx?)null;
      DataType = (FeatureDataTypes)reader.ReadInt32();
      Count = reader.ReadInt32();
      int n = reader.ReadInt32();
      if (n < 0)
        throw new InvalidDataException("Negative list length: " + n);
      List = new List<string>(n);
      for (int i = 0; i < n; i++)
        List.Add(reader.ReadString());
    }
  }
}
