namespace GALVETIX.Controls
{
    /// <summary>
    /// Content of a window that keeps its parameters; it tells the window how to frame it.
    /// </summary>
    public interface ISavedParametersContent
    {
        ControlType ControlType { get; }
    }
}
