namespace GALVETIX.Map.Objects
{
    /// <summary>
    /// Границы объекта в градусах: Top/Bottom are the northern/southern latitudes, Left/Right the
    /// western/eastern longitudes.
    /// </summary>
    public class BoundingBox
    {
        public BoundingBox()
        {
        }

        public BoundingBox(double minLatitude, double minLongitude, double maxLatitude, double maxLongitude)
        {
            Bottom = minLatitude;
            Left = minLongitude;
            Top = maxLatitude;
            Right = maxLongitude;
        }

        public double Top { get; set; }

        public double Bottom { get; set; }

        public double Left { get; set; }

        public double Right { get; set; }
    }
}
