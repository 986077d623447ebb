namespace GALVETIX.Map.Common.Options
{
    /// <summary>
    /// Выбранный слой сервиса WMTS.
    /// </summary>
    public class MapWmtsParameters
    {
        public string ServiceTitle { get; set; }

        public string ServiceUrl { get; set; }

        public string SelectedLayerIdentifier { get; set; }
    }

    /// <summary>
    /// Допустимые строки и столбцы одной матрицы тайлов.
    /// </summary>
    public class MapTileMatrixLimits
    {
        public int MinTileRow { get; set; }
        public int MaxTileRow { get; set; }
        public int MinTileCol { get; set; }
        public int MaxTileCol { get; set; }
    }
}
