namespace GALVETIX.Watch.ClientAPI
{
    /// <summary>
    /// The result type of a task that carries no value (System.Void can't be a type argument).
    /// </summary>
    public struct Void
    {
    }
}
