namespace GALVETIX.Tree.Model.TreeCollection
{
    /// <summary>
    /// Where a node went relative to the node the insert was made against.
    /// </summary>
    public enum NodeTreeInsertOperation
    {
        Before,
        After,
        Child,
        Tree
    }
}
