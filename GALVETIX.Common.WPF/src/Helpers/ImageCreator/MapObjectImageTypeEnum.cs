namespace GALVETIX.Common.WPF.Helpers.ImageCreator
{
    /// <summary>
    /// Kind of image of an object the user puts on the map.
    /// </summary>
    public enum MapObjectImageTypeEnum
    {
        Point,
        Warning,
        Fire,
        Police,
        Emergency,
        House,
        Camera,
        Custom
    }
}
