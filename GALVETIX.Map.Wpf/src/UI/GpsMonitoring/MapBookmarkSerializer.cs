using System.Xml;
using GALVETIX.Common.Helpers;

namespace GALVETIX.Map.Wpf.UI.GpsMonitoring
{
    /// <summary>
    /// Writes a MapBookmark as an XML element.
    /// </summary>
    static class MapBookmarkSerializer
    {
        const string C_MAP_BOOKMARK_XML_NAME = "map_bookmark";
        const string C_CAPTION_XML_NAME = "caption";
        const string C_LATITUDE_XML_NAME = "latitude";
        const string C_LONGITUDE_XML_NAME = "longitude";
        const string C_ZOOM_XML_NAME = "zoom";

        /// <summary>
        /// Appends a map_bookmark element with the caption, position and zoom under root.
        /// </summary>
        public static void Save(XmlNode root, MapBookmark obj)
        {
            XmlNode xmlMainNode = root.OwnerDocument.CreateNode(XmlNodeType.Element, C_MAP_BOOKMARK_XML_NAME, "");

            Xml_Helper.AddUpdateValue(xmlMainNode, C_CAPTION_XML_NAME, obj.Caption);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_LATITUDE_XML_NAME, obj.Latitude);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_LONGITUDE_XML_NAME, obj.Longitude);
            Xml_Helper.AddUpdateValue(xmlMainNode, C_ZOOM_XML_NAME, obj.Zoom);

            root.AppendChild(xmlMainNode);
        }
    }
}
