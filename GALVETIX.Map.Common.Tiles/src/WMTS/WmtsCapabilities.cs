using System.Collections.Generic;

using GALVETIX.Map.Common.Options;

namespace GALVETIX.Map.Common.WMTS
{
    /// <summary>
    /// Описание сервиса WMTS из ответа GetCapabilities.
    /// </summary>
    public class WmtsCapabilities
    {
        public WmtsServiceIdentification ServiceIdentification { get; } = new WmtsServiceIdentification();

        public WmtsContents Contents { get; } = new WmtsContents();
    }

    public class WmtsServiceIdentification
    {
        public string Title { get; set; }
    }

    public class WmtsContents
    {
        public List<WmtsLayer> Layers { get; } = new List<WmtsLayer>();

        /// <summary>
        /// Tile matrix set identifier -> identifiers of its matrices, from the largest scale down.
        /// </summary>
        internal Dictionary<string, List<string>> TileMatrixSets { get; } = new Dictionary<string, List<string>>();

        /// <summary>
        /// Tile matrix set identifiers in Web Mercator (EPSG:3857).
        /// </summary>
        internal HashSet<string> WebMercatorSets { get; } = new HashSet<string>();
    }

    /// <summary>
    /// Слой WMTS.
    /// </summary>
    public class WmtsLayer
    {
        public string Identifier { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// Границы слоя в градусах (WGS84BoundingBox).
        /// </summary>
        public MapBoundingBox BoundingBox { get; set; }

        internal string Style { get; set; }
        internal string Format { get; set; }
        internal List<string> TileMatrixSets { get; } = new List<string>();
        internal string ResourceUrl { get; set; }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Title) ? Identifier : Title;
        }
    }
}
