namespace GALVETIX.AppFramework
{
    /// <summary>
    /// How the desktop windows of the application close.
    /// </summary>
    public enum WindowCloseBehaviour
    {
        /// <summary>Every window closes on its own.</summary>
        EachWindow,
        /// <summary>When the main window closes, the other desktop windows close with it.</summary>
        OneMainWindow
    }
}
