/*
 * Map region contract: a latitude and longitude, integer width and height, XML Serialize and
 * Deserialize over an XmlNode, IsValid and Copy, plus three inherited serialization interfaces.
 */
using System.Xml;
using GALVETIX.Common.Interfaces;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Config;

namespace GALVETIX.Watch.Objects.Commands.MonitoringMap
{
    public interface IRegion : ISerializeXml, ISerializableObject, ISerializeXml2
    {
        double Latitude { get; set; }

        double Longitude { get; set; }

        int Width { get; set; }

        int Height { get; set; }

        void Serialize(XmlNode node);

        IRegion Deserialize(XmlNode node);

        bool IsValid();

        IRegion Copy();
    }
}
