using System.Collections.Generic;

namespace GALVETIX.Map.Common.WMS
{
    /// <summary>
    /// Описание сервиса WMS из ответа GetCapabilities: its name, version, the image format and the
    /// name of the coordinate system parameter (CRS from 1.3.0, SRS before), and its named layers.
    /// </summary>
    public class WmsCapabilities
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public string Abstract { get; set; }
        public string Version { get; set; }
        public string ImageFormat { get; set; }
        public string CrsFormat { get; set; }

        public List<WmsLayer> Layers { get; } = new List<WmsLayer>();
    }

    /// <summary>
    /// Слой WMS.
    /// </summary>
    public class WmsLayer
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public string Abstract { get; set; }
        public bool Opaque { get; set; }

        /// <summary>
        /// Границы слоя в градусах.
        /// </summary>
        public GALVETIX.Map.Common.Options.MapBoundingBox Bounds { get; set; }

        public List<string> CRS { get; set; }
        public List<WmsLayerStyle> Styles { get; set; }
        public string SelectedStyleName { get; set; }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Title) ? Name : Title;
        }
    }

    public class WmsLayerStyle
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public string Abstract { get; set; }
    }
}
