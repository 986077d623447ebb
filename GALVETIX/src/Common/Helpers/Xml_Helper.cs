using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using GALVETIX.Common.Interfaces;
using GALVETIX.Time;

namespace GALVETIX.Common.Helpers
{
  /// <summary>
  /// Reads and writes values as child elements of a node: &lt;name&gt;value&lt;/name&gt;, values
  /// in the invariant culture. An ISerializeXml value is written as its own Xml with the child
  /// name as root. A list is one child element holding one "Item" element per entry. A reader
  /// that finds no child, or a text it cannot read, returns the default given to it.
  /// </summary>
  public static class Xml_Helper
  {
    private const string ItemName = "Item";

    #region Document
    public static XmlDocument LoadXmlDocum(this string xml)
    {
      var doc = new XmlDocument();
      doc.LoadXml(xml);
      return doc;
    }

    /// <summary>
    /// The document as text, without an Xml declaration, so that LoadXmlDocum(..).FirstChild is
    /// the root element.
    /// </summary>
    public static string SerializeXml(this XmlDocument doc)
    {
      return doc.OuterXml;
    }

    /// <summary>
    /// The text of the file, or null when there is no file.
    /// </summary>
    public static string LoadXmlFromFile(string path)
    {
      if (!File.Exists(path))
        return null;
      return File.ReadAllText(path, Encoding.UTF8);
    }

    public static void SerializeXmlToFile(string path, ISerializeXml obj, string title = "Configuration")
    {
      string xml = obj.SerializeXml(title);
      string dir = Path.GetDirectoryName(Path.GetFullPath(path));
      if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
        Directory.CreateDirectory(dir);
      File.WriteAllText(path, xml, Encoding.UTF8);
    }

    public static XmlElement AddNode(XmlNode node, string name)
    {
      XmlDocument doc = node as XmlDocument ?? node.OwnerDocument;
      XmlElement element = doc.CreateElement(name);
      node.AppendChild(element);
      return element;
    }

    /// <summary>
    /// The first element of that name below the node, nearest level first; null when none.
    /// </summary>
    public static XmlElement FindElement(XmlNode node, string name)
    {
      var level = new List<XmlNode> { node };
      while (level.Count > 0)
      {
        var next = new List<XmlNode>();
        foreach (XmlNode parent in level)
        {
          foreach (XmlNode child in parent.ChildNodes)
          {
            if (child is XmlElement element)
            {
              if (element.Name == name)
                return element;
              next.Add(element);
            }
          }
        }
        level = next;
      }
      return null;
    }

    private static XmlElement GetChild(XmlNode node, string name)
    {
      if (node == null)
        return null;
      foreach (XmlNode child in node.ChildNodes)
      {
        if (child is XmlElement element && element.Name == name)
          return element;
      }
      return null;
    }
    #endregion

    #region Write
    /// <summary>
    /// Adds the value as a child element; a null value adds nothing.
    /// </summary>
    public static void AddValue(this XmlNode node, string name, object value)
    {
      if (value == null)
        return;
      if (value is ISerializeXml xmlObject)
      {
        AddValue(node, name, xmlObject);
        return;
      }
      XmlElement element = AddNode(node, name);
      element.InnerText = ToXmlText(value);
    }

    public static void AddValue(this XmlNode node, string name, ISerializeXml value)
    {
      if (value == null)
        return;
      AddXmlObject(node, value.SerializeXml(name));
    }

    /// <summary>
    /// Adds the Xml that serializer makes of the value for the element name it is given.
    /// </summary>
    public static void AddValue<T>(this XmlNode node, string name, T value, Func<T, string, string> serializer)
    {
      AddXmlObject(node, serializer(value, name));
    }

    /// <summary>
    /// Replaces the child of that name, or adds it.
    /// </summary>
    public static void AddUpdateValue(XmlNode node, string name, object value)
    {
      XmlElement old;
      while ((old = GetChild(node, name)) != null)
        node.RemoveChild(old);
      AddValue(node, name, value);
    }

    /// <summary>
    /// Adds the root element of an Xml text as a child; an empty text adds nothing.
    /// </summary>
    public static void AddXmlObject(XmlNode node, string xml)
    {
      if (string.IsNullOrEmpty(xml))
        return;
      XmlDocument doc = node as XmlDocument ?? node.OwnerDocument;
      XmlNode imported = doc.ImportNode(LoadXmlDocum(xml).DocumentElement, true);
      node.AppendChild(imported);
    }

    /// <summary>
    /// Adds a child named name with one Item element per entry: an ISerializeXml entry as its
    /// own Xml, any other as its text.
    /// </summary>
    public static void AddListOfObjects<T>(this XmlNode xmlNode, string name, IEnumerable<T> items)
    {
      XmlElement list = AddNode(xmlNode, name);
      if (items == null)
        return;
      foreach (T item in items)
      {
        if (item is ISerializeXml xmlObject)
          AddXmlObject(list, xmlObject.SerializeXml(ItemName));
        else
          AddNode(list, ItemName).InnerText = item == null ? string.Empty : ToXmlText(item);
      }
    }

    /// <summary>
    /// Adds a child named name with one Item element per entry, filled by valueSerializer.
    /// </summary>
    public static void AddListOfObjects<T>(this XmlNode xmlNode, string name, IEnumerable<T> items, Action<XmlNode, T> valueSerializer)
    {
      XmlElement list = AddNode(xmlNode, name);
      if (items == null)
        return;
      foreach (T item in items)
        valueSerializer(AddNode(list, ItemName), item);
    }

    /// <summary>
    /// Adds a child named name with one entry per item: the Xml that serializer makes for the
    /// element name it is given.
    /// </summary>
    public static void AddListOfObjects<T>(this XmlNode xmlNode, string name, IEnumerable<T> items, Func<string, T, string> serializer)
    {
      XmlElement list = AddNode(xmlNode, name);
      if (items == null)
        return;
      foreach (T item in items)
        AddXmlObject(list, serializer(ItemName, item));
    }

    /// <summary>
    /// The Xml of a list as AddListOfObjects writes it, with name as root.
    /// </summary>
    public static string SerializeListOfXmlObjects<T>(string name, IEnumerable<T> items) where T : ISerializeXml
    {
      var doc = new XmlDocument();
      XmlElement root = doc.CreateElement(name);
      doc.AppendChild(root);
      if (items != null)
      {
        foreach (T item in items)
          AddXmlObject(root, item.SerializeXml(ItemName));
      }
      return SerializeXml(doc);
    }

    private static string ToXmlText(object value)
    {
      switch (value)
      {
        case string s: return s;
        case bool b: return XmlConvert.ToString(b);
        case double d: return d.ToString("R", CultureInfo.InvariantCulture);
        case float f: return f.ToString("R", CultureInfo.InvariantCulture);
        case TimeSpan ts: return ts.ToString("c", CultureInfo.InvariantCulture);
        case DateTime dt: return XmlConvert.ToString(dt, XmlDateTimeSerializationMode.RoundtripKind);
        case DateTimeOffset dto: return XmlConvert.ToString(dto);
        case DateTimeEx dte: return dte.SerializeXml();
        case Guid g: return g.ToString("D");
        case CultureInfo ci: return ci.Name;
        case Enum e: return e.ToString("D");
        case IFormattable fm: return fm.ToString(null, CultureInfo.InvariantCulture);
        default: return value.ToString();
      }
    }
    #endregion

    #region Read values
    public static string GetValueStr(this XmlNode node, string name, string defaultValue = null)
    {
      XmlElement element = GetChild(node, name);
      return element != null ? element.InnerText : defaultValue;
    }

    private static T? GetParsed<T>(XmlNode node, string name, T? defaultValue, Func<string, T?> parse) where T : struct
    {
      string text = GetValueStr(node, name);
      if (string.IsNullOrWhiteSpace(text))
        return defaultValue;
      return parse(text.Trim()) ?? defaultValue;
    }

    public static bool? GetValueBool(this XmlNode node, string name, bool? defaultValue = null)
    {
      return GetParsed(node, name, defaultValue, s =>
      {
        bool b;
        if (bool.TryParse(s, out b))
          return b;
        if (s == "1")
          return true;
        if (s == "0")
          return false;
        return null;
      });
    }

    public static bool GetSimpleValueBool(this XmlNode node, string name, bool defaultValue)
    {
      return GetValueBool(node, name, defaultValue).Value;
    }

    public static int? GetValueInt(this XmlNode node, string name, int? defaultValue = null)
    {
      return GetParsed(node, name, defaultValue, s => int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : (int?)null);
    }

    public static int GetSimpleValueInt(this XmlNode node, string name, int defaultValue)
    {
      return GetValueInt(node, name, defaultValue).Value;
    }

    public static uint? GetValueUInt(this XmlNode node, string name, uint? defaultValue = null)
    {
      return GetParsed(node, name, defaultValue, s => uint.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out uint v) ? v : (uint?)null);
    }

    public static uint GetSimpleValueUint(this XmlNode node, string name, uint defaultValue = 0)
    {
      return GetValueUInt(node, name, defaultValue).Value;
    }

    public static ushort GetSimpleValueUShort(this XmlNode node, string name, ushort defaultValue)
    {
      return GetParsed(node, name, defaultValue, s => ushort.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out ushort v) ? v : (ushort?)null).Value;
    }

    public static byte? GetValueByte(this XmlNode node, string name, byte? defaultValue = null)
    {
      return GetParsed(node, name, defaultValue, s => byte.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out byte v) ? v : (byte?)null);
    }

    public static long? GetValueLong(this XmlNode node, string name, long? defaultValue = null)
    {
      return GetParsed(node, name, defaultValue, s => long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out long v) ? v : (long?)null);
    }

    public static double? GetValueDouble(this XmlNode node, string name, double? defaultValue = null)
    {
      return GetParsed(node, name, defaultValue, s => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double v) ? v : (double?)null);
    }

    public static double GetSimpleValueDouble(this XmlNode node, string name, double defaultValue)
    {
      return GetValueDouble(node, name, defaultValue).Value;
    }

    public static Guid? GetValueGuid(this XmlNode node, string name, Guid? defaultValue = null)
    {
      return GetParsed(node, name, defaultValue, s => Guid.TryParse(s, out Guid v) ? v : (Guid?)null);
    }

    public static Guid GetSimpleValueGuid(this XmlNode node, string name, Guid defaultValue = default(Guid))
    {
      return GetValueGuid(node, name, defaultValue).Value;
    }

    public static TimeSpan GetSimpleValueTimeSpan(this XmlNode node, string name, TimeSpan defaultValue)
    {
      return GetParsed(node, name, defaultValue, s => TimeSpan.TryParse(s, CultureInfo.InvariantCulture, out TimeSpan v) ? v : (TimeSpan?)null).Value;
    }

    public static DateTimeOffset? GetValueDateTimeOffset(this XmlNode node, string name, DateTimeOffset? defaultValue = null)
    {
      return GetParsed(node, name, defaultValue, s =>
      {
        try
        {
          return XmlConvert.ToDateTimeOffset(s);
        }
        catch (FormatException)
        {
          return (DateTimeOffset?)null;
        }
      });
    }

    public static DateTimeEx? GetValueDateTime(this XmlNode node, string name, DateTimeEx? defaultValue = null)
    {
      return DateTimeEx.DeserializeXml(GetValueStr(node, name), defaultValue);
    }

    public static DateTimeEx GetSimpleValueDateTime(this XmlNode node, string name, DateTimeEx defaultValue)
    {
      return DateTimeEx.DeserializeXml(GetValueStr(node, name), defaultValue);
    }

    /// <summary>
    /// Reads an enum by its name or its number.
    /// </summary>
    public static T GetValueEnum<T>(this XmlNode node, string name, T defaultValue) where T : struct
    {
      return GetParsed(node, name, defaultValue, s => Enum.TryParse(s, out T v) ? v : (T?)null).Value;
    }

    public static Version GetValueVersion(this XmlNode node, string name, Version defaultValue)
    {
      string text = GetValueStr(node, name);
      Version version;
      return Version.TryParse(text, out version) ? version : defaultValue;
    }

    public static IPAddress GetValueIPAddress(this XmlNode node, string name, IPAddress defaultValue)
    {
      string text = GetValueStr(node, name);
      IPAddress address;
      return IPAddress.TryParse(text, out address) ? address : defaultValue;
    }

    public static CultureInfo GetValueCultureInfo(this XmlNode node, string name, CultureInfo defaultValue)
    {
      return convertToCulture(GetValueStr(node, name), defaultValue);
    }

    /// <summary>
    /// The culture of that name; defaultValue for an empty or unknown name.
    /// </summary>
    public static CultureInfo convertToCulture(string name, CultureInfo defaultValue)
    {
      if (string.IsNullOrWhiteSpace(name))
        return defaultValue;
      try
      {
        return new CultureInfo(name.Trim());
      }
      catch (CultureNotFoundException)
      {
        return defaultValue;
      }
    }
    #endregion

    #region Read objects
    private static T Create<T>()
    {
      return (T)Activator.CreateInstance(typeof(T), true);
    }

    /// <summary>
    /// The Xml of the child of that name, or null when there is none.
    /// </summary>
    public static string GetXmlObject(this XmlNode node, string name)
    {
      return GetChild(node, name)?.OuterXml;
    }

    public static T GetXmlObject<T>(this XmlNode node, string name) where T : ISerializeXml
    {
      return GetXmlObjectOrDefault<T>(node, name);
    }

    /// <summary>
    /// The child of that name read into a new T; when there is none, the result of
    /// defaultValue, or default(T) without it.
    /// </summary>
    public static T GetXmlObjectOrDefault<T>(this XmlNode node, string name, Func<T> defaultValue = null) where T : ISerializeXml
    {
      string xml = GetXmlObject(node, name);
      if (xml == null)
        return defaultValue != null ? defaultValue() : default(T);
      T value = Create<T>();
      value.DeserializeXml(xml);
      return value;
    }

    public static bool TryGetXmlObject<T>(this XmlNode node, string name, out T value) where T : ISerializeXml
    {
      return TryGetXmlObject(node, name, Create<T>, out value);
    }

    /// <summary>
    /// Reads the child of that name into the object that create makes; false, with
    /// default(T), when there is no such child.
    /// </summary>
    public static bool TryGetXmlObject<T>(this XmlNode node, string name, Func<T> create, out T value) where T : ISerializeXml
    {
      value = default(T);
      string xml = GetXmlObject(node, name);
      if (xml == null)
        return false;
      T result = create();
      result.DeserializeXml(xml);
      value = result;
      return true;
    }

    /// <summary>
    /// The child element of that name given to load; when there is none, the result of
    /// defaultValue, or default(T) without it.
    /// </summary>
    public static T GetObject<T>(this XmlNode node, string name, Func<XmlElement, T> load, Func<T> defaultValue = null)
    {
      XmlElement element = GetChild(node, name);
      if (element == null)
        return defaultValue != null ? defaultValue() : default(T);
      return load(element);
    }

    private static IEnumerable<XmlElement> GetItems(XmlNode node, string name)
    {
      XmlElement list = GetChild(node, name);
      if (list == null)
        return Enumerable.Empty<XmlElement>();
      return list.ChildNodes.OfType<XmlElement>().ToList();
    }

    /// <summary>
    /// The Xml of each entry of the list of that name.
    /// </summary>
    public static List<string> GetListXmlObjects(this XmlNode node, string name)
    {
      return GetItems(node, name).Select(x => x.OuterXml).ToList();
    }

    public static List<T> GetListXmlObjects<T>(this XmlNode node, string name) where T : ISerializeXml
    {
      return GetValuesObjectList<T>(node, name).ToList();
    }

    public static IEnumerable<T> GetValuesObjectList<T>(this XmlNode node, string name) where T : ISerializeXml
    {
      return GetValuesObjectList(node, name, (string xml) =>
      {
        T value = Create<T>();
        value.DeserializeXml(xml);
        return value;
      });
    }

    public static IEnumerable<T> GetValuesObjectList<T>(this XmlNode node, string name, Func<string, T> factory)
    {
      return GetItems(node, name).Select(x => factory(x.OuterXml)).ToList();
    }

    public static IEnumerable<T> GetValuesObjectList<T>(this XmlNode node, string name, Func<XmlNode, T> elementParser)
    {
      return GetItems(node, name).Select(x => elementParser(x)).ToList();
    }

    /// <summary>
    /// The text of each entry of the list of that name.
    /// </summary>
    public static List<string> GetValuesStringList(this XmlNode node, string name)
    {
      return GetItems(node, name).Select(x => x.InnerText).ToList();
    }

    public static List<int> GetValuesIntList(this XmlNode node, string name)
    {
      return GetItems(node, name).Select(x => int.Parse(x.InnerText, NumberStyles.Integer, CultureInfo.InvariantCulture)).ToList();
    }
    #endregion
  }
}
