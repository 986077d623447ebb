namespace GALVETIX.Watch.Objects.Rest.Data
{
    /// <summary>
    /// Marks an object that carries an identity of its own (the tree data objects).
    /// </summary>
    public interface IID
    {
    }
}
