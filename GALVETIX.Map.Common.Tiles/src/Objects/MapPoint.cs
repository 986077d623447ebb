namespace GALVETIX.Map.Objects
{
    /// <summary>
    /// Точка объекта карты (вершина полигона, центр окружности) в градусах.
    /// </summary>
    public class MapPoint
    {
        public MapPoint()
        {
        }

        public MapPoint(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }
}
