using System.Collections.Generic;
using System.Linq;
using GALVETIX.Time;

namespace GALVETIX.License
{
  /// <summary>
  /// Checks features against a licence (the current one, see LicenseInfo.Load). No licence, or
  /// one past its end date, grants nothing. A licence that does not list a feature grants the
  /// feature's defaults; a listed feature holds while it is on and not past its own end date.
  /// </summary>
  public static class LicenseValidator
  {
    public static bool TestFeature(LicenseFeature feature)
    {
      return TestFeature(LicenseInfo.Current, feature);
    }

    public static bool TestFeature(LicenseInfo info, LicenseFeature feature)
    {
      if (info == null || feature == null || CalcExpiration(info) < DateTimeEx.Now)
        return false;
      FeatureParams granted;
      if (!info.Features.TryGetValue(feature.Name, out granted))
        return feature.DefaultValue;
      return granted.Value && !granted.IsExpired;
    }

    /// <summary>
    /// The count of a granted feature; 0 when it is not granted.
    /// </summary>
    public static int GetFeatureDataInteger(LicenseFeature feature)
    {
      LicenseInfo info = LicenseInfo.Current;
      if (!TestFeature(info, feature))
        return 0;
      FeatureParams granted;
      if (info.Features.TryGetValue(feature.Name, out granted))
        return granted.Count;
      return feature.DefaultData is int count ? count : 0;
    }

    /// <summary>
    /// The list of a granted feature; empty when it is not granted.
    /// </summary>
    public static IEnumerable<string> GetFeatureDataList(LicenseFeature feature)
    {
      LicenseInfo info = LicenseInfo.Current;
      if (!TestFeature(info, feature))
        return Enumerable.Empty<string>();
      FeatureParams granted;
      if (info.Features.TryGetValue(feature.Name, out granted))
        return granted.List.ToList();
      return (feature.DefaultData as IEnumerable<string>)?.ToList() ?? Enumerable.Empty<string>();
    }

    /// <summary>
    /// The day the licence ends: the earlier of its evaluation and expiration dates, or MaxValue
    /// when it has neither.
    /// </summary>
    public static DateTimeEx CalcExpiration(LicenseInfo info)
    {
      DateTimeEx result = DateTimeEx.MaxValue;
      if (info?.EvaluationDate != null && info.EvaluationDate.Value < result)
        result = info.EvaluationDate.Value;
      if (info?.ExpirationDate != null && info.ExpirationDate.Value < result)
        result = info.ExpirationDate.Value;
      return result;
    }
  }
}
