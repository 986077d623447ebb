using System;
using System.Xml;
using GALVETIX.Common.Interfaces;

namespace GALVETIX.Common.Helpers
{
  /// <summary>
  /// Xml_Helper calls in the extension form (node.AddXmlObject(...)), and reading an optional
  /// child straight into a setter.
  /// </summary>
  public static class XmlNodeExtensions
  {
    public static void AddUpdateValue(this XmlNode node, string name, object value)
    {
      Xml_Helper.AddUpdateValue(node, name, value);
    }

    public static void AddXmlObject(this XmlNode node, string xml)
    {
      Xml_Helper.AddXmlObject(node, xml);
    }

    /// <summary>
    /// Reads the child of that name into the object that create makes and hands it to set; with
    /// no such child, set is not called and the result is false.
    /// </summary>
    public static bool TryGetXmlObject<T>(this XmlNode node, string name, Func<T> create, Action<T> set) where T : ISerializeXml
    {
      if (!Xml_Helper.TryGetXmlObject(node, name, create, out T value))
        return false;
      set(value);
      return true;
    }
  }
}
