/*
 * Serializes an object into a given XmlElement of an XmlDocument.
 */
using System.Xml;

namespace GALVETIX.Watch.Objects.Config
{
    public interface ISerializeXml2
    {
        void SerializeXml2(XmlDocument doc, XmlElement node);
    }
}
