using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;

namespace GALVETIX.Localization
{
  /// <summary>
  /// The strings of the current language file, shared by the resource classes of every assembly.
  /// A language file (Settings\lang.{culture}.lxml) is Xml:
  /// &lt;Localization&gt;&lt;String Key="Namespace.Resources.Name"&gt;text&lt;/String&gt;...&lt;/Localization&gt;.
  /// A relative path is taken from the application folder. Without a file every lookup gives null,
  /// and the resource classes fall back to their built-in strings.
  /// </summary>
  public static class LocalizationStorage
  {
    private const string StringName = "String";
    private const string KeyName = "Key";

    private static readonly object s_sync = new object();
    private static string s_fileName;
    private static Dictionary<string, string> s_strings = new Dictionary<string, string>();

    /// <summary>
    /// Makes the file the source of the strings; setting the file already in use reads nothing.
    /// </summary>
    public static void SetLocalization(string fileName)
    {
      string path = GetFullPath(fileName);
      lock (s_sync)
      {
        if (string.Equals(path, s_fileName, StringComparison.OrdinalIgnoreCase))
          return;
        s_strings = Load(path);
        s_fileName = path;
      }
    }

    /// <summary>
    /// The string of that key in the current file, or null.
    /// </summary>
    public static string GetLocalizedString(string key)
    {
      lock (s_sync)
      {
        string text;
        return key != null && s_strings.TryGetValue(key, out text) ? text : null;
      }
    }

    /// <summary>
    /// The cultures that have a file by the template, whose {0} stands for the culture name.
    /// </summary>
    public static List<CultureInfo> GetInstalledCultures(string fileTemplate)
    {
      var result = new List<CultureInfo>();
      string path = GetFullPath(fileTemplate);
      string dir = Path.GetDirectoryName(path);
      string pattern = Path.GetFileName(path);
      if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
        return result;

      int at = pattern.IndexOf("{0}", StringComparison.Ordinal);
      if (at < 0)
        return result;
      var regex = new Regex("^" + Regex.Escape(pattern.Substring(0, at)) + "(.+)" + Regex.Escape(pattern.Substring(at + 3)) + "$", RegexOptions.IgnoreCase);
      foreach (string file in Directory.GetFiles(dir, string.Format(pattern, "*")))
      {
        Match match = regex.Match(Path.GetFileName(file));
        if (!match.Success)
          continue;
        try
        {
          result.Add(new CultureInfo(match.Groups[1].Value));
        }
        catch (CultureNotFoundException)
        {
        }
      }
      return result;
    }

    private static string GetFullPath(string fileName)
    {
      string path = fileName.Replace('\\', Path.DirectorySeparatorChar);
      if (!Path.IsPathRooted(path))
        path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
      return path;
    }

    private static Dictionary<string, string> Load(string path)
    {
      var strings = new Dictionary<string, string>();
      if (!File.Exists(path))
        return strings;
      var doc = new XmlDocument();
      doc.Load(path);
      foreach (XmlNode node in doc.DocumentElement.ChildNodes)
      {
        if (node is XmlElement element && element.Name == StringName && element.HasAttribute(KeyName))
          strings[element.GetAttribute(KeyName)] = element.InnerText;
      }
      return strings;
    }
  }
}
