namespace GALVETIX.Map.Common.WMS
{
    /// <summary>
    /// Параметры сервиса WMS: address and the layers to request.
    /// </summary>
    public class WmsCapabilities
    {
        public string ServiceUrl { get; set; }

        /// <summary>
        /// GetMap request template in EPSG:3857 with {bbox} for the tile bounds.
        /// </summary>
        internal string GetMapUrlTemplate()
        {
            if (string.IsNullOrWhiteSpace(ServiceUrl))
                return string.Empty;
            string separator = ServiceUrl.Contains("?") ? "&" : "?";
            return ServiceUrl + separator + "SERVICE=WMS&REQUEST=GetMap&VERSION=1.1.1&SRS=EPSG:3857&BBOX={bbox}&WIDTH=256&HEIGHT=256&FORMAT=image/png&TRANSPARENT=TRUE";
        }
    }
}
