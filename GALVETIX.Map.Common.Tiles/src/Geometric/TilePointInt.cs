namespace GALVETIX.Map.Common.Geometric
{
    /// <summary>
    /// Точка на экране карты в пикселях (координаты элемента управления).
    /// </summary>
    public struct TilePointInt
    {
        public TilePointInt(int x, int y)
        {
            X = x;
            Y = y;
            IsDefined = true;
        }

        public int X;

        public int Y;

        /// <summary>
        /// False for the default value and for a point that could not be placed on the map.
        /// </summary>
        public bool IsDefined;

        public override string ToString()
        {
            return string.Format("{0}, {1}", X, Y);
        }
    }
}
