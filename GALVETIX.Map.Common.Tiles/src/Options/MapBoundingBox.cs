namespace GALVETIX.Map.Common.Options
{
    /// <summary>
    /// Границы карты в градусах: нижний (юго-западный) и верхний (северо-восточный) углы.
    /// </summary>
    public class MapBoundingBox
    {
        public double LowerCornerLat { get; set; }

        public double LowerCornerLon { get; set; }

        public double UpperCornerLat { get; set; }

        public double UpperCornerLon { get; set; }

        internal MapBoundingBox Clone()
        {
            return (MapBoundingBox)MemberwiseClone();
        }
    }
}
