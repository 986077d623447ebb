/*
 * Placement choices None, BottomLeft and BottomRight, with None as zero.
 */
namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Console.Map
{
    public enum MouseLaLoLocation
    {
        None,
        BottomLeft,
        BottomRight
    }
}
