namespace GALVETIX.AppFramework.UICore.Widgets
{
    /// <summary>
    /// Where a widget sits in a <see cref="WidgetDockContainer"/>.
    /// </summary>
    public enum DockType
    {
        /// <summary>Takes the room the docked widgets leave.</summary>
        Fill,
        Left,
        Right,
        Top,
        Bottom,
        /// <summary>Keeps its own position, over the others.</summary>
        Floating
    }
}
