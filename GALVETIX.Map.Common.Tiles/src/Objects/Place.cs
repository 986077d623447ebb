namespace GALVETIX.Map.Objects
{
    /// <summary>
    /// Найденное по адресу место: its name and bounds.
    /// </summary>
    public class Place
    {
        public Place(string name, BoundingBox bounds)
        {
            Name = name;
            Bounds = bounds;
        }

        public string Name { get; private set; }

        public BoundingBox Bounds { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
