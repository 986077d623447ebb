namespace GALVETIX.Watch.Common.Objects.IDs
{
    /// <summary>
    /// Marks an object that carries an identity of its own (the tree data objects).
    /// </summary>
    public interface IID
    {
    }
}
