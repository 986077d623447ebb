/*
 * Holds a saved map position with a caption, latitude, longitude and zoom level, and leaves
 * writing it to XML to MapBookmarkSerializer.
 */
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Map.Wpf.GpsMonitoring;

namespace GALVETIX.Map.Wpf.UI.GpsMonitoring
{
    /// <summary>
    /// «Закладка» на карте (преднастроенное положение карты с комментарием)
    /// </summary>
    public class MapBookmark
    {
        public string Caption
{
            get { return m_caption; }
            set { m_caption = value; }
        }
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        string m_caption = string.Empty;

        public double Latitude
        {
            get { return m_latitude; }
            set { m_latitude = value; }
        }
        double m_latitude;

        public double Longitude
        {
            get { return m_longitude; }
            set { m_longitude = value; }
        }
        double m_longitude;

        public int Zoom
        {
            get { return m_zoom; }
            set { m_zoom = value; }
        }
        /// <summary>
        /// A new bookmark starts at zoom 1, with latitude and longitude at 0.
        /// </summary>
        int m_zoom = 1;

        #region сериализация

        /// <summary>
        /// Сохранить закладку
        /// </summary>
        public void Save(XmlNode root)
        {
            // Writes this bookmark under the given XML node; MapBookmarkSerializer decides the
            // layout.
            MapBookmarkSerializer.Save(root, this);
        }

        #endregion сериализация
    }
}
