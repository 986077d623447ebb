using System;
using System.Xml;

namespace GALVETIX.Common.Interfaces
{
  /// <summary>
  /// An object written into an element, with a version stamp that Deserialize reads first.
  /// </summary>
  public interface ISerializableXml
  {
    Version GetVersion();

    void Serialize(XmlElement node);

    void Deserialize(XmlElement node);
  }
}
