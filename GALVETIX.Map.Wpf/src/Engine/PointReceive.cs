using GALVETIX.Map.Common.Geometric;

namespace GALVETIX.Map.Wpf.Engine
{
    /// <summary>
    /// Точка, отправленная пользователем: its position, the name Draw finds its ellipse by, and
    /// whether it carries an event (drawn larger, with the pulse).
    /// </summary>
    public class PointReceive
    {
        public PointReceive(GeoPoint point)
        {
            Latitude = point.Latitude;
            Longitude = point.Longitude;
            // AddPointsReceave marks an event point as defined just before storing it.
            HasEvent = point.IsDefined;
        }

        public string Name { get; set; }

        public double Latitude { get; private set; }

        public double Longitude { get; private set; }

        public bool HasEvent { get; private set; }
    }
}
