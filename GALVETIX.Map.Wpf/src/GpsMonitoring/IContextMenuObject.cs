namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    /// <summary>
    /// Marks a map object that can be offered in the map's context menu; Groupper gathers these
    /// into a MapObjectGroup and MapContextBase.ShowContextMenuAction receives them.
    /// </summary>
    public interface IContextMenuObject
    {
    }
}
