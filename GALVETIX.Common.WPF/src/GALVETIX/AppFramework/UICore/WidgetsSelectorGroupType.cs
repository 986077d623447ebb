namespace GALVETIX.AppFramework.UICore
{
    /// <summary>
    /// Kind of a group of the widget toolbox.
    /// </summary>
    public enum WidgetsSelectorGroupType
    {
        /// <summary>Widgets of the application.</summary>
        CustomWidget
    }
}
