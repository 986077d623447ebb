using GALVETIX.Watch.Objects.Properties;
namespace GALVETIX.Watch.Objects.Aliasing
{
    /// <summary>
    /// Enumerates possible entity types for aliasing by Aliasing Service.
    /// </summary>
    public enum AliasUnitIDTypes
    {
        /// <summary>
        /// Stored as int values in saved data, so these must keep their order.
        /// </summary>
        Radio,
        Radiogroup,
        Peer,
    }
}
