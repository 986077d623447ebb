/*
 * Builds the licence's lines and renders them as plain text joined by CRLF or as RTF. The lines
 * are the owner and dates, which ViewFeaturesOnly leaves out, then one line per feature. In RTF
 * each feature line is coloured green when granted and red otherwise, then reset. A feature counts
 * as granted only when its own flag is on and its own end date has not passed; the licence's end
 * date plays no part here. Dates follow the culture that SetCulture sets, which all callers share.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using GALVETIX.Time;

namespace GALVETIX.License
{
  /// <summary>
  /// The licence as text: plain, or as RTF in which granted features are green and the others
  /// red. The RTF colour table holds the placeholders ThemeColorRed and ThemeColorGreen, which
  /// the caller replaces with GetColorCode of its theme colours.
  /// </summary>
  public static class LicenseViewer
  {
    public const string ThemeColorRed = "%ThemeColorRed%";
    public const string ThemeColorGreen = "%ThemeColorGreen%";

    private static CultureInfo s_culture = CultureInfo.CurrentCulture;

    /// <summary>
    /// Leaves out the owner and the dates, listing the features alone.
    /// </summary>
    public static bool ViewFeaturesOnly { get; set; }

    /// <summary>
    /// The culture the dates are written in.
    /// </summary>
    public static void SetCulture(CultureInfo culture)
    {
      s_culture = culture ?? CultureInfo.CurrentCulture;
    }

    /// <summary>
    /// An entry of the RTF colour table.
    /// </summary>
    public static string GetColorCode(byte r, byte g, byte b)
    {
      // The invariant culture keeps the numbers as plain digits, as RTF needs; 255, 0, 0 gives
      // \red255\green0\blue0;.
      return string.Format(CultureInfo.InvariantCulture, @"\red{0}\green{1}\blue{2};", r, g, b);
    }

    public static string GetWatchPlainTextFullDescription(LicenseInfo info)
    {
      if (info == null)
        return string.Empty;
      return string.Join("\r\n", GetLines(info).Select(x => x.Text));
    }

    public static string GetWatchFullDescription(LicenseInfo info)
    {
      if (info == null)
        return string.Empty;
      var rtf = new StringBuilder();
      // The ';' right after colortbl makes entry 0 the default colour, so red becomes \cf1 and
      // green \cf2. The caller must replace both placeholders before the text is shown.
      rtf.Append(@"{\rtf1\ansi{\colortbl ;").Append(ThemeColorRed).Append(ThemeColorGreen).Append("}");
      foreach (Line line in GetLines(info))
      {
        // Owner and date lines have no Granted value and keep the default colour.
        if (line.Granted.HasValue)
          rtf.Append(line.Granted.Value ? @"\cf2 " : @"\cf1 ");
        AppendRtfText(rtf, line.Text);
        if (line.Granted.HasValue)
          rtf.Append(@"\cf0");
        rtf.Append(@"\par ");
      }
      rtf.Append("}");
      return rtf.ToString();
    }

    private struct Line
    {
      public string Text;
      public bool? Granted;
    }

    private static IEnumerable<Line> GetLines(LicenseInfo info)
    {
      if (!ViewFeaturesOnly)
      {
        yield return new Line { Text = "Owner: " + info.OwnerName };
        if (info.EvaluationDate.HasValue)
          yield return new Line { Text = "Evaluation until: " + FormatDate(info.EvaluationDate.Value) };
        if (info.ExpirationDate.HasValue)
          yield return new Line { Text = "Expires: " + FormatDate(info.ExpirationDate.Value) };
        yield return new Line { Text = "Support until: " + FormatDate(info.ReleaseMaxDate) };
      }
      // Sorting by key gives a fixed order no matter how the dictionary holds its entries.
      foreach (KeyValuePair<string, FeatureParams> feature in info.Features.OrderBy(x => x.Key))
      {
        FeatureParams p = feature.Value;
        bool granted = p.Value && !p.IsExpired;
        var text = new StringBuilder(feature.Key).Append(": ").Append(granted ? "yes" : "no");
        // An Enumerator feature shows its number, which is kept in Count.
        if (p.DataType == FeatureDataTypes.Count || p.DataType == FeatureDataTypes.Enumerator)
          text.Append(" (").Append(p.Count.ToString(s_culture)).Append(")");
        else if (p.DataType == FeatureDataTypes.StringList)
          text.Append(" (").Append(string.Join(", ", p.List)).Append(")");
        if (p.ExpirationDate.HasValue)
          text.Append(", until ").Append(FormatDate(p.ExpirationDate.Value));
        yield return new Line { Text = text.ToString(), Granted = granted };
      }
    }

    private static string FormatDate(DateTimeEx date)
    {
      return date.LocalDateTime.ToString("d", s_culture);
    }

    private static void AppendRtfText(StringBuilder rtf, string text)
    {
      foreach (char c in text ?? string.Empty)
      {
        if (c == '\\' || c == '{' || c == '}')
          rtf.Append('\\').Append(c);
        else if (c > 127)
          rtf.Append(@"\u").Append((int)(short)c).Append('?');
        else
          rtf.Append(c);
      }
    }
  }
}
