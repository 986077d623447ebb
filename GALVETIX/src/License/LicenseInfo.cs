using System;
using System.Collections.Generic;
using System.IO;
using GALVETIX.Time;

namespace GALVETIX.License
{
  /// <summary>
  /// A licence as the server reports it: owner, dates and granted features. Load makes one the
  /// licence that LicenseValidator checks.
  /// </summary>
  public class LicenseInfo
  {
    private static readonly object s_sync = new object();
    private static LicenseInfo s_current;

    public string OwnerName { get; set; }

    /// <summary>
    /// End of the evaluation period, when the licence is an evaluation.
    /// </summary>
    public DateTimeEx? EvaluationDate { get; set; }

    public DateTimeEx? ExpirationDate { get; set; }

    /// <summary>
    /// Releases after this date are not covered by the support of this licence.
    /// </summary>
    public DateTimeEx ReleaseMaxDate { get; set; } = DateTimeEx.MinValue;

    public Dictionary<string, FeatureParams> Features { get; private set; } = new Dictionary<string, FeatureParams>();

    /// <summary>
    /// Makes the licence the current one; null removes it, and nothing is granted.
    /// </summary>
    public static void Load(LicenseInfo info)
    {
      lock (s_sync)
        s_current = info;
    }

    internal static LicenseInfo Current
    {
      get
      {
        lock (s_sync)
          return s_current;
      }
    }

    public void Serialize(BinaryWriter writer)
    {
      writer.Write(OwnerName ?? string.Empty);
      WriteDate(writer, EvaluationDate);
      WriteDate(writer, ExpirationDate);
      ReleaseMaxDate.Serialize(writer);
      writer.Write(Features.Count);
      foreach (KeyValuePair<string, FeatureParams> feature in Features)
      {
        writer.Write(feature.Key);
        feature.Value.Serialize(writer);
      }
    }

    public void Deserialize(BinaryReader reader)
    {
      OwnerName = reader.ReadString();
      EvaluationDate = ReadDate(reader);
      ExpirationDate = ReadDate(reader);
      ReleaseMaxDate = DateTimeEx.Deserialize(reader);
      int count = reader.ReadInt32();
      if (count < 0)
        throw new InvalidDataException("Negative feature count: " + count);
      var features = new Dictionary<string, FeatureParams>(count);
      for (int i = 0; i < count; i++)
      {
        string name = reader.ReadString();
        var feature = new FeatureParams();
        feature.Deserialize(reader);
        features[name] = feature;
      }
      Features = features;
    }

    private static void WriteDate(BinaryWriter writer, DateTimeEx? date)
    {
      writer.Write(date.HasValue);
      if (date.HasValue)
        date.Value.Serialize(writer);
    }

    private static DateTimeEx? ReadDate(BinaryReader reader)
    {
      return reader.ReadBoolean() ? DateTimeEx.Deserialize(reader) : (DateTimeEx?)null;
    }
  }
}
