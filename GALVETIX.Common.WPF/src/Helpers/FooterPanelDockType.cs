namespace GALVETIX.Common.WPF.Helpers
{
    /// <summary>
    /// Side of the footer panel an element sits on.
    /// </summary>
    public enum FooterPanelDockType
    {
        Left,
        Right
    }
}
