namespace GALVETIX.Common.Interfaces
{
  /// <summary>
  /// An object written as an Xml text with the given root element name, and read back from it.
  /// </summary>
  public interface ISerializeXml
  {
    string SerializeXml(string title);

    void DeserializeXml(string xml);
  }
}
