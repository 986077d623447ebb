namespace GALVETIX.Map.Common.WMTS
{
    /// <summary>
    /// Выбранный слой сервиса WMTS (GoogleMapsCompatible tile matrix set assumed).
    /// </summary>
    public class MapWmtsParameters
    {
        public string ServiceTitle { get; set; }

        public string ServiceUrl { get; set; }

        public string SelectedLayerIdentifier { get; set; }

        /// <summary>
        /// KVP GetTile request template with {z}, {x} and {y}.
        /// </summary>
        internal string GetTileUrlTemplate()
        {
            if (string.IsNullOrWhiteSpace(ServiceUrl))
                return string.Empty;
            string separator = ServiceUrl.Contains("?") ? "&" : "?";
            return ServiceUrl + separator + "SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER=" + SelectedLayerIdentifier +
                   "&STYLE=default&TILEMATRIXSET=GoogleMapsCompatible&TILEMATRIX={z}&TILEROW={y}&TILECOL={x}&FORMAT=image/png";
        }
    }

    /// <summary>
    /// Допустимые строки и столбцы одной матрицы тайлов.
    /// </summary>
    public class MapTileMatrixLimits
    {
        public string TileMatrix { get; set; }
        public int MinTileRow { get; set; }
        public int MaxTileRow { get; set; }
        public int MinTileCol { get; set; }
        public int MaxTileCol { get; set; }
    }
}
