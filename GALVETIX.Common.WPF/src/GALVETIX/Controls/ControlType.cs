namespace GALVETIX.Controls
{
    /// <summary>
    /// How a dialog window hosts its content: which buttons its frame offers.
    /// </summary>
    public enum ControlType
    {
        CloseOnly,
        SettingRoot,
        DockPane
    }
}
